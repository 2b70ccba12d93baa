/*
 * On load, fetches the rows of the billing batch whose ID was given at construction and, when
 * asked, keeps only the failed ones. It copies nine columns into a table named BillingDetails,
 * writes a message into rows with RetCode -1, and binds the table to the embedded local report
 * with the ID and the filter flag as parameters. Any exception is logged, not shown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace TelraLio.Billing
{
    /// <summary>
    /// Report of a billing batch's rows, or of its failed rows only.
    /// </summary>
    public partial class FrmBillingDetailsReport : Form
    {
        private int m_BillID;
        private bool m_OnlyErrors;

        public FrmBillingDetailsReport(int billID, bool onlyErrors)
        {
            InitializeComponent();
            m_BillID = billID;
            m_OnlyErrors = onlyErrors;
        }

        private void FrmBillingDetailsReport_Load(object sender, EventArgs e)
        {
            clsDBLayer dbl = new clsDBLayer();
            try
            {
                DataSet ds = dbl.GetBillingDetails(m_BillID);
                // A null DataSet means the load failed, so the report is left empty.
                if (ds == null)
                {
                    clsCommonLib.MsgBox("חלה תקלה בטעינת נתוני החיוב", "דוח חיובים", MessageBoxIcon.Stop);
                    return;
                }
                DataView dv = ds.Tables[0].DefaultView;
                // Failed rows: any result but 0 (-1 is a row that was not valid)
                if (m_OnlyErrors)
                    dv.RowFilter = "RetCode <> 0";
                // ToTable makes a new table, so the edits below leave the fetched DataSet
                // unchanged; distinct false keeps duplicate rows.
                DataTable t = dv.ToTable("BillingDetails", false, "RowNo", "CardNum", "ValidityDate", "HolderID",
                    "TransSum", "CurrencyTypeCode", "RetCode", "ErrMsg", "CustomerName");
                foreach (DataRow row in t.Rows)
                    if (row["RetCode"].ToString() == "-1")
                        row["ErrMsg"] = "שורה לא תקינה";
                ReportDataSource rds = new ReportDataSource();
                // The report finds its data by this name, so it must equal the dataset name in the
                // rdlc.
                rds.Name = "BillingDetails";
                rds.Value = t;
                BillingReport.LocalReport.DataSources.Add(rds);
                // Parameters are strings, so the flag arrives as "True" or "False".
                BillingReport.LocalReport.SetParameters(new ReportParameter[] {
                    new ReportParameter("BillingID", m_BillID.ToString()),
                    new ReportParameter("OnlyErrors", m_OnlyErrors.ToString()) });
                BillingReport.RefreshReport();
            }
            catch (Exception ex)
            {
                // The form stays open with whatever was bound before the failure.
                dbl.LogErr(ex, "From FrmBillingDetailsReport_Load()");
            }
        }
    }
}
