/*
 * Fills the grid with the finished billing batches and looks up a batch still in progress; the
 * first column of its first row becomes m_InProgressID, which shows the recover button. Show and
 * double-click open FrmBillingProcess modally with false for the selected row's ID. Recover opens
 * it with true for the in-progress ID, then reloads, so the button hides once that batch is no
 * longer in progress.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelraLio.Billing
{
    /// <summary>
    /// Lists the finished billing batches and opens one; offers a batch left in progress for
    /// recovery.
    /// </summary>
    public partial class FrmBillingHistory : Form
    {
        private clsDBLayer m_dbLayer;
        /// <summary>
        /// -1 means no batch is in progress and keeps the recover button hidden.
        /// </summary>
        private int m_InProgressID = -1;

        public FrmBillingHistory(ref clsDBLayer dbl)
        {
            InitializeComponent();
            m_dbLayer = dbl;
        }

        private void FrmBillingHistory_Load(object sender, EventArgs e)
        {
            LoadHistory();
        }

        private void LoadHistory()
        {
            try
            {
                DataSet ds = m_dbLayer.GetBillingHistory();
                if (ds != null)
                    GrdHistory.DataSource = ds.Tables[0];
                // A batch stopped before its end is still IsInProcess; recovery charges its rows left
                ds = m_dbLayer.GetBillingInProgress();
                // Only the first in-progress row counts: a row holding 17 gives ID 17 and the
                // button text names 17.
                m_InProgressID = (ds != null && ds.Tables[0].Rows.Count > 0) ? Convert.ToInt32(ds.Tables[0].Rows[0][0]) : -1;
                cmdRecover.Visible = m_InProgressID >= 0;
                // The text is set even when the button is hidden, then naming -1.
                cmdRecover.Text = "שחזור חיוב " + m_InProgressID.ToString() + " שלא הסתיים";
            }
            catch (Exception ex)
            {
                // If the second query fails, the grid keeps the new history but the ID and the
                // button keep their old state.
                m_dbLayer.LogErr(ex, "From FrmBillingHistory.LoadHistory()");
            }
        }

        private void ShowBilling()
        {
            // With no selected row there is no ID to show.
            if (GrdHistory.CurrentRow == null)
                return;
            // Column 0 is the billing ID
            FrmBillingProcess frm = new FrmBillingProcess(ref m_dbLayer, Convert.ToInt32(GrdHistory.CurrentRow.Cells[0].Value), false);
            frm.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            frm.Dispose();
        }

        private void cmdShow_Click(object sender, EventArgs e)
        {
            ShowBilling();
        }

        private void GrdHistory_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a double-click on the column header, which opens nothing.
            if (e.RowIndex >= 0)
                ShowBilling();
        }

        private void cmdRecover_Click(object sender, EventArgs e)
        {
            FrmBillingProcess frm = new FrmBillingProcess(ref m_dbLayer, m_InProgressID, true);
            frm.ShowDialog();
            frm.Dispose();
            LoadHistory();
        }

        private void cmdExit_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
