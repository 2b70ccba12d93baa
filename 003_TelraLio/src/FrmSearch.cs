/*
 * Modal dialog that lists rows of the Transactions table under optional filters and hands back the
 * ID of the row the user picks. Load and the search button both call RunSearch. RunSearch builds a
 * parameterized Select from the filled-in filters and runs it through clsDBLayer. It then adds a
 * decrypted card-digit column and binds the result to the grid. ChooseDeal runs from the choose
 * button or from a double-click on a data row; it stores the row's hidden ID in m_TransID and
 * closes the dialog with OK, and ShowSearchWindow returns that ID only in that case.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TelraLio
{
    /// <summary>
    /// Lists the saved deals, narrowed by date, sum, the card's last digits and approval number,
    /// and returns the ID of the deal chosen for a refund.
    /// </summary>
    public partial class FrmSearch : Form
    {
        private clsDBLayer m_DBLayer = new clsDBLayer();
        /// <summary>
        /// Key handed to EncDec.Decrypt for every row's CardNum. It is set once, in the
        /// constructor.
        /// </summary>
        private string m_CryptKey;
        /// <summary>
        /// Stays 0 until ChooseDeal sets it. ShowSearchWindow reads it only after an OK result.
        /// </summary>
        private int m_TransID = 0;

        public FrmSearch(string footerText, string cryptKey)
        {
            InitializeComponent();
            SearchPanel.FooterText = footerText;
            m_CryptKey = cryptKey;
        }

        /// <summary>
        /// Shows the window; returns the chosen Transactions.ID, or 0 when cancelled
        /// </summary>
        public int ShowSearchWindow()
        {
            // Closing the dialog any other way yields 0, so callers must treat 0 as "no deal
            // chosen".
            return (ShowDialog() == DialogResult.OK) ? m_TransID : 0;
        }

        private void FrmSearch_Load(object sender, EventArgs e)
        {
            RunSearch();
        }

        private void cmdSearch_Click(object sender, EventArgs e)
        {
            RunSearch();
        }

        private void RunSearch()
        {
            try
            {
                // Each typed filter becomes a condition with its value as a parameter
                List<string> conds = new List<string>();
                // OLE DB binds ? placeholders by position, so values must be added in the same
                // order as their placeholders appear in conds.
                List<object> values = new List<object>();
                if (dtpDate.Checked)
                {
                    // This is a half-open day range. Midnight of the picked day is included and
                    // the next midnight is excluded, so a deal saved at 23:59 still matches.
                    conds.Add("[SaveDate] >= ? And [SaveDate] < ?");
                    values.Add(dtpDate.Value.Date);
                    values.Add(dtpDate.Value.Date.AddDays(1));
                }
                // If the sum text does not parse, a warning is shown and nothing is queried. The
                // grid keeps its previous results.
                if (txtSum.Text.Trim().Length > 0)
                {
                    double sum;
                    if (!double.TryParse(txtSum.Text.Trim(), out sum))
                    {
                        clsCommonLib.MsgBox("הסכום שהוזן אינו תקין", "חיפוש עסקה", MessageBoxIcon.Warning);
                        return;
                    }
                    // The sum must match exactly. For example, typing 100 finds a deal of 100 but
                    // not one of 100.5.
                    conds.Add("[TransSum] = ?");
                    values.Add(sum);
                }
                if (txtCardDigits.Text.Trim().Length > 0)
                {
                    // Card digits are compared as text against ShortCardNum, not against the
                    // encrypted CardNum.
                    conds.Add("[ShortCardNum] = ?");
                    values.Add(txtCardDigits.Text.Trim());
                }
                if (txtApproval.Text.Trim().Length > 0)
                {
                    conds.Add("[ApprovalID] = ?");
                    values.Add(txtApproval.Text.Trim());
                }
                // With no filters there is no Where clause, so every deal is listed, highest ID
                // first. ID and CardNum keep their own names because they are later read and
                // hidden by those names.
                string strsql = "Select [ID] , [SaveDate] as [תאריך] , [CardNum] , [CardName] as [כרטיס] , "
                    + " [TransSum] as [סכום] , [NumOfPayments] as [תשלומים] , [ApprovalID] as [מספר אישור] , "
                    + " [HolderID] as [ת.ז.] From [Transactions] "
                    + (conds.Count > 0 ? " Where " + string.Join(" And ", conds.ToArray()) : "")
                    + " Order By [ID] Desc ";
                // A null result is treated as a failed query.
                DataSet ds = m_DBLayer.GetSearchQueryResults(strsql, values.ToArray());
                if (ds == null)
                {
                    clsCommonLib.MsgBox("חלה תקלה בחיפוש עסקאות", "חיפוש עסקה", MessageBoxIcon.Error);
                    return;
                }
                // CardNum holds the encrypted last 4 digits; they are shown decrypted
                DataTable t = ds.Tables["SearchResult"];
                // The new column is moved to index 2, right after ID and the date, so row[2] below
                // refers to it.
                t.Columns.Add("ספרות כרטיס").SetOrdinal(2);
                foreach (DataRow row in t.Rows)
                {
                    try
                    {
                        row[2] = EncryptDecrypt.EncDec.Decrypt(row["CardNum"].ToString(), m_CryptKey);
                    }
                    catch
                    {
                        // A value that cannot be decrypted leaves its cell empty instead of
                        // aborting the whole list.
                        row[2] = "";
                    }
                }
                GrdResults.DataSource = t;
                // The column is hidden but still bound, so ChooseDeal can read the ID. This must
                // run after DataSource is set, because that is when the grid creates its columns.
                GrdResults.Columns["ID"].Visible = false;
                GrdResults.Columns["CardNum"].Visible = false;
                GrdResults.AutoResizeColumns();
                lblCount.Text = "נמצאו " + t.Rows.Count.ToString() + " עסקאות";
            }
            catch (Exception ex)
            {
                // Any other exception is only logged, and the grid and count keep what they showed
                // before.
                m_DBLayer.LogErr(ex, "From FrmSearch.RunSearch()");
            }
        }

        private void ChooseDeal()
        {
            // CurrentRow is null when the grid is empty or has no selection.
            if (GrdResults.CurrentRow == null)
            {
                clsCommonLib.MsgBox("אנא בחרו עסקה מהרשימה", "חיפוש עסקה", MessageBoxIcon.Information);
                return;
            }
            m_TransID = Convert.ToInt32(GrdResults.CurrentRow.Cells["ID"].Value);
            // Setting DialogResult on a modal form closes it, which makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private void cmdChoose_Click(object sender, EventArgs e)
        {
            ChooseDeal();
        }

        private void GrdResults_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 on the header row, so double-clicking a header does not choose
            // anything.
            if (e.RowIndex >= 0)
                ChooseDeal();
        }
    }
}
