using System;
using System.Windows.Forms;

namespace TelraLio.Billing
{
    /// <summary>
    /// Picks a bill file (tab-separated rows, windows-1255) with a description, notes and the
    /// print-each-deal flag, and opens the billing process on it.
    /// </summary>
    public partial class FrmLoadBillFile : Form
    {
        private clsDBLayer m_dbLayer;

        public FrmLoadBillFile(ref clsDBLayer dbl)
        {
            InitializeComponent();
            m_dbLayer = dbl;
        }

        private void cmdBrowse_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                txtFile.Text = openFileDialog1.FileName;
        }

        private void cmdLoad_Click(object sender, EventArgs e)
        {
            if (!System.IO.File.Exists(txtFile.Text))
            {
                clsCommonLib.MsgBox("אנא בחרו קובץ חיובים", "חיוב", MessageBoxIcon.Warning);
                return;
            }
            if (txtDescription.Text.Trim().Length == 0)
            {
                clsCommonLib.MsgBox("אנא הזינו תאור לחיוב", "חיוב", MessageBoxIcon.Warning);
                return;
            }
            // FrmBillingProcess reads and checks the file itself
            FrmBillingProcess frm = new FrmBillingProcess(ref m_dbLayer, txtFile.Text, txtDescription.Text.Trim(),
                                                          txtNotes.Text.Trim(), chkPrintTrans.Checked);
            frm.ShowDialog();
            frm.Dispose();
            Close();
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
