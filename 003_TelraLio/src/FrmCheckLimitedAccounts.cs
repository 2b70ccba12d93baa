/*
 * Reads the bank, branch and account numbers typed into the form and refuses the check if any is
 * empty or holds a non-digit. It then calls ClsExternalIP.IsLimitedBankAccount under a wait
 * cursor, and the long it returns picks which of three messages is shown.
 */
using System;
using System.Windows.Forms;

namespace TelraLio
{
    /// <summary>
    /// Checks a bank account against the Bank of Israel restricted-account page (ClsExternalIP).
    /// </summary>
    public partial class FrmCheckLimitedAccounts : Form
    {
        public FrmCheckLimitedAccounts()
        {
            InitializeComponent();
        }

        private void cmdCheck_Click(object sender, EventArgs e)
        {
            string bank = txtBank.Text.Trim();
            string branch = txtBranch.Text.Trim();
            string account = txtAccount.Text.Trim();
            // The three numbers go into the page's address as typed, so digits only
            if (!IsNumber(bank) || !IsNumber(branch) || !IsNumber(account))
            {
                clsCommonLib.MsgBox("אנא הזינו מספר בנק, סניף וחשבון (ספרות בלבד)", "בדיקת חשבון מוגבל", MessageBoxIcon.Warning);
                return;
            }
            // Starts at 0, so a call that throws falls through to the no-answer message.
            long res = 0;
            try
            {
                Cursor = Cursors.WaitCursor;
                res = new ClsExternalIP().IsLimitedBankAccount(bank, branch, account);
            }
            catch (Exception ex)
            {
                // The error is only logged; the user sees the no-answer warning.
                new clsDBLayer().LogErr(ex, "From FrmCheckLimitedAccounts.cmdCheck_Click()");
            }
            finally
            {
                // Runs even when the call throws, so the wait cursor is always cleared.
                Cursor = Cursors.Default;
            }
            // 0 no answer, 1 restricted, 2 not restricted
            if (res == 1)
                clsCommonLib.MsgBox("חשבון מוגבל!\nבנק " + bank + " סניף " + branch + " חשבון " + account + " מופיע ברשימת החשבונות המוגבלים של בנק ישראל", "בדיקת חשבון מוגבל", MessageBoxIcon.Stop);
            else if (res == 2)
                clsCommonLib.MsgBox("החשבון אינו מופיע ברשימת החשבונות המוגבלים של בנק ישראל", "בדיקת חשבון מוגבל", MessageBoxIcon.Information);
            else
                clsCommonLib.MsgBox("לא התקבלה תשובה מאתר בנק ישראל\nאנא בדקו את החיבור לאינטרנט ונסו שוב", "בדיקת חשבון מוגבל", MessageBoxIcon.Warning);
        }

        /// <summary>
        /// True only for a non-empty run of ASCII digits: "" fails the length test, and "12a" stops
        /// at 'a'.
        /// </summary>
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
