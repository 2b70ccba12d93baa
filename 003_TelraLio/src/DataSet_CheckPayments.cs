using System.Data;

namespace TelraLio
{
    /// <summary>
    /// The cheque payments that the web service returns, for the cheque receipt (FrmLCPrintOut
    /// fills it itself; no adapter, no database).
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class DataSet_CheckPayments : DataSet
    {
        public DataSet_CheckPayments()
        {
            DataSetName = "DataSet_CheckPayments";
            PaysDataTable = Tables.Add("PaysDataTable");
            PaysDataTable.Columns.Add("PayNo", typeof(int));
            PaysDataTable.Columns.Add("CheckNum", typeof(string));
            PaysDataTable.Columns.Add("PaymentDate", typeof(string));
            PaysDataTable.Columns.Add("Total", typeof(string));
        }

        public DataTable PaysDataTable { get; private set; }
    }
}
