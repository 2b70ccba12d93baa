/*
 * Runs a batch of card charges shown in a grid. The rows come from a tab-separated file, from an
 * array the caller passes, or from a billing already stored through clsDBLayer, and the
 * constructor used decides which source FrmBillingProcess_Load reads. The hidden Status column
 * (grid column 8) then steers the later passes: "-1" marks a row to skip, "" marks a row not yet
 * charged, and after a charge it holds the return code. Errors-mode reruns and recovery skip rows
 * that hold "0". RunCardCheck and RunBillingProcess walk m_ArrDataRows, while
 * RunBillingFromRecovery walks the grid and rebuilds each charge from columns that
 * RecoverDataFromDB fills. Callers can read IsProcessCanceled, GetBillingID and GetBillingResults
 * afterwards.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TelraLio.Billing
{
    public partial class FrmBillingProcess : Form
    {
        #region Private Members


        /// <summary>
        /// Shared with the caller by the file and view/recovery constructors; the parameterless and
        /// invoice-recovery constructors create their own instance.
        /// </summary>
        private clsDBLayer m_dbLayer;
        /// <summary>
        /// Set only by the new-billing constructor; LoadFileData reads it on the file path, and
        /// SaveTransDataToDB also stores it in the billing header.
        /// </summary>
        private string m_SourceFile;
        /// <summary>
        /// Id of the billing header the rows belong to; -1 means no header yet. LoadFileData reads
        /// a stored billing only when this is 0 or more and invoice recovery is off.
        /// </summary>
        private int m_CurBillID = -1;
        /// <summary>
        /// This and the next field go unchanged into the header through SaveTransDataToDB.
        /// </summary>
        private string m_HeaderDescription;
        private string m_HeaderExtraInfo;
        /// <summary>
        /// Passed to FrmMain.ProducePrints before each run and saved in the header;
        /// RecoverDataFromDB replaces it with the value stored for the billing.
        /// </summary>
        private bool m_PrintTrans;
        /// <summary>
        /// Fixed field count per line: PopulateFullRow pads each split line to this length, and
        /// SaveBillingDetailsData receives it along with the lines.
        /// </summary>
        private int columnsInRow = 12;
        /// <summary>
        /// One source line per entry, with tab-separated fields. Entry i matches grid row i, and
        /// the run loops rely on that when they read row i's status while splitting entry i. It
        /// stays null in view and recovery modes.
        /// </summary>
        private string[] m_ArrDataRows;
        /// <summary>
        /// Set by ShowErrorTransGUI after a run with failures. The next RunBillingProcess then
        /// reuses the header, keeps earlier results, skips InitRows and retries only rows whose
        /// status isn't "0".
        /// </summary>
        private bool m_IsInErrorsMode;
        /// <summary>
        /// Chosen by the view/recovery constructor; it routes cmdRun to RunBillingFromRecovery and
        /// is cleared when that run ends.
        /// </summary>
        private bool m_IsInRecovery;
        /// <summary>
        /// True only when a past billing is shown; lets cmdExit close without asking.
        /// </summary>
        private bool m_ViewOnly;
        /// <summary>
        /// True for the invoice-recovery constructor, so LoadFileData fills the grid from
        /// m_ArrDataRows and never opens a file.
        /// </summary>
        private bool m_ArrayPassedByCaller;
        /// <summary>
        /// Set only in cmdExit_Click after the user confirms; read through IsProcessCanceled.
        /// </summary>
        private bool m_ProcessCanceled;
        /// <summary>
        /// Per-row results built by UpdateArrWithResults: [i,0] holds the status value and [i,1]
        /// the approval number as an integer.
        /// </summary>
        private int[,] ArrBillingResults;
        /// <summary>
        /// When set, a run marks each row as approved without charging any card and without saving
        /// per-row results.
        /// </summary>
        private bool m_isInInvoiceRecovery;

        #endregion
        #region Constructors

        /// <summary>
        /// New CTOR
        /// </summary>
        public FrmBillingProcess()
        {
            // Leaves m_SourceFile null and m_CurBillID at -1, so Load goes down the file path with
            // no file name set.
            InitializeComponent();
            //Create a new instance of Database Layer
            m_dbLayer = new clsDBLayer();
        }
        /// <summary>
        /// Returns -1 until a header exists. RunBillingProcess sets it after saving a new header,
        /// and the invoice-recovery and view/recovery constructors set it from their argument.
        /// </summary>
        public int GetBillingID()
        {
            return m_CurBillID;
        }
        /// <summary>
        /// CTOR for New Billing
        /// </summary>
        /// <param name="dbl"></param>
        /// <param name="sourceFile"></param>
        /// <param name="description"></param>
        /// <param name="extraInfo"></param>
        public FrmBillingProcess(ref clsDBLayer dbl, string sourceFile,string description, string extraInfo, bool PrintTrans)
        {
            // Starts a new billing from a file. A -1 id sends Load to the file path and makes the
            // first run save a new header; the print button stays hidden until a run ends.
            InitializeComponent();
            m_dbLayer = dbl;
            m_SourceFile = sourceFile;
            m_HeaderDescription = description;
            m_HeaderExtraInfo = extraInfo;
            m_PrintTrans = PrintTrans;

            m_CurBillID = -1;
            // The "now processing" label is shown only while a pass runs, through
            // AdjustGUIToCheck.
            lblHeader.Visible = false;
            cmdPrint.Visible = false;
            m_IsInErrorsMode = false;
            m_IsInRecovery = false;
            m_ViewOnly = false;
            m_ArrayPassedByCaller = false;
            lblInvoiceLabel.Visible = false;
        }

        /// <summary>
        /// CTOR for invoices recovery
        /// </summary>
        /// <param name="m_ArrData"></param>
        /// <param name="description"></param>
        /// <param name="extraInfo"></param>
        /// <param name="PrintTrans"></param>
        /// <param name="InInvoiceRecoveryID"></param>
        public FrmBillingProcess(String[] m_ArrData, string description, string extraInfo, bool PrintTrans,int InInvoiceRecoveryID)
        {
            // Takes lines the caller has already split, in the same tab-separated layout as the
            // file. This constructor creates its own clsDBLayer instead of taking the caller's.
            InitializeComponent();
            m_dbLayer = new clsDBLayer();
            m_ArrDataRows = m_ArrData;
            m_HeaderDescription = description;
            m_HeaderExtraInfo = extraInfo;
            m_PrintTrans = PrintTrans;
            lblHeader.Visible = false;
            cmdPrint.Visible = false;
            m_IsInErrorsMode = false;
            m_IsInRecovery = false;
            m_ViewOnly = false;
            m_ArrayPassedByCaller = true;
            // A non-negative id turns on invoice recovery and becomes the billing id, so a run
            // reuses that header. A negative id leaves the form running the caller's lines as a
            // new billing, which saves a new header.
            lblInvoiceLabel.Visible = ((InInvoiceRecoveryID >= 0) ? true : false);
            m_isInInvoiceRecovery = ((InInvoiceRecoveryID >= 0) ? true : false);
            m_CurBillID = InInvoiceRecoveryID;
            
        }

        /// <summary>
        /// CTOR for view past Billing or recover
        /// </summary>
        /// <param name="dbl"></param>
        /// <param name="billID"></param>
        /// <param name="isRecovery"></param>
        public FrmBillingProcess(ref clsDBLayer dbl,int billID,bool isRecovery)
        {
            // Opens a billing already in the database; billID must be 0 or more, or LoadFileData
            // takes the file path instead.
            this.InitializeComponent();
            this.m_dbLayer = dbl;
            this.m_CurBillID = billID;
            this.m_IsInRecovery = isRecovery;
            this.lblHeader.Visible = false;
            this.m_IsInErrorsMode = false;
            this.m_ArrayPassedByCaller = false;
            this.lblInvoiceLabel.Visible = false;
            // In recovery only the run button shows, and cmdRun goes to RunBillingFromRecovery;
            // otherwise the form is view-only and offers just printing. The card check button
            // stays hidden in both modes, because RunCardCheck walks m_ArrDataRows, which is never
            // filled here.
            if (this.m_IsInRecovery)
            {
                this.cmdRun.Visible = true;
                this.cmdCardCheck.Visible = false;
                this.cmdPrint.Visible = false;
                this.m_ViewOnly = false;
            }
            else
            {
                this.cmdRun.Visible = false;
                this.cmdCardCheck.Visible = false;
                this.cmdPrint.Visible = true;
                this.m_ViewOnly = true;
            }
        }

        #endregion
        #region Private methods
        /// <summary>
        /// Parse the source file according to format
        /// (m_ArrDataRows array holds the row data)
        /// </summary>
        private void LoadFileData(string SourceFile)
        {
            // Picks the data source. It loads a stored billing (view or recovery) when m_CurBillID
            // is 0 or more outside invoice recovery, otherwise the caller's array, otherwise the
            // file. Any exception is logged and reported, and the grid keeps whatever it already
            // held.
            try 
            {
                //First check if this is the past billing event show
                //Or the recovery option
                if ((m_CurBillID >= 0) && (!m_isInInvoiceRecovery))
                {
                    //Check for recovery flag
                    if (m_IsInRecovery)
                        RecoverDataFromDB(m_CurBillID);
                    else
                        LoadGridDataFromDB(m_CurBillID);
                }
                else
                {
                    //If the data array is already set by caller
                    //don't read from file
                    if (m_ArrayPassedByCaller)
                    {
                        //Enter data from array to grid
                        LoadGridData();
                        // Returning here keeps the file checks below from running, since the
                        // invoice-recovery constructor sets no source file.
                        return;
                    }

                    //Check if the file exists.
                    if (System.IO.File.Exists(SourceFile) == false)
                    {
                        // A missing file ends the process: the form closes with nothing loaded.
                        MessageBox.Show("הקובץ שנבחר אינו קיים, אנא בצעו את התהליך מחדש", "חיוב");
                        this.Close();
                        return;
                    }
                    //Open the selected file
                    System.IO.StreamReader sr = new System.IO.StreamReader(SourceFile,
                                                                System.Text.Encoding.GetEncoding(1255));
                    // The file is decoded with Windows code page 1255 (Hebrew), so its text must
                    // be saved in that encoding to show correctly.
                    string data;
                    //Read all the file to the end
                    data = sr.ReadToEnd();
                    //Check for empty rows inside file (2 consecutive "Enter" characters) 
                    if (data.Contains(Environment.NewLine + Environment.NewLine))
                    {
                        // Two Environment.NewLine sequences in a row mean a blank line, including
                        // a blank line at the end of the file. The split below drops empty
                        // entries, so such a line would otherwise vanish silently; here the whole
                        // file is refused instead.
                        MessageBox.Show("בקובץ הנבחר ישנן שורות ריקות\n" +
                                        "אנא מחקו אותן מהקובץ ובצעו את התהליך מחדש", "חיוב");
                        sr.Close();
                        sr = null;
                        this.Close();
                        return;
                    }
                    //Split the rows to array according to EOL characters (\n\r
                    m_ArrDataRows = data.Split(Environment.NewLine.ToCharArray(),
                                                StringSplitOptions.RemoveEmptyEntries);
                    // The split above breaks on \r and on \n separately, and RemoveEmptyEntries
                    // drops the empty piece each \r\n pair leaves, so "a\r\nb" gives two lines. A
                    // last line without a trailing newline is kept as well.
                    sr.Close();
                    sr = null;
                    //Enter data from array to grid
                    LoadGridData();
                }
            }
            catch (Exception ex)
            {
                m_dbLayer.LogErr(ex, "From LoadFileData()");
                MessageBox.Show("חלה תקלה בטעינת קובץ חיובים קבועים\nאנא פנו למוקד התמיכה להמשך טיפול",
                   "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                           MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
            }
           
        }

        /// <summary>
        /// Loads billing transactions data from DB to GRID
        /// </summary>
        /// <param name="CurBillID"></param>
        private void LoadGridDataFromDB(int CurBillID)
        {
            // Fills the grid for viewing a past billing. A null DataSet or an empty first table
            // leaves the grid as it was.
            try
            {
                
                DataSet dataSet = m_dbLayer.GetBillingDetails(CurBillID);
                //If no data row has been returned
                if (dataSet == null) return;
                //If no data row has been returned
                if (dataSet.Tables[0].Rows.Count == 0) return;
                //We have data so display it on grid
                GrdBillingData.Rows.Clear();
                // Rows are added up front so the loop can write cells by [column, row]. Column
                // indexes follow the designer order: 1 card, 2 validity, 3 holder id, 4 sum, 5
                // currency, 6 result icon, 7 message, 8 status, 17 invoice id, 18 e-mail.
                GrdBillingData.Rows.Add(dataSet.Tables[0].Rows.Count);
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++ )
                {
                    DataRow row = dataSet.Tables[0].Rows[i];
                    GrdBillingData[0, i].Value = i;
                    // A row not charged yet still holds the whole card number: only its last 4 digits are shown
                    GrdBillingData[1, i].Value = row[1].ToString().Substring(Math.Max(0, row[1].ToString().Length - 4)) + "****";
                    GrdBillingData[2, i].Value = row[2].ToString();
                    GrdBillingData[3, i].Value = row[3].ToString();
                    GrdBillingData[4, i].Value = row[4].ToString();
                    // Currency code "1" shows as shekels; any other value, empty included, shows
                    // as dollars.
                    if (row[5].ToString().Equals("1"))
                        GrdBillingData[5, i].Value = "ש\"ח";
                    else
                        GrdBillingData[5, i].Value = "דולר";
                    // The stored message is written first so the invalid-line text below can
                    // replace it.
                    GrdBillingData[7, i].Value = row[7].ToString();
                    //Check if we have card check result
                    if (row[6].ToString().Length > 0)
                    {
                        // An empty result leaves the icon cell unset. A result of 0 gets the
                        // approved icon and any other number gets the failed one; -1 also swaps
                        // the message for the invalid-line text.
                        if (Convert.ToInt32(row[6]) == 0)
                            GrdBillingData[6, i].Value = TelraLio.Properties.Resources.apply16;
                        else
                            GrdBillingData[6, i].Value = TelraLio.Properties.Resources.delete16;

                        //If not a valid line
                        if (Convert.ToInt32(row[6]) == -1)
                            GrdBillingData[7, i].Value = "שורה לא תקינה";
                    }
                    // Every row gets an empty status, so no row carries a skip mark in view mode.
                    GrdBillingData[8, i].Value = "";
                    // Stored columns 13 and 14 go to the hidden invoice id and e-mail columns.
                    GrdBillingData[17, i].Value = row[13].ToString();
                    GrdBillingData[18, i].Value = row[14].ToString();
                }
                lblProgress.Text = "נטענו " + dataSet.Tables[0].Rows.Count.ToString() + " שורות לחיוב";
            }
            catch (Exception ex) 
            {
                m_dbLayer.LogErr(ex, "From LoadGridDataFromDB()");
                MessageBox.Show("חלה תקלה בטעינת נתוני חיובים קבועים\nאנא פנו למוקד התמיכה להמשך טיפול",
                   "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                           MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign); 
            }
        }

        /// <summary>
        /// Loads billing transactions data from DB to GRID
        /// </summary>
        /// <param name="CurBillID"></param>
        private void RecoverDataFromDB(int CurBillID)
        {
            // Loads an unfinished billing so RunBillingFromRecovery can charge the rest. It must
            // fill columns 9 to 15 because that run rebuilds each charge from the grid, not from
            // m_ArrDataRows.
            try
            {
                //Get print transactions param according to the CurBillID
                m_PrintTrans = m_dbLayer.GetBillingPrintTransParm(CurBillID);

                // The print setting is restored before loading, so the later run passes the stored
                // value to ProducePrints instead of false, which this form's view/recovery
                // constructor leaves in place.
                DataSet dataSet = m_dbLayer.GetBillingDetails(CurBillID);
                //If no data row has been returned
                if (dataSet == null) return;
                //If no data row has been returned
                if (dataSet.Tables[0].Rows.Count == 0) return;
                //We have data so display it on grid
                GrdBillingData.Rows.Clear();
                GrdBillingData.Rows.Add(dataSet.Tables[0].Rows.Count);
                for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                {
                    DataRow row = dataSet.Tables[0].Rows[i];
                    GrdBillingData[0, i].Value = i;
                    // The full stored number also goes to the hidden FullCard column (15) below.
                    // This displayed value is cut to its last four characters further down, but
                    // only for rows still pending.
                    GrdBillingData[1, i].Value = row[1].ToString() +"****";
                    GrdBillingData[2, i].Value = row[2].ToString();
                    GrdBillingData[3, i].Value = row[3].ToString();
                    GrdBillingData[4, i].Value = row[4].ToString();
                    // Stored row to grid: 5 currency id to column 9, 8 phone to 10, 9 CVV to 11,
                    // 10 extra data to 12, 11 name to 13, 12 address to 14. These same columns
                    // feed RunTransactionNoGUI during recovery.
                    GrdBillingData[9, i].Value = row[5].ToString();
                    GrdBillingData[10, i].Value = row[8].ToString();
                    GrdBillingData[11, i].Value = row[9].ToString();
                    GrdBillingData[12, i].Value = row[10].ToString();
                    GrdBillingData[13, i].Value = row[11].ToString();
                    GrdBillingData[14, i].Value = row[12].ToString();
                    GrdBillingData[15, i].Value = row[1].ToString();
                    GrdBillingData[17, i].Value = row[13].ToString();
                    GrdBillingData[18, i].Value = row[14].ToString();

                    if (row[5].ToString().Equals("1"))
                        GrdBillingData[5, i].Value = "ש\"ח";
                    else
                        GrdBillingData[5, i].Value = "דולר";
                    // An empty result gets the blank spacer icon here, unlike the view load, which
                    // leaves the cell unset.
                    if (row[6].ToString().Length > 0)
                    {
                        if (Convert.ToInt32(row[6]) == 0)
                            GrdBillingData[6, i].Value = TelraLio.Properties.Resources.apply16;
                        else
                            GrdBillingData[6, i].Value = TelraLio.Properties.Resources.delete16;
                    }
                    else
                        GrdBillingData[6, i].Value = TelraLio.Properties.Resources.spacer16;
                    GrdBillingData[7, i].Value = row[7].ToString();
                    
                    //If not a pending transaction
                    if (row[6].ToString().Length == 0)
                    {
                        // Rows with no stored result are the pending ones: their status stays "",
                        // so the recovery run charges them. Any row with a result, approved or
                        // failed, gets "-1", so that run skips it.
                        GrdBillingData[8, i].Value = "";
                        // Needs at least four characters; for example "12345678" shows as
                        // "5678****".
                        GrdBillingData[1, i].Value = row[1].ToString().Substring(row[1].ToString().Length-4) +"****";
                    }
                    else
                    {
                        GrdBillingData[8, i].Value = "-1";
                        //If not a valid line
                        if (Convert.ToInt32(row[6]) == -1)
                            GrdBillingData[7, i].Value = "שורה לא תקינה";
                    }
                }
                lblProgress.Text = "נטענו " + dataSet.Tables[0].Rows.Count.ToString() + " שורות לחיוב";
            }
            catch (Exception ex)
            {
                m_dbLayer.LogErr(ex, "From RecoverDataFromDB()");
                MessageBox.Show("חלה תקלה בטעינת נתוני התאוששות לחיובים קבועים\nאנא פנו למוקד התמיכה להמשך טיפול",
                   "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                           MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
            }
        }

        /// <summary>
        /// Use m_ArrDataRows array (set from file content)
        /// to fill the GRID structure
        /// </summary>
        private void LoadGridData()
        {
            // Parses each line of m_ArrDataRows on tabs into the grid. Grid row i always matches
            // entry i, invalid lines included, so the card check and run loops can use the same i
            // for both.
            try
            {
                bool CorruptFileFlag = false;

                //Init the GRID with number of rows from file
                GrdBillingData.Rows.Clear();
                // The line count is the upper bound plus one; for example, 3 lines give upper
                // bound 2 and 3 grid rows.
                GrdBillingData.Rows.Add(m_ArrDataRows.GetUpperBound(0) + 1);
                //Run on all file's rows
                string[] arrRow;
                for (int i = 0; i <= m_ArrDataRows.GetUpperBound(0); i++)
                {
                    //Parse the current row
                    arrRow = m_ArrDataRows[i].Split('\t');

                    //Set values only if row is valid
                    if (arrRow.GetUpperBound(0) >= 5)
                    {
                        // A line is valid with at least six fields (upper bound 5 or more);
                        // "a\tb\tc\td\te" has five and is marked invalid. Field layout used here:
                        // 0 card, 1 validity, 2 sum, 4 currency, 5 holder id, 7 customer name.
                        GrdBillingData[0, i].Value = i + 1;
                        // Shows the last four characters of the card field plus a mask, so the
                        // field needs at least four characters.
                        GrdBillingData[1, i].Value = arrRow[0].Substring(arrRow[0].Length - 4) + "****";
                        GrdBillingData[2, i].Value = arrRow[1];
                        GrdBillingData[3, i].Value = arrRow[5];
                        GrdBillingData[4, i].Value = arrRow[2];
                        if (arrRow[4].Equals("1"))
                        GrdBillingData[5, i].Value = "ש\"ח";
                        else
                        GrdBillingData[5, i].Value = "דולר";
                        // The spacer icon and empty status mark the row as not yet processed.
                        GrdBillingData[6, i].Value = TelraLio.Properties.Resources.spacer16;
                        GrdBillingData[7, i].Value = "";
                        GrdBillingData[8, i].Value = "";
                        // The name field is optional: a line with seven fields or fewer gets an
                        // empty name.
                        GrdBillingData[13, i].Value = arrRow.Length > 7 ? arrRow[7] : "";
                    }
                    else
                    {
                        // Invalid lines get status -1 as an int, which ToString reads back as
                        // "-1", so the card check and both runs skip them. The warning is shown
                        // once after the loop.
                        CorruptFileFlag = true;
                        //Else show problem in the row
                        GrdBillingData[0, i].Value = i + 1;
                        GrdBillingData[6, i].Value = TelraLio.Properties.Resources.delete16;
                        GrdBillingData[7, i].Value = "שורה לא תקינה";
                        GrdBillingData[8, i].Value = -1;
                    }
                }

                lblProgress.Text = "נטענו " + Convert.ToString(m_ArrDataRows.GetUpperBound(0) + 1) + " שורות לחיוב";
                if (CorruptFileFlag)
                    MessageBox.Show("ישנן שורות שאינן תקינות בקובץ המקור, השורות מסומנות בטבלה בשדה \"מידע נוסף\"",
                            "שגיאה", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                              MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                //Hide printing button
                this.cmdPrint.Visible = false;
            }
            catch (Exception ex) 
            {
                m_dbLayer.LogErr(ex, "From LoadGridData()");
                MessageBox.Show("חלה תקלה בטעינת נתוני חיובים קבועים לטבלת הנתונים\nאנא פנו למוקד התמיכה להמשך טיפול",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
            }
        }

        /// <summary>
        /// Exit the process, check if really want to finish
        /// </summary>
        private void cmdExit_Click(object sender, EventArgs e)
        {
            //If no billing is on progress exit without confirm
            if (m_ViewOnly)
            {
                Close();
                return;
            }

            // Outside view mode the user must confirm. A visible print button means a run has
            // finished, so exiting then doesn't count as canceled, while exiting before any run
            // completes sets IsProcessCanceled.
            if (MessageBox.Show("האם לצאת מתהליך החיוב?", "יציאה", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1
                                    , MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) == DialogResult.Yes)
            {
                //Check if need to print results
                if (cmdPrint.Visible)
                    m_ProcessCanceled = false;
                else
                    m_ProcessCanceled = true;
                Close();
            }
        }

        private void cmdCardCheck_Click(object sender, EventArgs e)
        {
            RunCardCheck();
        }


        /// <summary>
        /// Checks every valid row's card through FrmMain.RunCardCheckWithNoGUI without charging it,
        /// and marks failures in the grid. It walks m_ArrDataRows, so it works only for the file
        /// and array sources.
        /// </summary>
        private void RunCardCheck()
        {
            try 
            {                
                string cardNum = "";
                string expDate = "";
                string errMsg = "";
                string cardName = "";
                int retCode = 0;
                bool CheckResult;
                bool SomeChecksFailed = false;
                string[] arrRow;
                FrmMain frmBilling = new FrmMain(true);
                // Before any row, one probe check runs with a fixed card number, an expiry of
                // December of the current year and a sum of 1, and only its return code is used.
                // Codes 25, 26 and 32 stop the whole check with a message that transactions need a
                // transmission first.
                cardNum = "4580000000000000";
                expDate = "12/" + DateTime.Now.Year.ToString();

                //check card before process
                frmBilling.RunCardCheckWithNoGUI(cardNum, ref expDate, "", "", ref retCode, ref errMsg, ref cardName, 1f);
                if (retCode == 25 || retCode == 26 || retCode == 32)
                {
                    MessageBox.Show("לא ניתן לבצע עסקאות עד לביצוע שידור במערכת!", "שידור", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    frmBilling = null;
                    return;
                }

                // Buttons stay hidden for the whole pass. Application.DoEvents in the loop keeps
                // the form repainting, and with the buttons hidden a second pass can't start
                // meanwhile.
                AdjustGUIToCheck(true);
                Cursor.Current = Cursors.WaitCursor;
                // InitRows clears icons and messages from any earlier check or run but keeps
                // invalid-row marks. The loop bound then comes from the array, which has one entry
                // per grid row.
                InitRows();
                for (int i = 0; i <= m_ArrDataRows.GetUpperBound(0); i++)
                {
                    
                    ShowProgress(i + 1, m_ArrDataRows.GetUpperBound(0) + 1);
                    //Check only valid rows
                    if (GrdBillingData[8, i].Value.ToString().Equals("-1") == false)
                    {
                        // The line is split again, not read from the grid, so the full card number
                        // and field 3 reach the check. The expiry goes by ref into this fresh
                        // array, so no change reaches m_ArrDataRows. A sum that won't convert to
                        // float throws to the outer catch, which ends the whole check.
                        arrRow = m_ArrDataRows[i].Split('\t');

                        //Call card checking function with source params
                        CheckResult = frmBilling.RunCardCheckWithNoGUI(arrRow[0], ref arrRow[1], arrRow[5], arrRow[3], ref retCode, ref errMsg, ref cardName, Convert.ToSingle(arrRow[2]));
                        // Only failures are written; a passing row keeps the spacer icon and empty
                        // message that InitRows set.
                        if (CheckResult == false)
                        {
                            GrdBillingData[6, i].Value = TelraLio.Properties.Resources.delete16;
                            GrdBillingData[7, i].Value = retCode.ToString() + "-" + errMsg;
                            SomeChecksFailed = true;
                        }
                    }
                    
                    
                    //Scroll down to current processed row if need
                    SetFirstDisplayedRow(i);
                    Application.DoEvents();
                }

                if (SomeChecksFailed)
                    MessageBox.Show("בדיקת הכרטיסים הסתיימה\nאך ישנם כרטיסים שנכשלו בבדיקה" +
                                    "\nאנא בדקו את שורות הטבלה על מנת לאתרם", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                else
                    MessageBox.Show("בדיקת הכרטיסים הסתיימה בהצלחה", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                // Restores the run, check and exit buttons and hides the progress labels again.
                AdjustGUIToCheck(false);
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                // The cursor is reset first so it doesn't stay busy behind the error message.
                Cursor.Current = Cursors.Default;
                m_dbLayer.LogErr(ex, "From RunCardCheck()");
                MessageBox.Show("חלה תקלה קריטית בביצוע בדיקת שורת לחיוב\nאנא פנו למוקד התמיכה להמשך טיפול",
                            "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                AdjustGUIToCheck(false);
            }

        }

        /// <summary>
        /// Keeps the current row in view once i passes 18. For i = 25 the top row becomes 7,
        /// leaving row 25 eighteen rows below it; rows 0 to 18 never scroll.
        /// </summary>
        private void SetFirstDisplayedRow(int i)
        {
            //If current row should be displayed inside grid
            //scroll down to it
            if (i > 18)
                GrdBillingData.FirstDisplayedScrollingRowIndex = (i - 18);  //i = current row
        }

        /// <summary>
        /// Show processing progress
        /// </summary>
        /// <param name="curNum"></param>
        /// <param name="FinalNum"></param>
        private void ShowProgress(int curNum, int FinalNum)
        {
            // Right alignment is set on every call because the label starts centered in the
            // designer; 3 and 40 read as "3 of 40 rows".
            this.lblProgress.TextAlign =  System.Drawing.ContentAlignment.MiddleRight;

            lblProgress.Text = Convert.ToString(curNum) + " מתוך " + Convert.ToString(FinalNum) + "  שורות";
        }


        /// <summary>
        /// Adjust GUI to process start
        /// Now the process is running
        /// </summary>
        /// <param name="checkStart"></param>
        private void AdjustGUIToCheck(bool checkStart)
        {
            // true hides every action button and shows both progress labels for a pass. false
            // restores run, check and exit but keeps print hidden, so a caller that wants print
            // shown sets it afterwards.
            if (checkStart == true)
            {
                //Start process
                //Hide action buttons
                cmdRun.Visible = false;
                cmdCardCheck.Visible = false;
                cmdExit.Visible = false;
                cmdPrint.Visible = false;
                lblProgress.Visible = true;
                lblHeader.Visible = true;
            }
            else
            {
               //Show buttons
                cmdRun.Visible = true;
                cmdCardCheck.Visible = true;
                cmdExit.Visible = true;
                cmdPrint.Visible = false;
                lblProgress.Visible = false;
                lblHeader.Visible = false;
            }
        }

        /// <summary>
        /// Prepare the grid fields for process
        /// </summary>
        private void InitRows()
        {
            // Resets the icon and message of every row not marked "-1" before a fresh pass. The
            // status column is left untouched, so skip marks stay.
            try
            {
                for (int i = 0; i < GrdBillingData.Rows.Count; i++)
                {
                    //Set card check and trans result if row is valid
                    if (GrdBillingData[8, i].Value.ToString().Equals("-1") == false)
                    {
                        GrdBillingData[6, i].Value = TelraLio.Properties.Resources.spacer16;
                        GrdBillingData[7, i].Value = "";
                    }
                }
            }
            catch (Exception ex)
            {
                m_dbLayer.LogErr(ex, "From InitRows()");
                MessageBox.Show("חלה תקלה באתחול שורות\nאנא פנו למוקד התמיכה להמשך טיפול",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
            }
        }

        /// <summary>
        /// Do the process according to flag
        /// </summary>
        private void cmdRun_Click(object sender, EventArgs e)
        {
            //Check if recovering from DB
            if (m_IsInRecovery)
                RunBillingFromRecovery();
            else
                RunBillingProcess();
        }

        /// <summary>
        /// Do the billing process sequence
        /// </summary>
        private void RunBillingProcess()
        {
            // Charges each valid row of m_ArrDataRows. A first run saves the header and detail
            // lines before any charge; errors-mode reruns reuse that header. Each row's result
            // goes to the grid, and except in invoice recovery to the database, as soon as it
            // returns.
            try 
            {                
                bool retVal;
                string cardNum = "";
                string expDate = "";
                string errMsg = "";
                string approvalID = "";
                string cardName = "";
                int retCode = 0;
                int transID = 0;
                int billingID;

                int TransWithErrors = 0;
                string[] arrRow = null;
                string[] fullRow = null;
                string cardFinancerCode = "";
                string cardIssuerCode = "";
                string cardBrandCode = "";
                string notePrintData = "";

                FrmMain frmBilling = new FrmMain(true);
                
                frmBilling.ProducePrints(m_PrintTrans);
                
                // Same probe check as in RunCardCheck. An early return here still runs the finally
                // block, so UpdateArrWithResults builds results from the grid as it was loaded.
                cardNum = "4580000000000000";
                expDate = "12/" + DateTime.Now.Year.ToString();

                // check card before process
                frmBilling.RunCardCheckWithNoGUI(cardNum, ref expDate, "", "", ref retCode, ref errMsg, ref cardName, 1f);
                if (retCode == 25 || retCode == 26 || retCode == 32)
                {
                    MessageBox.Show("לא ניתן לבצע עסקאות עד לביצוע שידור במערכת!", "שידור", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    frmBilling = null;
                    return;
                }
                
                //Check if not in recover mode
                if (m_IsInErrorsMode == false && m_IsInRecovery == false && m_isInInvoiceRecovery == false)
                {
                    // save process' header to db
                    billingID = SaveTransDataToDB();
                    // Only a plain first run saves a header, and -1 from SaveTransDataToDB stops
                    // before any card is charged. Errors mode and both recovery modes reuse
                    // m_CurBillID instead.
                    if (billingID == -1)
                    {
                        MessageBox.Show("חלה תקלה בשמירה ראשונית של נתוני החיוב\nאנא פנו למוקד השירות להמשך טיפול",
                            "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                        return;
                    }
                    // Stored so GetBillingID, the print report and any errors-mode rerun all use
                    // this header.
                    m_CurBillID = billingID;
                }
                else
                    billingID = m_CurBillID;

                AdjustGUIToCheck(true);
                Cursor.Current = Cursors.WaitCursor;
                //Init grid row only in regular transaction/ not in recovery and not in errors
                if (m_IsInErrorsMode == false && m_IsInRecovery == false)
                    InitRows();
                
                // In errors mode InitRows is skipped, so approved rows keep their icons while
                // failed ones are retried. Rows marked "-1" are still written to the database each
                // pass, with a result of -1 and no approval.
                for (int i = 0; i <= m_ArrDataRows.GetUpperBound(0); i++)
                {
                    ShowProgress(i + 1, m_ArrDataRows.GetUpperBound(0) + 1);
                    //Check only valid rows
                    if (GrdBillingData[8, i].Value.ToString().Equals("-1") == false)
                    {
                        // On a first run every valid row is charged. In errors mode only rows
                        // whose status holds something other than "0" are charged, so a row that
                        // failed with a nonzero code is retried and an approved one is left alone.
                        if ((m_IsInErrorsMode == false) || 
                                (GrdBillingData[8, i].Value.ToString().Equals("0") == false) || m_IsInRecovery)

                        {                            
                            // fullRow is rebuilt for each row and padded to columnsInRow, so
                            // indexes up to 11 exist even for a six-field line. The card number
                            // and expiry passed by ref below change only this copy.
                            arrRow = m_ArrDataRows[i].Split('\t');
                            // populate array to fit columnsInRow
                            PopulateFullRow(ref fullRow, arrRow);

                            //If we are in recover mode for invoices
                            if (m_isInInvoiceRecovery == true)
                            {
                                // Invoice recovery charges nothing. The row gets the key icon,
                                // status 0 and approval "999999", nothing is saved per row, and
                                // these values flow into GetBillingResults.
                                transID = 0;
                                approvalID = "999999";
                                cardName = "";
                                retCode = 0;
                                GrdBillingData[6, i].Value = TelraLio.Properties.Resources.key;
                                GrdBillingData[7, i].Value = "";
                                GrdBillingData[8, i].Value = retCode;
                                GrdBillingData["ApprovalNum", i].Value = approvalID;
                            }
                            else
                            {
                                try
                                {
                                    transID = 0;
                                    approvalID = "";
                                    // Fields 0 card, 1 expiry, 2 sum as float and 4 currency as
                                    // int go in first. Fields 9, 5, 3, 11, 7 and 8 then fill the
                                    // slots where RunBillingFromRecovery passes the phone, holder
                                    // id, CVV, extra data, name and address columns.
                                    retVal = frmBilling.RunTransactionNoGUI(ref fullRow[0], ref fullRow[1], Convert.ToSingle(fullRow[2]),
                                            1, 0f, 0f, false, Convert.ToInt32(fullRow[4]), 1, 0, false, 0f,
                                            fullRow[9], fullRow[5], fullRow[3], false, fullRow[11], fullRow[7], fullRow[8], "", "",
                                            ref approvalID, ref retCode, ref errMsg, ref cardName,
                                            ref cardIssuerCode, ref cardFinancerCode, ref cardBrandCode, ref transID, ref notePrintData);
                                }
                                catch (Exception ex2)
                                {
                                    // A conversion error or an exception from the call becomes a
                                    // failed row with code -1 and an invalid-data message. That -1
                                    // status also makes an errors-mode rerun skip the row as
                                    // invalid.
                                    m_dbLayer.LogErr(ex2, "From RunBillingProcess()");
                                    retVal = false;
                                    errMsg = "נתוני חיוב לא תקינים";
                                    retCode = -1;
                                }
                                // Each failure counts toward TransWithErrors, which decides the
                                // closing message and whether errors mode starts.
                                if (!retVal)
                                {
                                    // show transaction result in grid
                                    GrdBillingData[6, i].Value = TelraLio.Properties.Resources.delete16;
                                    GrdBillingData[7, i].Value = errMsg;
                                    GrdBillingData[8, i].Value = retCode;
                                    GrdBillingData["ApprovalNum", i].Value = "";
                                    TransWithErrors = TransWithErrors + 1;
                                }
                                else
                                {
                                    // show transaction result in grid
                                    GrdBillingData[6, i].Value = TelraLio.Properties.Resources.apply16;
                                    GrdBillingData[7, i].Value = "";
                                    GrdBillingData[8, i].Value = retCode;
                                    // SaveRowResultsToDB after this branch gets the header id and
                                    // the loop index i, the same index used for m_ArrDataRows and
                                    // the grid.
                                    GrdBillingData["ApprovalNum", i].Value = approvalID;
                                }
                                //Save billing row Approval & Cardcheck result to db
                                SaveRowResultsToDB(billingID, i, cardName, approvalID, transID, retCode);
                            }
                        }
                    }
                    else
                        //Save billing row Approval & Cardcheck result to db
                        SaveRowResultsToDB(billingID, i, "", "", 0, -1);
                    
                    
                    //Scroll down to current processed row if need
                    SetFirstDisplayedRow(i);
                    // DoEvents lets the grid and progress label repaint after each row while the
                    // loop holds the UI thread.
                    Application.DoEvents();
                }
                //Check of Not in RecoverMode
                //if UpdateRowResults is ON update billing transaction StatusFlag=1
                if (m_IsInErrorsMode == false)
                    UpdateHeaderAsFinished(billingID);
                // The finish mark above is written after a first run and never after an
                // errors-mode rerun, which works on a header already marked.
                Cursor.Current = Cursors.Default;
                //If one or more transactions failed
                if (TransWithErrors > 0)
                {
                   
                    // With failures, the run button comes back relabeled to charge failed rows
                    // only.
                    MessageBox.Show("תהליך חיוב הכרטיסים הסתיים\nאך ישנם כרטיסים שחיובם נכשל" +
                                "\nאנא בדקו את שורות הטבלה על מנת לאתרם", "",
                                MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                    ShowErrorTransGUI(true);
                }
                else
                {
                    
                    MessageBox.Show("תהליך חיוב הכרטיסים הסתיים בהצלחה", "",
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                                    MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                    ShowErrorTransGUI(false);
                }
                // Print and exit reappear either way; cmdExit reads the visible print button to
                // treat an exit as not canceled.
                cmdPrint.Visible = true;
                cmdExit.Visible = true;
                
            }
            catch (Exception ex)
            {
                // A failure outside the per-row try ends the process: the form closes after
                // logging, and the finally block still builds the results array.
                Cursor.Current = Cursors.Default;
                m_dbLayer.LogErr(ex, "From RunBillingProcess()");
                MessageBox.Show("חלה תקלה קריטית בביצוע החיובים\nאנא פנו למוקד התמיכה להמשך טיפול",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                AdjustGUIToCheck(false);
               this.Close();
               return;
            }
            finally 
            {
                // Runs on every exit from the try, early returns included, so GetBillingResults
                // reflects the grid however the run ended.
                UpdateArrWithResults();
            }
        }

        /// <summary>
        /// Updates arrray with billing transaction results
        /// </summary>
        private void UpdateArrWithResults()
        {
            // Turns the grid into an n-by-2 int array. [i,0] holds the status value; [i,1] holds
            // the approval number, or 0 when that cell is empty or not a whole number. A row with
            // an empty status gets -1 in both. For example, status 0 with approval "999999" gives
            // {0, 999999}, and an invalid line gives {-1, 0}.
            try
	        {	        
                  // A new array is made on every call, sized from m_ArrDataRows, so its rows line
                  // up with the grid rows.
                  ArrBillingResults = new int[m_ArrDataRows.GetUpperBound(0) + 1, 2];
                  for (int i = 0; i <= m_ArrDataRows.GetUpperBound(0); i++)
                  {
                      //Only update billing or appoval field 
                      if (GrdBillingData[8, i].Value.ToString().Length > 0)
                      {
                          ArrBillingResults[i, 0] = Convert.ToInt32(GrdBillingData[8, i].Value);
                          try
                          {
                              if (GrdBillingData["ApprovalNum", i].Value == (object)"")
                                 ArrBillingResults[i, 1] = 0;
                             else
                                  ArrBillingResults[i, 1] = Convert.ToInt32(GrdBillingData["ApprovalNum", i].Value);
                          }
                          catch 
                          {
                              ArrBillingResults[i, 1] = 0;
                          }
                          
                      }
                      else
                      {
                          ArrBillingResults[i, 0] = -1;
                          ArrBillingResults[i, 1] = -1;
                      }
                  }
	        }
	        catch (Exception ex)
	        {
                m_dbLayer.LogErr(ex, "From UpdateArrWithResults()");
                MessageBox.Show("חלה תקלה בעדכון תוצאות סליקה\nאנא פנו למוקד התמיכה להמשך טיפול",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
	        } 
        }


        /// <summary>
        /// Starts billing process after recovery (from grid data already loaded from DB)
        /// </summary>
        private void RunBillingFromRecovery()
        {
            // Charges the rows that RecoverDataFromDB left pending (status ""), taking every
            // argument from grid columns because m_ArrDataRows is not filled in this mode. Rows
            // marked "-1" or "0" are skipped, and no header is saved: the loaded billing id is
            // reused.
            try
            {
                bool retVal;
                string errMsg = "";
                string approvalID = "";
                string cardName = "";
                int retCode = 0;
                int transID = 0;
                bool TransWithErrors = false;
                string cardFinancerCode = "";
                string cardIssuerCode = "";
                string cardBrandCode = "";
                string notePrintData = "";
                int billingID;
                string cardNum = "";
                string expDate = "";

                FrmMain frmBilling = new FrmMain(true);
                frmBilling.ProducePrints(m_PrintTrans);

                // Same probe check as the other passes, so the same return codes stop recovery
                // before any row is touched.
                cardNum = "4580000000000000";
                expDate = "12/" + DateTime.Now.Year.ToString();

                // check card before process
                frmBilling.RunCardCheckWithNoGUI(cardNum, ref expDate, "", "", ref retCode, ref errMsg, ref cardName, 1f);
                if (retCode == 25 || retCode == 26 || retCode == 32)
                {
                    MessageBox.Show("לא ניתן לבצע עסקאות עד לביצוע שידור במערכת!", "שידור", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    frmBilling = null;
                    return;
                }
                
                //Use the current billing row id (for update billing rows)
                billingID = m_CurBillID;

                AdjustGUIToCheck(true);
                Cursor.Current = Cursors.WaitCursor;
                //Run on all pending rows (not not taken yet and not onvalid)
                for (int i = 0; i < GrdBillingData.Rows.Count; i++)
                {
                    // Progress counts all grid rows, skipped ones included.
                    ShowProgress(i + 1, GrdBillingData.Rows.Count);
                    //Check only valid rows
                    if (GrdBillingData[8, i].Value.ToString().Equals("-1") == false
                            && GrdBillingData[8, i].Value.ToString().Equals("0") == false)
                    {

                        //If in transaction process from recovery
                        try
                        {
                                //Set card number
                                cardNum = GrdBillingData[15, i].Value.ToString();
                                //Set expiration date
                                expDate = GrdBillingData[2, i].Value.ToString();
                                // Column 15 holds the full card number and column 2 the expiry.
                                // Both are copied into locals, so the by-ref call can't change the
                                // grid.
                                transID = 0;
                                approvalID = "";

                                //Run the transaction
                                retVal = frmBilling.RunTransactionNoGUI(ref cardNum, ref expDate,
                                        Convert.ToSingle(GrdBillingData[4, i].Value), 1, 0f, 0f, false,
                                        Convert.ToInt32(GrdBillingData[9, i].Value), 1, 0, false, 0f,
                                        GrdBillingData[10, i].Value.ToString(), GrdBillingData[3, i].Value.ToString(),
                                        GrdBillingData[11, i].Value.ToString(), false, GrdBillingData[12, i].Value.ToString(),
                                        GrdBillingData[13, i].Value.ToString(), GrdBillingData[14, i].Value.ToString(), "", "",
                                        ref approvalID, ref retCode, ref errMsg, ref cardName,
                                        ref cardIssuerCode, ref cardFinancerCode, ref cardBrandCode, ref transID, ref notePrintData);
                        }
                        catch (Exception ex2)
                        {
                            // Same handling as in RunBillingProcess: the row fails with code -1
                            // and an invalid-data message.
                            m_dbLayer.LogErr(ex2, "From RunBillingFromRecovery()");
                            retVal = false;
                            errMsg = "נתוני חיוב לא תקינים";
                            retCode = -1;
                        }
                            //Check if transaction succeeded 
                        if (retVal == false)
                        {
                            // show transaction result in grid
                            GrdBillingData[6, i].Value = TelraLio.Properties.Resources.delete16;
                            GrdBillingData[7, i].Value = errMsg;
                            GrdBillingData[8, i].Value = retCode;
                            GrdBillingData["ApprovalNum", i].Value = "";
                            TransWithErrors = true;
                        }
                        else
                        {
                            // show transaction result in grid
                            GrdBillingData[6, i].Value = TelraLio.Properties.Resources.apply16;
                            GrdBillingData[7, i].Value = "";
                            GrdBillingData[8, i].Value = retCode;
                            GrdBillingData["ApprovalNum", i].Value = approvalID;
                        }
                        
                        //Save billing row Approval & Cardcheck result to db
                        SaveRowResultsToDB(billingID, i, cardName, approvalID, transID, retCode);
                        
                    }
                    //Scroll down to current processed row if need
                    SetFirstDisplayedRow(i);
                    Application.DoEvents();
                }

                //UpdateRowResults is ON update billing transaction StatusFlag=1
                UpdateHeaderAsFinished(billingID);
                //Turn off recovery
                m_IsInRecovery = false;
                // Recovery ends after one pass: the header is marked finished and m_IsInRecovery
                // is cleared, so cmdRun would now go to RunBillingProcess.
                // ShowErrorTransGUI(false) below hides that button whatever the outcome, and
                // failures don't start errors mode here.
                Cursor.Current = Cursors.Default;
                //If one or more transactions failed
                if (TransWithErrors)
                    MessageBox.Show("תהליך חיוב הכרטיסים הסתיים\nאך ישנם כרטיסים שחיובם נכשל" +
                                "\nאנא בדקו את שורות הטבלה על מנת לאתרם", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                else
                    MessageBox.Show("תהליך חיוב הכרטיסים הסתיים בהצלחה", "",
                        MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1,
                            MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                ShowErrorTransGUI(false);
                cmdPrint.Visible = true;
                cmdExit.Visible = true;
            }
            catch (Exception ex)
            {
                // Same ending as in RunBillingProcess: the process closes after logging. This path
                // has no finally, so ArrBillingResults is not rebuilt.
                Cursor.Current = Cursors.Default;
                m_dbLayer.LogErr(ex, "From RunBillingFromRecovery()");
                MessageBox.Show("חלה תקלה קריטית בביצוע החיובים\nאנא פנו למוקד התמיכה להמשך טיפול",
                    "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                        MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
                AdjustGUIToCheck(false);
                this.Close();
            }
        }

        /// <summary>
        /// Show messages in GUI according error mode
        /// </summary>
        /// <param name="curMode"></param>
        private void ShowErrorTransGUI(bool curMode)
        {
            // true turns on errors mode and shows the run button relabeled to charge failed rows
            // only. false restores the normal label and hides the button, so no further run is
            // offered.
            m_IsInErrorsMode = curMode;
            if (curMode == true)
            {
                cmdRun.Text = "חיוב שגויים בלבד";
                cmdRun.Visible = true;
            }
            else
            {
                //Back to normal mode
                cmdRun.Text = "ביצוע חיוב";
                cmdRun.Visible = false;
            }
        }

        /// <summary>
        /// Populate the full size array (to fit columnsInRow) from row array
        /// </summary>
        /// <param name="ArrFullRow"></param>
        /// <param name="arrRow"></param>
        private void PopulateFullRow(ref string[] ArrFullRow, string[] arrRow)
        {
            // Copies the split fields into a new array of columnsInRow entries and fills the rest
            // with "". An eight-field line gives entries 0-7 from the line and 8-11 empty. A line
            // with more than twelve fields throws at index 12; the catch logs it and leaves the
            // first twelve fields in place.
            try
            {
                ArrFullRow = new string[columnsInRow];
                for (int i = 0; i <= arrRow.GetUpperBound(0); i++)
                {
                    ArrFullRow[i] = arrRow[i];
                }
                for (int i = arrRow.GetUpperBound(0) + 1; i < columnsInRow; i++)
                {
                    ArrFullRow[i] = "";
                }
            }
            catch (Exception ex)
            {
                m_dbLayer.LogErr(ex, "From PopulateFullRow()");
                MessageBox.Show("חלה תקלה במילוי שורות מערך\nאנא פנו למוקד התמיכה להמשך טיפול",
                   "", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1,
                       MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign);
            }
        }

        /// <summary>
        /// Update billing transaction with result
        /// </summary>
        /// <param name="curBillingID"></param>
        private void UpdateHeaderAsFinished(int curBillingID)
        {
            // Called after a first run and after a recovery run, never after an errors-mode rerun.
            m_dbLayer.UpdateBillingHeader(curBillingID);
        }

        /// <summary>
        /// Updates a line inside the billing results table
        /// </summary>
        /// <param name="billingID"></param>
        /// <param name="i"></param>
        /// <param name="cardName"></param>
        /// <param name="approvalID"></param>
        /// <param name="transID"></param>
        /// <param name="retCode"></param>
        private void SaveRowResultsToDB(int billingID,int i, string cardName, string approvalID,
                                            int transID, int retCode)
        {
            // i is the zero-based row position shared by the grid and m_ArrDataRows. Invalid rows
            // are saved with retCode -1 and an empty card name and approval.
            m_dbLayer.UpdateBillingDetailsRow(billingID, i, cardName, approvalID, transID, retCode);
        }

        /// <summary>
        /// Updates a line inside the billing detail table with invoice data (used by invoice module)
        /// </summary>
        /// <param name="billingID"></param>
        /// <param name="i"></param>
        /// <param name="invoiceID"></param>
        /// <param name="custEmail"></param>
        public void SaveRowInvoiceDataToDB(int billingID,int i,int invoiceID, string custEmail)
        {
            // Public so code outside the form can store invoice data per row by billing id and row
            // index, through this form's clsDBLayer.
            m_dbLayer.UpdateBillingRowInvoiceData(billingID,i, invoiceID, custEmail);
        }

        /// <summary>
        /// Updates a line inside the billing detail table with invoice data (used by invoice module)
        /// </summary>
        /// <param name="billingID"></param>
        /// <param name="custID"></param>
        /// <param name="invoiceID"></param>
        /// <param name="custEmail"></param>
        public void SaveRowInvoiceDataToDBUsingCustID(int billingID ,int custID, int invoiceID, string custEmail)
        {
            // Same as SaveRowInvoiceDataToDB, but it picks the row by customer id instead of row
            // index.
            m_dbLayer.UpdateBillingRowInvoiceDataUsingCustomerID(billingID,custID, invoiceID, custEmail);
        }

        /// <summary>
        /// Save billing transaction header and details rows to DB
        /// </summary>
        /// <returns>Current billingID</returns>
        private int SaveTransDataToDB()
        {
            // Saves the header first to get the billing id, then all source lines with
            // columnsInRow. Returns -1 when the detail save reports false or anything throws, and
            // RunBillingProcess stops on -1 before charging.
            try
            {
                int billingID=0;
                
                //Save transaction header to db
                billingID = m_dbLayer.SaveBillingHeaderData(m_HeaderDescription, m_HeaderExtraInfo, m_SourceFile,m_PrintTrans);
                //Save transaction details to db
                if (m_dbLayer.SaveBillingDetailsData(billingID, m_ArrDataRows, columnsInRow) == false)
                    return -1; 

                return billingID;
            }
            catch (Exception ex)
            {
                m_dbLayer.LogErr(ex, "From SaveTransDataToDB()");  
                return -1;
            }
           
        }

        private void FrmBillingProcess_Load(object sender, EventArgs e)
        {
            // m_SourceFile is read only on the file path; the stored-billing and caller-array
            // sources ignore it.
            LoadFileData(m_SourceFile);
        }


        private void cmdPrint_Click(object sender, EventArgs e)
        {
            PrintDetails();
        }

        private void PrintDetails()
        {
            // Asks whether to print failed rows only, then shows the report for m_CurBillID
            // modally and disposes it once it closes.
            bool onlyErrors;
            if (MessageBox.Show("האם להדפיס תנועות שגויות בלבד?", "הדפסה", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1
                                    , MessageBoxOptions.RtlReading | MessageBoxOptions.RightAlign) == DialogResult.Yes)
                onlyErrors = true;
            else
                onlyErrors = false;
            FrmBillingDetailsReport frmReps = new FrmBillingDetailsReport(m_CurBillID, onlyErrors);
            frmReps.ShowDialog();
            frmReps.Dispose();

        }

        /// <summary>
        /// Returns the customer billing history table
        /// </summary>
        /// <param name="custID"></param>
        /// <returns></returns>
        public DataSet GetCustomerBillingHistory(int custID)
        {
             // Pass-through to this form's clsDBLayer, so callers can query customer data without
             // a database layer of their own.
             return m_dbLayer.GetCustomerBillingHistory(custID);
        }

        /// <summary>
        /// Returns the customer billing history count for past X CF days
        /// </summary>
        /// <param name="custID"></param>
        /// <returns></returns>
        public int GetCustomerBillingCycles(int custID, DateTime fromDate)
        {
            // The count comes from clsDBLayer for the given customer and start date; this form
            // adds no logic of its own.
            return m_dbLayer.GetCustomerBillingCount(custID, fromDate);
        }

        /// <summary>
        /// Returns the customer' last billing data from billing table
        /// </summary>
        /// <param name="custID"></param>
        /// <returns></returns>
        public DataSet GetCustomerLastBillData(int custID,int billingID)
        {
            // Pass-through to clsDBLayer with the customer id and billing id unchanged.
            return m_dbLayer.GetCustomerLastBillingData(custID,billingID);
        }

        /// <summary>
        /// Returns cf days
        /// </summary>
        /// <returns></returns>
        public int GetCF()
        {
            // Pass-through to clsDBLayer; the value isn't used anywhere in this form.
            return m_dbLayer.GetCF();
        }


        //Getters


        public bool IsProcessCanceled
        {
            // True only when the user confirmed exit before a run finished; it stays false if the
            // form closed any other way.
            get { return m_ProcessCanceled; }
        }

        public int[,] GetBillingResults()
        {
            // Null until UpdateArrWithResults has run, which happens only at the end of
            // RunBillingProcess; a recovery run leaves it unchanged.
            return ArrBillingResults;
        }

        #endregion
    }
}
