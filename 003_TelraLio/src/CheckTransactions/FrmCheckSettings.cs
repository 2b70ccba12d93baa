using System;
using System.Data;
using System.Windows.Forms;

namespace TelraLio.CheckTransactions
{
    /// <summary>
    /// Cheque gateway settings (CheckSettings row of this check source): merchant and terminal
    /// numbers, gateway address and receipt print type.
    /// </summary>
    public partial class FrmCheckSettings : Form
    {
        private clsDBLayer m_dbLayer;
        private bool m_HasRow;

        public FrmCheckSettings(clsDBLayer dbl)
        {
            InitializeComponent();
            m_dbLayer = dbl;
            // Receipt layouts of FrmLCPrintOut (2 is the cancel receipt, not a setting)
            cmbPrintType.Items.AddRange(new object[] { new ComboBoxItem("אשראי LC", "0"),
                new ComboBoxItem("אשראי מנפיק (IC)", "1"), new ComboBoxItem("IC בעמוד אחד", "3") });
            LoadSettings();
        }

        private void LoadSettings()
        {
            try
            {
                int printType = 0;
                DataSet ds = m_dbLayer.GetCheckSettings(clsCommonLib.GetCheckSource());
                if (ds == null)
                {
                    clsCommonLib.MsgBox("שגיאה בטעינת הגדרות שיקים", "הגדרות שיקים", MessageBoxIcon.Error);
                    cmdSave.Enabled = false;
                    return;
                }
                m_HasRow = ds.Tables[0].Rows.Count > 0;
                if (m_HasRow)
                {
                    DataRow row = ds.Tables[0].Rows[0];
                    txtMerchantNo.Text = row[0].ToString();
                    txtTerminalNo.Text = row[1].ToString();
                    txtDNS.Text = row[2].ToString();
                    if (row[3].ToString().Length > 0)
                        printType = Convert.ToInt32(row[3]);
                }
                // 10 and up: the same layout on a thermal printer (FrmLCPrintOut)
                chkThermal.Checked = printType >= 10;
                cmbPrintType.SelectedIndex = 0;
                foreach (ComboBoxItem item in cmbPrintType.Items)
                    if (item.GetData() == (printType % 10).ToString())
                        cmbPrintType.SelectedItem = item;
                // With Check_UseWS the settings come from the config file: shown, not saved
                if (clsCommonLib.GetCheckWS())
                    cmdSave.Enabled = false;
            }
            catch (Exception ex)
            {
                m_dbLayer.LogErr(ex, "From FrmCheckSettings.LoadSettings()");
            }
        }

        private void cmdSave_Click(object sender, EventArgs e)
        {
            // The update writes both numbers unquoted, so they must be plain numbers
            if (!IsNumber(txtMerchantNo.Text.Trim()) || !IsNumber(txtTerminalNo.Text.Trim()))
            {
                clsCommonLib.MsgBox("מספר בית עסק ומספר מסוף חייבים להכיל ספרות בלבד", "הגדרות שיקים", MessageBoxIcon.Warning);
                return;
            }
            int printType = Convert.ToInt32(((ComboBoxItem)cmbPrintType.SelectedItem).GetData()) + (chkThermal.Checked ? 10 : 0);
            // A missing settings row is first inserted (its Type only), then filled
            if (!m_HasRow)
                m_HasRow = m_dbLayer.InsertCheckSettings();
            if (m_HasRow && m_dbLayer.SetCheckSettings(txtMerchantNo.Text.Trim(), txtTerminalNo.Text.Trim(), txtDNS.Text.Trim(), printType))
            {
                clsCommonLib.MsgBox("ההגדרות נשמרו", "הגדרות שיקים", MessageBoxIcon.Information);
                Close();
            }
            else
                clsCommonLib.MsgBox("שגיאה בשמירת הגדרות שיקים", "הגדרות שיקים", MessageBoxIcon.Error);
        }

        private static bool IsNumber(string str)
        {
            foreach (char c in str)
                if (c < '0' || c > '9')
                    return false;
            return str.Length > 0;
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
