using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TelraLio
{
	public partial class FrmMain : System.Windows.Forms.Form
	{
		private void שחזרהדפסתעסקהאחרונהToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			PrintSavedCheckOrder();
		}
		
		private void PrintSavedCheckOrder()
		{
		}
		
		private void טעינהמקובץToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TelraLio.Billing.FrmLoadBillFile frmLoadFile = new TelraLio.Billing.FrmLoadBillFile(ref m_DBLayer);

            frmLoadFile.ShowDialog();
		}
		
		private void היסטורייתחיוביםToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
		{
			TelraLio.Billing.FrmBillingHistory FrmBillHistory = new TelraLio.Billing.FrmBillingHistory(ref m_DBLayer);
			
			FrmBillHistory.ShowDialog();
		}

        private void tltpInsertApproval_Click(System.Object sender, System.EventArgs e)
        {
            InsertApprovalNum();
        }

        private void InsertApprovalNum()
        {
            if (this.txtCardNumber.Text.Length != 0)
            {
                MessageBox.Show("יש לנקות נתוני כרטיס לפני ביצוע פעולה זו" + "\n" + "אנא לחצו ראשית על \"נקה נתונים\"", "מימוש עסקה ללא חיוב", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
                return;
            }

            txtConfirmationCode.Enabled = true;

            MessageBox.Show("שדה האישור נפתח להקלדה ידנית!", "מימוש עסקה ללא חיוב", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }

        private void tltpVNC_Click(System.Object sender, System.EventArgs e)
        {
            ActivateVNC();
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (m_GenerateTransFile && !m_SaveSuccessfull)
            {
                m_DBLayer.GenerateTransactionCancelFile();
            }
        }

        private void bgw_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            FrmProgress frmProg = new FrmProgress(PanelPRG.Left + Left + MsgPanel.Left, PanelPRG.Top + Top + MsgPanel.Top);
            try
            {
                frmProg.Show();
                while (AsyncState)
                {
                    Application.DoEvents();
                }
                frmProg.Close();
                frmProg = null;
            }
            catch
            {
                frmProg.Close();
                frmProg = null;
            }
        }

        private void cmdGoManual_Click(object sender, EventArgs e)
        {
            m_CreditSettings.m_ManualOveridePinpad = true;
            chkRunJ5.Top = 210;
            chkRunJ5.Left = 58;
            txtTransactionSum.Top = 98;
            TransSumCalc.Top = 98;
            txtCustPhone.Top = 154;
            label7.Top = 100;
            label20.Top = 156;
            txtConfirmationCode.Top = 236;
            label15.Top = 236;
            label12.Top = 238;
            txtCardNumber.Visible = true;
            vldMonth.Visible = true;
            vldYear.Visible = true;
            txtID.Visible = true;
            txtCVV.Visible = true;
            chkNotPresent.Visible = true;
            label1.Visible = true;
            label2.Visible = true;
            label3.Visible = true;
            label4.Visible = true;
            imgCard.Visible = true;
            lblCardName.Visible = true;
            cmdGoManual.Visible = false;
            ClearAllData(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
