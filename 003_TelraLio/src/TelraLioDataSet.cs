/*
 * A hand-built typed DataSet with five tables, plus table adapters in a second namespace that fill
 * those tables from the TelraLio.mdb file next to the executing assembly. Every table derives from
 * clsTypedTable, which creates columns from name/type pairs and makes the table produce its
 * matching row class, so callers can cast rows and use named getters. Each adapter's Fill passes
 * SQL with ? placeholders and positional values to clsTableAdapter.FillTable. FillTable opens a
 * new connection, clears the table when ClearBeforeFill is set, fills it and closes the
 * connection. The getters cast raw values, so most queries prefix text with '' & to turn Null into
 * ''.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Reflection;

namespace TelraLio
{
    /// <summary>
    /// Typed dataset of the print-outs (its .xsd is not in the tree): only the tables, typed
    /// columns and row members that FrmTransPrintOut and FrmLCPrintOut read. The table adapters
    /// below fill it from TelraLio.mdb.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class TelraLioDataSet : DataSet
    {
        /// <summary>
        /// Each table is created once and assigned to its property in the same statement, so the
        /// property and the Tables collection hold the same instance.
        /// </summary>
        public TelraLioDataSet()
        {
            DataSetName = "TelraLioDataSet";
            Tables.Add(PrintDataTable = new PrintDataTableDataTable());
            Tables.Add(BusinessDetails = new BusinessDetailsDataTable());
            Tables.Add(CheckSettings = new CheckSettingsDataTable());
            Tables.Add(CheckTransaction = new CheckTransactionDataTable());
            Tables.Add(CheckTransaction_Pays = new CheckTransaction_PaysDataTable());
        }

        /// <summary>
        /// The private setters leave the constructor as the only place these tables are assigned.
        /// </summary>
        public PrintDataTableDataTable PrintDataTable { get; private set; }
        public BusinessDetailsDataTable BusinessDetails { get; private set; }
        public CheckSettingsDataTable CheckSettings { get; private set; }
        public CheckTransactionDataTable CheckTransaction { get; private set; }
        public CheckTransaction_PaysDataTable CheckTransaction_Pays { get; private set; }

        /// <summary>
        /// A table whose rows are TRow. The columns come as name/type pairs.
        /// </summary>
        public class clsTypedTable<TRow> : DataTable where TRow : DataRow
        {
            /// <summary>
            /// The arguments alternate name and Type. For example, ("ID", typeof(int), "Name",
            /// typeof(string)) gives two columns. An odd count throws IndexOutOfRangeException at
            /// cols[i + 1], and an entry of the wrong kind throws InvalidCastException.
            /// </summary>
            protected clsTypedTable(string name, params object[] cols) : base(name)
            {
                for (int i = 0; i < cols.Length; i += 2)
                    Columns.Add((string)cols[i], (Type)cols[i + 1]);
            }
            /// <summary>
            /// Tells DataTable which row class its rows use.
            /// </summary>
            protected override Type GetRowType() { return typeof(TRow); }
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                // The row constructors are internal, so the NonPublic flag is needed to reach the
                // constructor that takes a DataRowBuilder. As a result every row the table creates
                // is a TRow, and casting Rows[i] to it succeeds.
                return (DataRow)Activator.CreateInstance(typeof(TRow), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public, null, new object[] { builder }, null);
            }
        }

        // One deal as the credit receipt prints it; the sums come as text.
        public class PrintDataTableDataTable : clsTypedTable<PrintDataTableRow>
        {
            /// <summary>
            /// These names must equal the aliases in PrintDataTableTableAdapter's Select so that
            /// Fill writes into them. The sums are declared as text because that Select builds them
            /// with '' &amp;.
            /// </summary>
            public PrintDataTableDataTable() : base("PrintDataTable", "ID", typeof(int), "SaveDate", typeof(DateTime),
                "CreditTypeCode", typeof(int), "CardNum", typeof(string), "ValidityDate", typeof(string),
                "ShvaCardName", typeof(string), "ShvaIDNum", typeof(string), "ApprovalData", typeof(string),
                "TransSum", typeof(string), "CurrencyDescription", typeof(string), "CreditType", typeof(string),
                "NumOfPayments", typeof(string), "FirstPayment", typeof(string), "OtherPayments", typeof(string),
                "StarsSum", typeof(string), "CustomerPhoneNumber", typeof(string), "CustomerName", typeof(string),
                "CustomerAddress", typeof(string), "ShortCardNum", typeof(string), "DealCode", typeof(string),
                "TerminalName", typeof(string), "TerminalNumber", typeof(string), "TerminalVersion", typeof(string),
                "TerminalBussinessNum", typeof(string)) { }
        }

        public class PrintDataTableRow : DataRow
        {
            internal PrintDataTableRow(DataRowBuilder rb) : base(rb) { }
            /// <summary>
            /// The int getters cast directly, so they throw InvalidCastException if the column
            /// holds DBNull.
            /// </summary>
            public int ID { get { return (int)this["ID"]; } }
            // The receipt prints the date as text.
            public string SaveDate { get { return ((DateTime)this["SaveDate"]).ToString("dd/MM/yyyy HH:mm"); } }
            public int CreditTypeCode { get { return (int)this["CreditTypeCode"]; } }
            /// <summary>
            /// The text columns come from '' &amp; expressions in the Select, so they hold ''
            /// rather than DBNull, and the string cast does not throw.
            /// </summary>
            public string CardNum { get { return (string)this["CardNum"]; } }
            public string ValidityDate { get { return (string)this["ValidityDate"]; } }
            public string ShvaCardName { get { return (string)this["ShvaCardName"]; } }
            public string ShvaIDNum { get { return (string)this["ShvaIDNum"]; } }
            public string ApprovalData { get { return (string)this["ApprovalData"]; } }
            public string TransSum { get { return (string)this["TransSum"]; } }
            public string CurrencyDescription { get { return (string)this["CurrencyDescription"]; } }
            public string CreditType { get { return (string)this["CreditType"]; } }
            public string NumOfPayments { get { return (string)this["NumOfPayments"]; } }
            public string FirstPayment { get { return (string)this["FirstPayment"]; } }
            public string OtherPayments { get { return (string)this["OtherPayments"]; } }
            public string StarsSum { get { return (string)this["StarsSum"]; } }
            public string CustomerPhoneNumber { get { return (string)this["CustomerPhoneNumber"]; } }
            public string CustomerName { get { return (string)this["CustomerName"]; } }
            public string CustomerAddress { get { return (string)this["CustomerAddress"]; } }
            /// <summary>
            /// The query already prefixes these digits with '.... '.
            /// </summary>
            public string ShortCardNum { get { return (string)this["ShortCardNum"]; } }
            public string DealCode { get { return (string)this["DealCode"]; } }
            public string TerminalName { get { return (string)this["TerminalName"]; } }
            public string TerminalNumber { get { return (string)this["TerminalNumber"]; } }
            public string TerminalVersion { get { return (string)this["TerminalVersion"]; } }
            public string TerminalBussinessNum { get { return (string)this["TerminalBussinessNum"]; } }
        }

        public class BusinessDetailsDataTable : clsTypedTable<BusinessDetailsRow>
        {
            /// <summary>
            /// The Select also returns columns not declared here, such as BusinessNumber and
            /// LogoImage. OleDbDataAdapter's default MissingSchemaAction.Add appends them to the
            /// table at fill time.
            /// </summary>
            public BusinessDetailsDataTable() : base("BusinessDetails", "BusinessName", typeof(string),
                "FullAdress", typeof(string), "PhoneNumber", typeof(string), "FaxNumber", typeof(string),
                "PrintFooter", typeof(string)) { }
        }

        public class BusinessDetailsRow : DataRow
        {
            internal BusinessDetailsRow(DataRowBuilder rb) : base(rb) { }
            public string BusinessName { get { return (string)this["BusinessName"]; } }
            public string FullAdress { get { return (string)this["FullAdress"]; } }
            public string PhoneNumber { get { return (string)this["PhoneNumber"]; } }
            public string FaxNumber { get { return (string)this["FaxNumber"]; } }
            public string PrintFooter { get { return (string)this["PrintFooter"]; } }
        }

        public class CheckSettingsDataTable : clsTypedTable<CheckSettingsRow>
        {
            /// <summary>
            /// Only two columns are typed. Type, DNS and PrintType from the Select are added at
            /// fill time.
            /// </summary>
            public CheckSettingsDataTable() : base("CheckSettings", "MerchantNo", typeof(int), "TerminalNo", typeof(int)) { }
        }

        public class CheckSettingsRow : DataRow
        {
            internal CheckSettingsRow(DataRowBuilder rb) : base(rb) { }
            public int MerchantNo { get { return (int)this["MerchantNo"]; } }
            public int TerminalNo { get { return (int)this["TerminalNo"]; } }
        }

        public class CheckTransactionDataTable : clsTypedTable<CheckTransactionRow>
        {
            /// <summary>
            /// CancelationDate can be Null, and CreditT and Payments are computed by the query. The
            /// CheckNum, Total and PaymentDate columns are added at fill time.
            /// </summary>
            public CheckTransactionDataTable() : base("CheckTransaction", "ID", typeof(int), "TransDate", typeof(DateTime),
                "BankID", typeof(int), "BranchID", typeof(int), "AccountNum", typeof(string), "CreditT", typeof(string),
                "Payments", typeof(int), "RefNo", typeof(string), "CancelationDate", typeof(DateTime)) { }
        }

        public class CheckTransactionRow : DataRow
        {
            internal CheckTransactionRow(DataRowBuilder rb) : base(rb) { }
            public int ID { get { return (int)this["ID"]; } }
            public DateTime TransDate { get { return (DateTime)this["TransDate"]; } }
            public int BankID { get { return (int)this["BankID"]; } }
            public int BranchID { get { return (int)this["BranchID"]; } }
            public string AccountNum { get { return (string)this["AccountNum"]; } }
            public string CreditT { get { return (string)this["CreditT"]; } }
            public int Payments { get { return (int)this["Payments"]; } }
            public string RefNo { get { return (string)this["RefNo"]; } }
            /// <summary>
            /// Casting DBNull to DateTime throws, so call IsCancelationDateNull first.
            /// </summary>
            public DateTime CancelationDate { get { return (DateTime)this["CancelationDate"]; } }
            public bool IsCancelationDateNull() { return IsNull("CancelationDate"); }
        }

        public class CheckTransaction_PaysDataTable : clsTypedTable<CheckTransaction_PaysRow>
        {
            /// <summary>
            /// PayNo is 1 for the cheque held in CheckTransaction itself, and the stored numbers
            /// for the rest.
            /// </summary>
            public CheckTransaction_PaysDataTable() : base("CheckTransaction_Pays", "PayNo", typeof(int),
                "CheckNum", typeof(string), "Total", typeof(decimal), "PaymentDate", typeof(DateTime)) { }
        }

        public class CheckTransaction_PaysRow : DataRow
        {
            internal CheckTransaction_PaysRow(DataRowBuilder rb) : base(rb) { }
            public int PayNo { get { return (int)this["PayNo"]; } }
            public string CheckNum { get { return (string)this["CheckNum"]; } }
            public decimal Total { get { return (decimal)this["Total"]; } }
            public DateTime PaymentDate { get { return (DateTime)this["PaymentDate"]; } }
        }
    }
}

namespace TelraLio.TelraLioDataSetTableAdapters
{
    /// <summary>
    /// What the table adapters share: ClearBeforeFill, and a select with ? parameters run on
    /// TelraLio.mdb (the connection string clsDBLayer builds) into a typed table.
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class clsTableAdapter : System.ComponentModel.Component
    {
        /// <summary>
        /// By default each Fill replaces the table's rows.
        /// </summary>
        private bool m_ClearBeforeFill = true;

        public bool ClearBeforeFill
        {
            get { return m_ClearBeforeFill; }
            set { m_ClearBeforeFill = value; }
        }

        /// <summary>
        /// Values are added as p0, p1, and so on. The names are only labels, because OLE DB matches
        /// them to ? in order. The return value is the number of rows Fill added.
        /// </summary>
        protected int FillTable(DataTable table, string strsql, params object[] values)
        {
            // The database path comes from the assembly's folder, not from the current working
            // directory.
            string apppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            OleDbConnection conn = new OleDbConnection(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + apppath + @"\TelraLio.mdb;");
            OleDbCommand cmd = new OleDbCommand(strsql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i]);
            // When this is false, rows pile up across repeated Fills. When it is true and the
            // query then fails, the table is left empty.
            if (m_ClearBeforeFill) table.Clear();
            try
            {
                conn.Open();
                // An adapter leaves a connection open if it was already open when Fill began, so
                // the finally block below closes it. Exceptions still reach the caller.
                return new OleDbDataAdapter(cmd).Fill(table);
            }
            finally
            {
                conn.Close();
            }
        }
    }

    public class PrintDataTableTableAdapter : clsTableAdapter
    {
        /// <summary>
        /// The deal's receipt fields, as clsDBLayer.GetTransPrintOutDataSet selects them. The
        /// terminal fields are scalar sub-selects into ShvaSettings, so the row comes back even
        /// when ShvaSettings is empty; text comes back as '' rather than Null.
        /// </summary>
        public virtual int Fill(TelraLioDataSet.PrintDataTableDataTable dataTable, int transId)
        {
            // Mid cuts fixed 1-based positions out of the IntOt text, and Switch maps each cut to
            // a label. A value with no matching case gives Null, which '' & turns into ''. The
            // approval number and its two trailing codes are appended only for the two status
            // values listed in the IIf. A CardFinancerCode outside the five listed picks no
            // column, so TerminalBussinessNum becomes ''.
            string strsql = "Select [ID] , [SaveDate] , [CreditTypeCode] , "
    + " '' & [Transactions].[CardNum] as [CardNum] , "
    + " '' & [Transactions].[ValidityDate] as [ValidityDate] , "
    + " '' & (Select Top 1 [CreditName] From [CreditCodes] Where [CreditCode] = [Transactions].[CardIssuerCode]) as [ShvaCardName] , "
    + " '' & Mid([IntOt] , 96 , 8) as [ShvaIDNum] , "

    + " '' & Switch(Mid([IntOt] , 61 , 2)  = '00' , 'כרטיס חסום' , "
    + "        Mid([IntOt] , 61 , 2)  = '01' , 'עסקת חובה רגילה' , "
    + "        Mid([IntOt] , 61 , 2)  = '02' , 'עסקת חובה מאושרת' , "
    + "        Mid([IntOt] , 61 , 2)  = '03' , 'עסקה מאולצת' , "
    + "        Mid([IntOt] , 61 , 2)  = '51' , 'עסקת זכות' , "
    + "        Mid([IntOt] , 61 , 2)  = '52' , 'עסקת ביטול' , "
    + "        Mid([IntOt] , 61 , 2)  = '53' , 'עסקת זכות מאושרת' ) & "
    + "  IIf(Mid([IntOt] , 61 , 2) = '02' Or Mid([IntOt] , 61 , 2) = '53' , "
    + "  '  ' & [ApprovalID] & ' ' & "
    + " Switch(Mid([IntOt] , 69 , 1)  = '1' , 'א' , "
    + "        Mid([IntOt] , 69 , 1)  = '2' , 'ת' , "
    + "        Mid([IntOt] , 69 , 1)  = '3' , 'מ' , "
    + "        Mid([IntOt] , 69 , 1)  = '4' , 'ש' , "
    + "        Mid([IntOt] , 69 , 1)  = '6' , 'ח' , "
    + "        Mid([IntOt] , 69 , 1)  = '7' , '0' , "
    + "        Mid([IntOt] , 69 , 1)  = '8' , 'י' ) & ' ' &  "
    + " Switch(Mid([IntOt] , 70 , 1)  = '1' , 'שבא' , "
    + "        Mid([IntOt] , 70 , 1)  = '2' , 'חברה' , "
    + "        Mid([IntOt] , 70 , 1)  = '8' , 'ידני' )  , '' ) as [ApprovalData] , "

    + " '' & [Transactions].[TransSum] as [TransSum] , "
    + " '' & Switch([CurrencyTypeCode] = 1 , 'שקל' , [CurrencyTypeCode] = 2 , 'דולר' ,"
    + "[CurrencyTypeCode] = 4 , 'צמוד לדולר' ,"
    + "[CurrencyTypeCode] = 8 , 'צמוד מדד' ) as [CurrencyDescription] , "
    + " '' & (Select Top 1 [PayDescription] From [CreditTypes] Where [CreditCode] = [Transactions].[CardIssuerCode]"
    + "               And [PayCode] = [Transactions].[CreditTypeCode]) as [CreditType] , "
    + " '' & [Transactions].[NumOfPayments] as [NumOfPayments] , "
    + " '' & [Transactions].[FirstPayment] as [FirstPayment] , "
    + " '' & [Transactions].[OtherPayments] as [OtherPayments] , "
    + " '' & [Transactions].[StarsSum] as [StarsSum] , "
    + " '' & [Transactions].[CustomerPhoneNumber] as [CustomerPhoneNumber] , "
    + " '' & [Transactions].[CustomerName] as [CustomerName] , "
    + " '' & [Transactions].[CustomerAddress] as [CustomerAddress] , "
    + " '.... ' & [Transactions].[ShortCardNum] as [ShortCardNum] , "

    + " '' & Switch(Mid([IntOt] , 66 , 2)  = '00' , 'עסקה רגילה' , "
    + " Mid([IntOt] , 66 , 2)  = '01' , 'שירות עצמי' , "
    + " Mid([IntOt] , 66 , 2)  = '02' , 'שירות עצמי בתחנות דלק' , "
    + " Mid([IntOt] , 66 , 2)  = '50' , 'עסקה טלפונית' , "
    + " Mid([IntOt] , 66 , 2)  = '51' , 'עסקת חתימה בלבד' ) as [DealCode] , "

    + " '' & (Select Top 1 [TerminalName] From [ShvaSettings]) as [TerminalName] , "
    + " '' & (Select Top 1 [TerminalID] From [ShvaSettings]) as [TerminalNumber] , "
    + " '' & (Select Top 1 [AshVersion] From [ShvaSettings]) as [TerminalVersion] , "
    + " '' & (Select Top 1 Switch([Transactions].[CardFinancerCode] = 1 , [IsracardNumber] , "
    + "       [Transactions].[CardFinancerCode] = 2 , [CalNumber] , "
    + "       [Transactions].[CardFinancerCode] = 3 , [DinersNumber] , "
    + "       [Transactions].[CardFinancerCode] = 4 , [AmexNumber] , "
    + "       [Transactions].[CardFinancerCode] = 6 , [LeumiCardNumber] ) "
    + "       From [ShvaSettings]) as [TerminalBussinessNum] "
    + " From [Transactions] Where [ID] = ?";
            // The single ? is bound to transId, so the table gets one row, or none if the ID does
            // not exist.
            return FillTable(dataTable, strsql, transId);
        }
    }

    public class BusinessDetailsTableAdapter : clsTableAdapter
    {
        public virtual int Fill(TelraLioDataSet.BusinessDetailsDataTable dataTable)
        {
            // There is no Where clause, so every BusinessDetails row is loaded. In FullAdress, &
            // treats Null as empty: Address A and City B give "A B", and a Null Address gives "
            // B".
            return FillTable(dataTable, "Select '' & [BusinessDetails].[BusinessName] as [BusinessName] , [BusinessNumber] , "
                + " [Address] , [City] , [Address] & ' ' & [City] as [FullAdress] , "
                + " '' & [BusinessDetails].[PhoneNumber] as [PhoneNumber] , '' & [BusinessDetails].[FaxNumber] as [FaxNumber] , "
                + " [CellNumber] , [LogoImage] , '' & [BusinessDetails].[PrintFooter] as [PrintFooter] , [HideHeader] "
                + " From [BusinessDetails]");
        }
    }

    public class CheckSettingsTableAdapter : clsTableAdapter
    {
        // [Type] holds text ('1', as clsDBLayer writes it), so the number is passed as text.
        public virtual int Fill(TelraLioDataSet.CheckSettingsDataTable dataTable, int type)
        {
            // Every settings row of the given type is loaded, so the result may have zero, one or
            // several rows.
            return FillTable(dataTable, "Select [Type] , [MerchantNo] , [TerminalNo] , [DNS] , [PrintType] "
                + " From [CheckSettings] Where [Type] = ?", type.ToString());
        }
    }

    public class CheckTransactionTableAdapter : clsTableAdapter
    {
        // CreditT names the deal kind as FrmGetCheckDealType does; Payments counts the first cheque too.
        public virtual int Fill(TelraLioDataSet.CheckTransactionDataTable dataTable, int id)
        {
            // Payments counts the deal's own cheque plus its extra cheques. A deal with two rows
            // in CheckTransaction_Pays gives 1 + 2 = 3. A CreditType outside the three listed
            // values gives ''.
            return FillTable(dataTable, "Select [ID] , [TransDate] , [BankID] , [BranchID] , "
                + " '' & [CheckTransaction].[AccountNum] as [AccountNum] , [CheckNum] , [Total] , [PaymentDate] , "
                + " '' & Switch([CreditType] = 'AdHock' , 'עסקה רגילה' , [CreditType] = 'RegularCredit' , 'עסקה דחויה' , "
                + "        [CreditType] = 'Payments' , 'עסקת תשלומים' ) as [CreditT] , "
                + " 1 + (Select Count(*) From [CheckTransaction_Pays] Where [TransID] = [CheckTransaction].[ID]) as [Payments] , "
                + " '' & [CheckTransaction].[RefNo] as [RefNo] , [CancelationDate] "
                + " From [CheckTransaction] Where [ID] = ?", id);
        }
    }

    public class CheckTransaction_PaysTableAdapter : clsTableAdapter
    {
        /// <summary>
        /// All the cheques of a deal: the first is in CheckTransaction (payment 1), the rest in
        /// CheckTransaction_Pays from payment 2 on. Both ids are the deal's.
        /// </summary>
        public virtual int Fill(TelraLioDataSet.CheckTransaction_PaysDataTable dataTable, int id, int transId)
        {
            // The first Select supplies PayNo 1 from the deal row itself, and Order By sorts the
            // whole union by PayNo. Column names come from the first Select. The first ? takes id
            // and the second takes transId, in that order. A deal with two extra cheques yields
            // three rows.
            return FillTable(dataTable, "Select 1 as [PayNo] , '' & [CheckTransaction].[CheckNum] as [CheckNum] , [Total] , [PaymentDate] "
                + " From [CheckTransaction] Where [ID] = ? "
                + " Union All Select [PayNo] , '' & [CheckTransaction_Pays].[CheckNum] , [Total] , [PaymentDate] "
                + " From [CheckTransaction_Pays] Where [TransID] = ? Order By [PayNo]", id, transId);
        }
    }
}
