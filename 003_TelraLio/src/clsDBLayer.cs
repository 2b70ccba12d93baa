/*
 * Wraps one OleDb connection to the Jet file TelraLio.mdb beside the executing assembly and builds
 * each query as concatenated SQL for card deals, settings, terminal data, check transactions,
 * parameters and billing batches. Query methods put a new command on the shared m_OleAdapter, then
 * call either Fill, which opens and closes a closed connection by itself, or OpenConnection plus
 * ExecuteNonQuery, after which most writers leave the connection open. Nearly every method catches
 * its exceptions, hands them to LogErr and returns a fallback such as false, null, "" or 0. Other
 * helpers read fixed-width terminal files under m_shvapath, reorder Hebrew text, and write
 * encrypted deal logs, hand-off files and database backups.
 */
using System;
using System.Text;

using System.Windows.Forms;

namespace TelraLio
{
    /// <summary>
    /// One instance holds a single connection and a single adapter. Query methods overwrite the
    /// adapter's SelectCommand, InsertCommand or UpdateCommand, so the adapter holds only the
    /// latest command of each kind.
    /// </summary>
    public class clsDBLayer
    {
        private string m_connectionstring;
        /// <summary>
        /// The open or closed state carries over between calls. Writers open the connection and
        /// mostly do not close it, and Fill leaves a connection that is already open as it is.
        /// </summary>
        private System.Data.OleDb.OleDbConnection m_Connection;
        /// <summary>
        /// Created together with the connection and reused by every query. It stays null in the
        /// same mode in which m_Connection is null.
        /// </summary>
        private System.Data.OleDb.OleDbDataAdapter m_OleAdapter;



        /// <summary>
        /// Folder holding the terminal's fixed-width files. The terminal readers append file names
        /// to it directly, so it must end with a backslash; the one-argument constructor adds one.
        /// </summary>
        private string m_shvapath = @"c:\shva\";  
        /// <summary>
        /// Folder of the executing assembly, set by InitConnection. If that step throws first, it
        /// stays empty, and log, backup and generated-file paths such as \ErrorLogs0\ErrorLog.txt
        /// then point at the root of the current drive.
        /// </summary>
        private string apppath = "";

        public string m_TerminalNumber = "";
        public string m_TerminalPassword = "";
        public string m_TerminalName = "";
        public string m_TerminalVersion = "";
        /// <summary>
        /// Session number from clsCommonLib.GetSID(). Only the one-argument constructor sets it, so
        /// it is 0 otherwise. It names the per-session folders ErrorLogs&lt;sid&gt; and
        /// Prints&lt;sid&gt;. Methods that take an int sid parameter use that parameter instead of
        /// this field.
        /// </summary>
        private int sid;

        /// <summary>
        /// Sets the process-wide ServicePointManager protocol to TLS 1.2 before opening. This
        /// affects later web calls in the AppDomain, such as the one in UpdateShvaSettingsTable.
        /// This constructor leaves sid at 0 and m_shvapath at its default folder.
        /// </summary>
        public clsDBLayer()
        {
            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
            InitConnection();
        }

        /// <summary>
        /// InitConnection runs before sid is assigned, so an error it logs goes to the ErrorLogs0
        /// folder. Example: passing c:\shva makes m_shvapath c:\shva\, so GetTerminalNumber opens
        /// c:\shva\start.
        /// </summary>
        public clsDBLayer(string shvapath)
        {
            InitConnection();
            m_shvapath = shvapath + @"\";
            sid = clsCommonLib.GetSID();
        }

        // destructor
        ~clsDBLayer()
        {
            // Runs on the finalizer thread when the garbage collector collects the instance, so
            // the connection can stay open well after the last query. CloseConnection swallows any
            // error raised here.
            CloseConnection();
        }

        /// <summary>
        /// Closes without disposing. The null check covers check-WS mode, where no connection
        /// exists, and any exception is swallowed so that callers, including the finalizer, never
        /// see one.
        /// </summary>
        private void CloseConnection()
        {
            try
            {
                if (m_Connection != null)
                        m_Connection.Close();
            }

            catch
            {
            }
        }

        /// <summary>
        /// Errors are swallowed, including the InvalidOperationException that Open raises on a
        /// connection that is already open. This is what lets writers call it again on a connection
        /// an earlier call left open. If opening truly fails, the following ExecuteNonQuery throws
        /// and the caller's catch logs it.
        /// </summary>
        private void OpenConnection()
        {
            try
            {
                m_Connection.Open();
            }

            catch
            {

            }
        }

        /// <summary>
        /// Sets apppath, publishes it as DataDirectory and builds the connection string. Any
        /// exception is logged instead of thrown, leaving only the fields set before the failure.
        /// </summary>
        private void InitConnection()
        {
            try
            {
                // Get the apppath and set it to DataDirectory
                apppath = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                // Makes |DataDirectory| in any connection string of this AppDomain resolve to the
                // program folder. The string built below uses apppath directly instead.
                AppDomain.CurrentDomain.SetData("DataDirectory", apppath);

                // Create provider
                m_connectionstring = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + apppath + @"\TelraLio.mdb;";

                // If checkWS is on, we have no DB 
                if (clsCommonLib.GetCheckWS() == true)
                {
                    // With no database in check-WS mode, the adapter also stays null. A later
                    // query method then throws on its first use of m_OleAdapter and returns its
                    // fallback after logging, unless it checks GetCheckWS first, as
                    // GetCheckSettings and UpdateProcCode do.
                    m_Connection = null;
                }
                else
                {
                    // The connection is created closed; OpenConnection or the adapter's Fill opens
                    // it when needed.
                    m_Connection = new System.Data.OleDb.OleDbConnection(m_connectionstring);
                    m_OleAdapter = new System.Data.OleDb.OleDbDataAdapter();
                }
            }

            catch (Exception ex)
            {
                LogErr(ex, "From InitConnection()");
            }
        }

        /// <summary>
        /// Returns the program folder, or an empty string when InitConnection failed before setting
        /// it.
        /// </summary>
        public string AppPath()
        {
            return apppath;
        }


        //I save all the deal data to the telraLio database.
        //It recieves all sub-windows as string params, and the selected indexes as int32's

        public bool SaveCreditDealData(
            string cardnum,
            string ID,
            string CVV,
            string Validitydate,
            int dealtype,
            int currencytype,
            double TransactionTotal,
            int creditType,
            int paymentsNum,
            double firstpay,
            double otherpays,
            double starsSum,
            string ClubCode,
            string ExtraInfo,
            string ConfirmationCode,
            string IntOt,
            string PhoneNum,
            string customerName,
            string customerAddress,
            string cardName,
            int J,
            string ShortCardNum,
            int sid,
            int serverID)
        {

            // The CVV argument is replaced before use, so every row inserted here gets the bare
            // number 0 in CVV whatever the caller passed. The sid parameter hides the field of the
            // same name, so the caller's value is the one stored.
            CVV = "0";
            //Fill the cardTyp variable in from the data in the strange IntOt string.
            //And also the CardName - a thing that we will not keep at first

            string cardTyp;
            string financerTyp;
            string brandTyp;

            // Reads three one-character codes out of IntOt by zero-based position: index 59
            // becomes CardIssuerCode, 24 CardFinancerCode and 23 CardBrandCode. Substring throws
            // when IntOt is null or shorter than 60 characters. The catch below then substitutes
            // zeros, a fixed Hebrew card name and an empty IntOt, so the insert still runs.
            try
            {
                cardTyp = IntOt.Substring(59, 1);
                financerTyp = IntOt.Substring(24, 1);
                brandTyp = IntOt.Substring(23, 1);
                // ReverseHebrew catches its own errors, so a bad card name alone does not lead to
                // the fallback below.
                cardName = ReverseHebrew(cardName);

                // Masks zero-based positions 4 to 22 with 19 X characters and keeps the rest, so
                // the length does not change: a 120-character IntOt gives 4 + 19 + 97 = 120. The
                // codes read at 23, 24 and 59 lie outside the mask. UpdateCardEnc applies the same
                // mask with Left(…,4) and Mid(…,24), whose 1-based 24 equals index 23.
                IntOt = IntOt.Substring(0, 4) + "XXXXXXXXXXXXXXXXXXX" + IntOt.Substring(23);
            }

            catch
            {
                // These codes go into the SQL without quotes, so the fallback must be numeric text
                // to keep the insert valid.
                cardTyp = "0";
                financerTyp = "0";
                brandTyp = "0";
                cardName = "לא מזוהה";
                IntOt = "";
            }


            try
            {
                // Text values are wrapped in single quotes after ReplaceChr39. Amounts, counts,
                // the three codes and CVV go in bare through ToString(). SaveDate is
                // DateTime.Now.ToString() in quotes, so its text follows the current culture's
                // date format.
                string strsql = " Insert Into [Transactions] "
                + " ([CardNum],"
                + "[ValidityDate],"
                + "[CardIssuerCode],"
                + "[CardFinancerCode],"
                + "[CardBrandCode], "
                + "[CardName],"
                + "[TransSum],"
                + "[CreditTypeCode],"
                + "[NumOfPayments],"
                + "[FirstPayment],"
                + "[OtherPayments], "
                + "[StarsSum],"
                + "[ApprovalID],"
                + "[IntOT],"
                + "[CVV],"
                + "[HolderID],"
                + "[DealTypeCode],"
                + "[CurrencyTypeCode], "
                + "[ClubCode],"
                + "[ExtraInfo],"
                + "[CustomerPhoneNumber],"
                + "[CustomerName],"
                + "[CustomerAddress],"
                + "[SaveDate],"
                + "[J],"
                + "[ShortCardNum],"
                + "[sid],"
                + "[serverID])"
                + " Values (" +
                     "'" + ReplaceChr39(cardnum) + "'," +
                     "'" + ReplaceChr39(Validitydate) + "'," +
                     cardTyp + "," +
                     financerTyp + "," +
                     brandTyp + ",'" + ReplaceChr39(cardName) + "'," +
                     TransactionTotal.ToString() + "," +
                     creditType.ToString() + "," +
                     paymentsNum.ToString() + "," +
                     firstpay.ToString() + "," +
                     otherpays.ToString() + "," +
                     starsSum.ToString() + "," +
                     "'" + ReplaceChr39(ConfirmationCode) + "'," +
                     "'" + ReplaceChr39(IntOt) + "'," +
                     CVV + "," +
                     "'" + ReplaceChr39(ID) + "'," +
                     dealtype.ToString() + "," +
                     currencytype.ToString() + "," +
                     "'" + ReplaceChr39(ClubCode) + "'," +
                     "'" + ReplaceChr39(ExtraInfo) + "'," +
                     "'" + ReplaceChr39(PhoneNum) + "'," +
                     "'" + ReplaceChr39(customerName) + "'," +
                     "'" + ReplaceChr39(customerAddress) + "'," +
                     "'" + DateTime.Now.ToString() + "'," +
                     J.ToString() + "," +
                     "'" + ReplaceChr39(ShortCardNum) + "'," +
                     sid.ToString() + "," +
                     serverID.ToString() + ") ";

                // Log to backup transactions file
                LogToTransFile(strsql);

                // The statement has already gone through LogToTransFile, so a copy sits in the
                // encrypted transaction log even when the insert below fails.
                m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                // Unlike Fill, ExecuteNonQuery needs an open connection. The connection is closed
                // again only on the success path, because a throw jumps straight to the catch.
                OpenConnection();

                // Execute query and get the number of affected rows
                int affectedRows = m_OleAdapter.InsertCommand.ExecuteNonQuery();
                // Close Connection
                CloseConnection();
                // return if there is one at least
                if (affectedRows > 0)
                    return true;
                else
                    return false;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SaveCreditDealData()");
                // Callers get false both for a failed insert and for an insert that reported zero
                // rows.
                return false;
            }
        }

        /// <summary>
        /// Escapes quotes for use inside a quoted Jet literal. Each ' becomes ' &amp; Chr(39) &amp;
        /// ', which closes the literal, appends the quote character and reopens the literal.
        /// Example: O'Neil placed between quotes becomes 'O' &amp; Chr(39) &amp; 'Neil', which Jet
        /// evaluates to O'Neil. Null becomes an empty string. The result works only when the caller
        /// wraps it in single quotes.
        /// </summary>
        private string ReplaceChr39(string str)
        {
            if (str == null)
                str = "";

            return str.Replace("'", @"' & Chr(39) & '");
        }

        // Keep only plain numeric text (or Null) so the value can't change the query
        private string SqlNumber(string str)
        {
            // Null, empty or blank text yields the SQL keyword Null, so the column is set to NULL.
            if (str == null || str.Trim().Length == 0)
                return "Null";

            // Any character other than a digit, '.', '-', '+' or a space turns the whole value
            // into Null. Example: "12.50" returns unchanged and "12,50" returns Null. A caller's
            // own "Null" also comes back as "Null" because its letters fail the check, which is
            // why several callers set "Null" before calling.
            foreach (char c in str)
            {
                if (!((c >= '0' && c <= '9') || c == '.' || c == '-' || c == '+' || c == ' '))
                    return "Null";
            }

            return str;
        }

        // Save details about to a text file with the correct filter so it can be restored easily
        private void LogToTransFile(string strsql)
        {
            // Rolls the log over past 256 KB, then appends one encrypted line holding the time and
            // the statement. All errors are logged and swallowed, so a failure here never stops
            // SaveCreditDealData from inserting.
            try
            {
                // One file shared by all sessions, unlike the per-sid error logs.
                string logfile = apppath + @"\TransLogs\TransLog.txt";
                // If directory doesn't exist, create it
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(logfile)))
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(logfile));

                long templength;

                if (!System.IO.File.Exists(logfile))
                    templength = 0;
                else
                {
                    // Opened in Append mode only to read its length, which needs write access. The
                    // existence check above keeps this from creating an empty file.
                    System.IO.FileStream fs1 = System.IO.File.Open(logfile, System.IO.FileMode.Append);
                    templength = fs1.Length;
                    fs1.Close();
                }

                // Change file if it's length is more then 256 K
                if (templength > 262144)
                    System.IO.File.Move(logfile, apppath + @"\TransLogs\" + DateTime.Now.ToString("ddHHmmss") + ".txt");

                // The 262144-byte limit above is 256 × 1024. The rolled file is named from day of
                // month, hour, minute and second; File.Move throws if that name already exists,
                // and then this entry is not written. Each entry is the local time, "  -  " and
                // the SQL text, encrypted as one string.
                string strToWrite = DateTime.Now.ToString() + "  -  " + strsql;

                // Encrypt the line
                strToWrite = EncryptDecrypt.EncDec.Encrypt(strToWrite, "TRANS_LOG_KEY_PLACEHOLDER");

                // Write to the file
                System.IO.StreamWriter sw = new System.IO.StreamWriter(logfile, true);
                // In append mode, StreamWriter creates TransLog.txt again after a rollover.
                // WriteLine ends each encrypted entry with a line break.
                sw.WriteLine(strToWrite);
                sw.Close();
            }
            catch (Exception ex)
            {
                LogErr(ex, "From LogTransFile()");
            }
        }

        /// <summary>
        /// Looks up one ShvaErr row by code. If found, returns the description followed by the code
        /// in parentheses with a Hebrew label. If not found, returns a Hebrew text carrying the
        /// code. On error, returns a fixed Hebrew general message. GetShvaErrFlat runs the same
        /// query but returns only the bare description.
        /// </summary>
        public string GetShvaErrDescription(long errNum)
        {
            try
            {
                string strToRet;

                // errNum is a long, so the WHERE clause can only receive digits and an optional
                // minus sign. Passing -1 returns the value that UpdateProcCode stores under that
                // code.
                string strsql = "Select Top 1 [ErrDescription] From [ShvaErr] Where [ErrCode] = " + errNum.ToString();

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                // Fill opens a closed connection and closes it afterwards, but leaves one that a
                // writer left open as it is.
                m_OleAdapter.Fill(cur, "ShvaErr");

                if (cur.Tables["ShvaErr"].Rows.Count > 0)
                    strToRet = cur.Tables["ShvaErr"].Rows[0].ItemArray[0].ToString() + " (קוד " + errNum.ToString() + ")";
                else
                    strToRet = "קוד " + errNum.ToString() + " - הודעת שגיאה לא מזוהה";

                // Release dataset
                cur = null;

                return strToRet;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetShvaErrDescription");
                return "הודעת שגיאה כללית";
            }
        }

        // Get CreditTypes to comboBox on change in cbCardType
        public System.Data.DataSet GetCreditTypes(int cardType)
        {
            try
            {
                // Returns the CreditTypes rows of one card code ordered by PayCode, in a table
                // named CreditTypes with PayCode and PayDescription as columns 0 and 1. Returns an
                // empty table when none match and null on error.
                string strsql = "Select [PayCode] , [PayDescription] From [CreditTypes] Where [CreditCode] = " + cardType.ToString() + " Order By [PayCode]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "CreditTypes");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCreditTypes()");
                return null;
            }
        }

        /// From CardIssuerCode , Get CreditName
        public string GetCreditCardName(int CardCode)
        {
            try
            {
                string strToRet;

                string strsql = "Select Top 1 [CreditName] From [CreditCodes] Where [CreditCode] = " + CardCode.ToString();

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "CreditCodes");

                // Only the first match is used. The same Hebrew fallback name is returned for no
                // match and for an error; SaveCreditDealData stores that same text when IntOt
                // cannot be parsed.
                if (cur.Tables["CreditCodes"].Rows.Count > 0)
                    strToRet = cur.Tables["CreditCodes"].Rows[0].ItemArray[0].ToString();
                else
                    strToRet = "לא מזוהה";

                // Release dataset
                cur = null;

                return strToRet;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCreditCardName()");
                return "לא מזוהה";
            }
        }

        /// For data grid in clsSearch
        public System.Data.DataSet GetSearchQueryResults(string strsql, params object[] values)
        {
            try
            {
                // The caller supplies the whole SQL text. OleDb binds parameters by position, not
                // by name, so the n-th value fills the n-th ? in strsql. A count mismatch makes
                // Fill throw, and null is returned. AddWithValue infers each parameter's type from
                // the value's runtime type.
                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);
                // The typed filter values go in as parameters, one per `?` in order
                foreach (object v in values)
                    m_OleAdapter.SelectCommand.Parameters.AddWithValue("?", v);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "SearchResult");
                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetSearchQueryResults()");
                return null;
            }
        }

        // fill textBoxes in clsSettings from telraLio database
        public System.Data.DataSet GetCreditSettings()
        {
            try
            {
                // The column order is relied on: UpdateShvaSettingsTable reads TerminalNumber as
                // ItemArray[8] and TerminalPassword as ItemArray[9], so adding or moving a column
                // before them shifts those indexes. With no WHERE and no TOP, every settings row
                // is returned, and callers use row 0.
                string strsql = "Select [AllowMSR] , " +
                    " [PrintType] , " +
                    " [AutoPrint] , " +
                    " [ShvaPath] , " +
                    " [ComPort] , " +
                    " [ComSettings] , " +
                    " [AutoTransTime] ,  " +
                    " [LastAutoRunDate] , " +
                    " [TerminalNumber] , " +
                    " [TerminalPassword] , " +
                    " [PINPAD] " +
                    " From [CreditSettings] ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "CreditSettings");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCreditSettings()");
                return null;
            }
        }

        // Save Settings from clsSettings to telraLio database
        public bool SetCreditSettings(
            bool allowMSR ,
            int printtype ,
            int autoprint ,
            string shvapath ,
            string comPort ,
            string comSettings ,
            string AutoTransTime,
            string terminalNumber,
            string terminalPassword,
            string pinpad)
        {

            try
            {
                // With no WHERE clause, every CreditSettings row receives these values.
                // bool.ToString() yields True or False, which Jet reads as Boolean literals.
                // ComPort goes through SqlNumber, so text such as COM1 is stored as Null.
                // LastAutoRunDate is left alone here; UpdateAutoRunDate sets it.
                string strsql = "Update [CreditSettings] Set  [AllowMSR] = " + allowMSR.ToString() + " , " +
                    " [PrintType] = " + printtype.ToString() + " , " +
                    " [AutoPrint] = " + autoprint.ToString() + " , " +
                    " [ShvaPath] = '" + ReplaceChr39(shvapath) + "' , " +
                    " [ComPort] = " + SqlNumber(comPort) + " , " +
                    " [ComSettings] = '" + ReplaceChr39(comSettings) + "' , " +
                    " [AutoTransTime] = '" + ReplaceChr39(AutoTransTime) + "' , " +
                    " [PINPAD] = '" + ReplaceChr39(pinpad) + "' , " +
                    " [TerminalNumber] = '" + ReplaceChr39(terminalNumber) + "' , " +
                    " [TerminalPassword] = '" + ReplaceChr39(terminalPassword) + "' ";

                // The password is stored exactly as passed. UpdateShvaSettingsTable runs the
                // stored value through EncDec.Decrypt with clsCommonLib.GetCryptKey(), so it has
                // to arrive here in that encrypted form.
                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                // The connection is opened and left open after the update. Later calls reuse it,
                // and OpenConnection's swallowed error on a repeated open keeps them working.
                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                // True means the statement ran, not that a row changed, because ExecuteNonQuery's
                // count is ignored. An empty settings table still yields true.
                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SetCreditSettings()");
                return false;
            }
        }

        public bool UpdateAutoRunDate()
        {
            try
            {
                // Jet evaluates Date(), which gives today's date without a time part. With no
                // WHERE, every settings row is stamped.
                string strsql = "Update [CreditSettings] Set  [LastAutoRunDate] = Date() ";

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateAutoRunDate()");
                return false;
            }
        }

        // Gets the next ShvaID Num to be used in a new Credit deal
        public string GetLastIDNum()
        {
            try
            {
                string temp;
                // An aggregate without GROUP BY returns one row, so the result comes from that
                // row. If the largest ID is 41, the result is "42". With an empty table Max is
                // Null, Null + 1 stays Null, and ToString() on DBNull gives an empty string rather
                // than "0".
                string strsql = "Select Max([ID]) + 1 From [Transactions]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "MaxID");

                if (cur.Tables["MaxID"].Rows.Count > 0)
                {
                    temp = cur.Tables["MaxID"].Rows[0].ItemArray[0].ToString();
                }
                else
                    temp = "0";

                // Release dataset
                cur = null;

                return temp;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetLastIDNum()");
                return null;
            }
        }

        // Gets the max ShvaID Num that is saved 
        public string GetSavedIDNum(int sid)
        {
            try
            {
                string temp;
                // Same shape as GetLastIDNum without the +1, limited to the given session through
                // the sid parameter. A session with no rows yields an empty string.
                string strsql = "Select Max([ID]) From [Transactions] Where [sid] =" + sid.ToString();

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "MaxID");

                if (cur.Tables["MaxID"].Rows.Count > 0)
                {
                    temp = cur.Tables["MaxID"].Rows[0].ItemArray[0].ToString();
                }
                else
                    temp = "0";

                // Release dataset
                cur = null;

                return temp;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetSavedIDNum()");
                return null;
            }
        }

        // Gets the max ID of the specified table
        public string GetMaxID(string tableName)
        {
            try
            {
                string temp;
                // tableName is placed inside brackets as given. With an empty table, the single
                // aggregate row holds DBNull and the result is an empty string. The "-1" branch is
                // reached only if Fill returns no row. SaveBillingHeaderData converts this result
                // to int.
                string strsql = "Select Max([ID]) From [" + tableName + "]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "MaxID");

                if (cur.Tables["MaxID"].Rows.Count > 0)
                {
                    temp = cur.Tables["MaxID"].Rows[0].ItemArray[0].ToString();
                }
                else
                    temp = "-1";

                // Release dataset
                cur = null;

                return temp;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetMaxID()");
                return null;
            }
        }

        public string GetLogoPath()
        {
            try
            {
                string temp;
                // Reads LogoImage from the first BusinessDetails row. No row gives "", while an
                // error gives null, so callers must handle both.
                string strsql = "Select  Top 1 [LogoImage] From [BusinessDetails]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "LogoImage");

                if (cur.Tables["LogoImage"].Rows.Count > 0)
                {
                    temp = cur.Tables["LogoImage"].Rows[0].ItemArray[0].ToString();
                }
                else
                    temp = "";

                // Release dataset
                cur = null;

                return temp;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetLogoPath()");
                return null;
            }
        }


        public int GetGTG()
        {
            try
            {
                // '' & [GTG] turns a Null column into an empty string, and Val('') is 0, so a
                // missing value reads as 0 instead of DBNull. Val returns a Double, and
                // Convert.ToInt32 rounds to the nearest integer with halves going to even: 2.5
                // gives 2 and 3.5 gives 4. UpdateGTG writes 1 or 9 into this column.
                string strsql = "Select  Top 1 Val('' & [GTG])  From [BusinessDetails]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetGTG");

                if (cur == null)
                    return 0;

                // A missing BusinessDetails row and any error both give 0.
                if (cur.Tables[0].Rows.Count == 0)
                    return 0;

                return Convert.ToInt32(cur.Tables[0].Rows[0].ItemArray[0]);
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetGTG()");
                return 0;
            }
        }

        public int GetCF()
        {
            try
            {
                // Same Null-to-0 Val pattern as GetGTG, here for CF. GetBusinessDetails returns
                // the raw CF instead, which may be DBNull, and SetBusinessSettings writes CF
                // through SqlNumber.
                string strsql = "Select  Top 1 Val('' & [CF])  From [BusinessDetails]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetCF");

                if (cur == null)
                    return 0;

                if (cur.Tables[0].Rows.Count == 0)
                    return 0;

                return Convert.ToInt32(cur.Tables[0].Rows[0].ItemArray[0]);
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCF()");
                return 0;
            }
        }

        public bool UpdateGTG(bool ok)
        {
            try
            {
                string strOK = "";

                // true is stored as 1 and false as 9, the two values GetGTG reads back. With no
                // WHERE, every BusinessDetails row is set.
                if (ok == true)
                    strOK = "1";
                else
                    strOK = "9";

                string strsql = "Update [BusinessDetails] Set  [GTG] = " + strOK;

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateGTG()");
                return false;
            }
        }

        public string GetUK()
        {
            try
            {
                // Returns the raw UK text of the first row. DBNull, a missing row and an error all
                // come back as an empty string.
                string strsql = "Select  Top 1 [UK]  From [BusinessDetails]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetUK");

                if (cur == null)
                    return "";

                if (cur.Tables[0].Rows.Count == 0)
                    return "";

                return cur.Tables[0].Rows[0].ItemArray[0].ToString();
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetUK()");
                return "";
            }
        }

        public bool UpdateUK(string uk)
        {
            try
            {
                // Quoted through ReplaceChr39 and written to every BusinessDetails row, since the
                // statement has no WHERE.
                string strsql = "Update [BusinessDetails] Set  [UK] = '" + ReplaceChr39(uk) + "'";

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateUK()");
                return false;
            }
        }
        public System.Data.DataSet GetBusinessDetails()
        {
            try
            {
                // Top 1 without ORDER BY returns one row of Jet's choosing. Unlike GetCF, CF is
                // returned raw here, so a caller must handle DBNull in it.
                string strsql = "Select  Top 1 [BusinessName] , " +
                " [BusinessNumber] , " +
                " [Address] , " +
                " [City] , " +
                " [PhoneNumber] , " +
                " [FaxNumber] , " +
                " [CellNumber] , " +
                " [LogoImage]  , " +
                " [PrintFooter] , " +
                " [CF] , " +
                " [HideHeader] " +
                " From [BusinessDetails]";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "BusinessDetails");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetBusinessDetails()");
                return null;
            }
        }

        // Update Bussines Settings
        public bool SetBusinessSettings(
          string Bname ,
           string Bnum ,
           string address ,
           string city ,
           string phone ,
           string fax ,
           string cell ,
           string logopath ,
           string footer ,
           string CF ,
           bool hideHeader)
        {
            // A null CF throws on .Length, and the method logs and returns false. An empty CF
            // becomes "Null", which SqlNumber passes through unchanged.
            try
            {
                // Handle empty CF parameter, definning it as null in the DB
                if (CF.Length == 0)
                    CF = "Null";

                // Every BusinessDetails row is updated. hideHeader is written as the Boolean
                // literal True or False, and CF goes in bare after SqlNumber, so text with letters
                // or commas is stored as Null.
                string strsql = "Update [BusinessDetails] "
                    + "Set  [BusinessName] = '" + ReplaceChr39(Bname) + "' , "
                    + " [BusinessNumber] = '" + ReplaceChr39(Bnum) + "' , "
                    + " [Address] = '" + ReplaceChr39(address) + "' , "
                    + " [City] = '" + ReplaceChr39(city) + "' , "
                    + " [PhoneNumber] = '" + ReplaceChr39(phone) + "' , "
                    + " [FaxNumber] = '" + ReplaceChr39(fax) + "' , "
                    + " [CellNumber] = '" + ReplaceChr39(cell) + "' , "
                    + " [LogoImage] = '" + ReplaceChr39(logopath) + "' , "
                    + " [PrintFooter] = '" + ReplaceChr39(footer) + "' , "
                    + " [CF] = " + SqlNumber(CF) + " , "
                    + " [HideHeader] = " + hideHeader.ToString();

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                // As with the other writers, true means the statement ran, even if no row changed.
                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SetBusinessSettings()");
                return false;
            }
        }


        // Get the dataset to be used in reports
        public System.Data.DataSet GetTransPrintOutDataSet(int id)
        {
            try
            {
                // Mid is 1-based, so Mid([IntOt],61,2) reads zero-based positions 60–61 and
                // Mid([IntOt],96,8) reads 95–102, all beyond the X mask at 4–22. Switch returns
                // Null when no case matches, and & treats Null as empty text, so an unknown code
                // or an empty IntOt yields blank text instead of an error. ApprovalData is the
                // deal label; only for codes 02 and 53 it is followed by two spaces, ApprovalID
                // and the letters chosen from positions 69 and 70.
                string strsql = "Select "
    + " [ID] , "
    + " [SaveDate] , "
    + " [CardNum] , "
    + " [ValidityDate] , "
    + " (Select Top 1 [CreditName] From [CreditCodes] Where [CreditCode] = [CardIssuerCode]) as [CardName] , "
    + " Mid([IntOt] , 96 , 8) as [ShvaIDNum] , "

    + " Switch(Mid([IntOt] , 61 , 2)  = '00' , 'כרטיס חסום' , "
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

    + " [TransSum] , "

    + " IIf([DealTypeCode] = 1 , 'חובה' , IIf([DealTypeCode] = 51 , 'זכות' , 'ביטול')) as [DealType] , "

    + " Switch([CurrencyTypeCode] = 1 , 'שקל' , [CurrencyTypeCode] = 2 , 'דולר' ,"
    + "[CurrencyTypeCode] = 4 , 'צמוד לדולר' ,"
    + "[CurrencyTypeCode] = 8 , 'צמוד מדד' ) as [CurrencyDesc] , "

    + " [CreditTypeCode] , "
    + " (Select [PayDescription] From [CreditTypes] Where [CreditCode] = [CardIssuerCode]"
    + "               And [PayCode] = [CreditTypeCode]) as [CreditType] , "
    + " [NumOfPayments] , "
    + " [FirstPayment] , "
    + " [OtherPayments] , "
    + " [StarsSum] , "
    + " [ApprovalID] , "
    + " [HolderID] , "
    + " [CustomerPhoneNumber] , "
    + " [CustomerName] , "
    + "  [CustomerAddress] , "
    + " [ExtraInfo] , "
    + " '.... ' & [ShortCardNum] as [ShortCardNum] , "

    + " Switch(Mid([IntOt] , 66 , 2)  = '00' , 'עסקה רגילה' , "
    + " Mid([IntOt] , 66 , 2)  = '01' , 'שירות עצמי' , "
    + " Mid([IntOt] , 66 , 2)  = '02' , 'שירות עצמי בתחנות דלק' , "
    + " Mid([IntOt] , 66 , 2)  = '50' , 'עסקה טלפונית' , "
    + " Mid([IntOt] , 66 , 2)  = '51' , 'עסקת חתימה בלבד' ) as [DealCode] , "
    + " [J] , "

+ " (Select Top 1 Switch([CardFinancerCode] = 1 , [IsracardNumber] , "
+ "       [CardFinancerCode] = 2 , [CalNumber] , "
+ "       [CardFinancerCode] = 3 , [DinersNumber] , "
+ "       [CardFinancerCode] = 4 , [AmexNumber] , "
+ "       [CardFinancerCode] = 6 , [LeumiCardNumber] ) "
+ "       From [ShvaSettings]) as [ShvaBussinessNum] "


    + " from [Transactions] "
    + " Where  [ID] = " + id.ToString();

                // The subqueries look up the card name by CardIssuerCode and the payment
                // description by both CardIssuerCode and CreditTypeCode. The business number comes
                // from the first ShvaSettings row: financer code 1, 2, 3, 4 or 6 picks the number
                // column that UpdateShvaSettingsTable fills from array slot 0, 1, 2, 3 or 4, and
                // any other code gives Null. DealType uses its third label for every code other
                // than 1 and 51.
                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetTransPrintOutDataSet");

                // An ID matching no row gives a dataset with an empty table; null is kept for
                // errors.
                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTransPrintOutDataSet(" + id.ToString() + ")");
                return null;
            }

        }

        // Return the dataset for the transaction details page (cls Details)
        public System.Data.DataSet GetTransDetails(int id)
        {
            try
            {
                // Top 1 by ID, and ItemArray indexes follow the column order listed here. CVV
                // comes back as the 0 that SaveCreditDealData stores.
                string strsql = "Select Top 1 "
                    + " [CardNum] , "
                    + " [ValidityDate] , "
                    + " [TransSum] , "
                    + " [HolderID] , "
                    + " [CustomerPhoneNumber] , "
                    + " [CVV] , "
                    + " [DealTypeCode] , "
                    + " [CurrencyTypeCode] , "
                    + " [CreditTypeCode] , "
                    + " [NumOfPayments] , "
                    + " [FirstPayment] , "
                    + " [OtherPayments] , "
                    + " [StarsSum] , "
                    + " [ClubCode] , "
                    + " [ExtraInfo] , "
                    + " [CustomerName] , "
                    + "  [CustomerAddress] , "
                    + " [J] "
                    + " From [Transactions] Where  [ID] = " + id.ToString();

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetTransDetails");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTransDetails(" + id.ToString() + ")");
                return null;
            }
        } // GetTransDetails

        /////////////////////////////
        //SHVA RELATED CODE
        /////////////////////////////

        // Empetys the print folder for current sid on startup
        public void EmptyPrintFolder()
        {
            try
            {
                // The folder name is Prints followed directly by sid, e.g. Prints3 for sid 3, or
                // Prints0 after the parameterless constructor. Delete with true also removes the
                // folder's files and subfolders.
                if (System.IO.Directory.Exists(apppath + @"\Prints" + sid.ToString()))
                    System.IO.Directory.Delete(apppath + @"\Prints" + sid.ToString() , true);
            }

            catch (Exception ex)
            {
                LogErr(ex, "From EmptyPrintFolder(" + sid.ToString() + ")");
            }
        }

        // Updates ShvaSettings table - only active fields
        public bool UpdateShvaSettingsTable()
        {
            // Gathers terminal name, number, version and five business numbers from one of two
            // sources, then inserts them if ShvaSettings is empty or updates the existing rows.
            // Returns true only when the statement reports a changed row.
            try
            {
                string terminalName;
                string terminalNumber;
                string terminalVersion;
                string[] terminalBussinessNums;

                string strsql;

                // From WebServer or Shva API ?
                if (clsCommonLib.GetShvaType() == 2)
                {
                    // Type 2 reads the terminal's files under m_shvapath. These readers log and
                    // return empty values instead of throwing. GetTerminalBussinessNums may leave
                    // null slots, which ReplaceChr39 later turns into empty strings.
                    terminalName = GetTerminalName();
                    terminalNumber = GetTerminalNumber();
                    terminalVersion = GetTerminalVersion();
                    terminalBussinessNums = GetTerminalBussinessNums();
                }
                else
                {

                    // Other types ask the web service, using the number and stored password read
                    // by column positions 8 and 9 of GetCreditSettings. A null dataset or an empty
                    // settings table throws here, and the method returns false.
                    System.Data.DataSet dsp = GetCreditSettings();
                    terminalNumber = dsp.Tables[0].Rows[0].ItemArray[8].ToString();
                    string terminalPassword = dsp.Tables[0].Rows[0].ItemArray[9].ToString();
                    // The stored password is decrypted with the key from clsCommonLib before being
                    // sent.
                    terminalPassword = EncryptDecrypt.EncDec.Decrypt(terminalPassword, clsCommonLib.GetCryptKey());
                    dsp = null;

                    // The call uses whatever security protocol ServicePointManager currently
                    // holds; the parameterless constructor sets it to TLS 1.2.
                    TelraLio.il.co.telralio.pci.clsTelraLioWS wsObj = new TelraLio.il.co.telralio.pci.clsTelraLioWS();
                    
                    int resultCode;
                    string resultMessage;
                    string businessNumbers;

                    // On a false result, the method returns false without touching ShvaSettings.
                    if (wsObj.GetTerminalSettings(terminalNumber, terminalPassword, out terminalName, out terminalVersion, out businessNumbers, out resultCode, out resultMessage) == false)
                    {
                        terminalName = "מסוף שגוי";
                        return false;
                    }
                    else
                    {
                        try
                        {
                            // The business numbers arrive as one newline-separated string.
                            // Splitting on '\n' keeps any '\r' as the last character of the
                            // preceding value. A null string throws here and yields five empty
                            // strings instead.
                            terminalBussinessNums = businessNumbers.Split('\n');
                        }
                        catch
                        {
                            terminalBussinessNums = new string[5] { "", "", "", "", "" };                            
                        }

                    }
                }

                // Fewer than five values replace the whole array with five empty strings rather
                // than padding it, so three values end up storing five blanks. Values past the
                // fifth are ignored by the statements below.
                if ((terminalBussinessNums.GetUpperBound(0) + 1) < 5)
                {
                    terminalBussinessNums = new string[5];
                    terminalBussinessNums[0] = "";
                    terminalBussinessNums[1] = "";
                    terminalBussinessNums[2] = "";
                    terminalBussinessNums[3] = "";
                    terminalBussinessNums[4] = "";
                }


                // Check if already exists
                strsql = "Select * From [ShvaSettings]";

                // Select * is used only to see whether any row exists. Fill opens and closes the
                // connection if it is closed.
                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "ShvaSettings");

                int affectedRows;

                // With no row present, array slots 0–4 go into the five business-number columns in
                // the order listed, the same columns GetTransPrintOutDataSet picks for financer
                // codes 1, 2, 3, 4 and 6.
                if (cur.Tables["ShvaSettings"].Rows.Count == 0)
                {
                    // Doesn't exist - Insert
                    strsql = "Insert Into [ShvaSettings] "
                        + " ([TerminalName] , "
                        + "[TerminalID] , "
                        + "[AshVersion] , "
                        + "[IsracardNumber] , "
                        + "[CalNumber] , "
                        + "[DinersNumber] , "
                        + "[AmexNumber] , "
                        + "[LeumiCardNumber])"
                        + " Values ( '" + ReplaceChr39(terminalName) + "'," +
                          "'" + ReplaceChr39(terminalNumber) + "'," +
                          "'" + ReplaceChr39(terminalVersion) + "'," +
                          "'" + ReplaceChr39(terminalBussinessNums[0]) + "'," +
                          "'" + ReplaceChr39(terminalBussinessNums[1]) + "'," +
                          "'" + ReplaceChr39(terminalBussinessNums[2]) + "'," +
                          "'" + ReplaceChr39(terminalBussinessNums[3]) + "'," +
                          "'" + ReplaceChr39(terminalBussinessNums[4]) + "' ) ";


                    m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                    OpenConnection();

                    // Execute query
                    affectedRows = m_OleAdapter.InsertCommand.ExecuteNonQuery();
                }
                else
                {
                    // Already exists - Update
                    strsql = "Update [ShvaSettings] "
                        + " Set  [TerminalName]  = '" + ReplaceChr39(terminalName) + "' , "
                        + " [TerminalID]  = '" + ReplaceChr39(terminalNumber) + "' , "
                        + " [AshVersion]  = '" + ReplaceChr39(terminalVersion) + "' , "
                        + " [IsracardNumber]  = '" + ReplaceChr39(terminalBussinessNums[0]) + "' , "
                        + " [CalNumber]  = '" + ReplaceChr39(terminalBussinessNums[1]) + "' , "
                        + " [DinersNumber]  = '" + ReplaceChr39(terminalBussinessNums[2]) + "' , "
                        + " [AmexNumber]  = '" + ReplaceChr39(terminalBussinessNums[3]) + "' , "
                        + " [LeumiCardNumber]  = '" + ReplaceChr39(terminalBussinessNums[4]) + "' ";

                    // The update has no WHERE, so if several rows exist, all of them get the same
                    // values.
                    m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                    OpenConnection();

                    // Execute query
                    affectedRows = m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                }

                // Unlike most writers, this method closes the connection after its statement. An
                // exception earlier in the method leaves the connection as it was.
                CloseConnection();

                // Release dataset
                cur = null;

                if (affectedRows > 0)
                    return true;
                else
                    return false;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateShvaSettingsTable()");
                return false;
            }
        }

        // Update the end-of-day ID of all transaction - call on end of day procedure
        public string UpdateEndOfDayIDForTransactions()
        {
            try
            {
                // '' & Max([EODID]) turns Null into an empty string and Val('') is 0, so the first
                // end-of-day run gets ID 1. If the largest EODID is 7, the next one is 8. Val
                // yields a Double, whose ToString gives plain digits for whole numbers.
                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand("Select Val('' & Max([EODID])) + 1 From [Transactions]", m_Connection);

                string eodID;
                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "MaxEODID");

                if (cur.Tables["MaxEODID"].Rows.Count == 0)
                {
                    eodID = "1";
                }
                else
                    eodID = cur.Tables["MaxEODID"].Rows[0].ItemArray[0].ToString();

                // Every transaction without an EODID gets the new number, so each run claims
                // exactly the rows saved since the previous run.
                string strsql = "Update [Transactions] "
                    + " Set  [EODID]  = " + eodID + " Where [EODID] is null";

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                int affectedRows = m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                // Release dataset
                cur = null;

                // When no row was claimed, the method returns "" and the number is not consumed:
                // the next run computes the same value again.
                if (affectedRows == 0)
                    return "";
                else
                    return eodID;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateEndOfDayIDForTransactions()");
                return "";
            }
        }


        /// Set Shva variables
        public string GetTerminalDataStringFromDB()
        {
            try
            {
                // Uses the first ShvaSettings row. The result is three Hebrew-labelled lines
                // separated by "\n"; a fixed Hebrew message is returned when the table is empty
                // and "" on error.
                string strsql = "Select [TerminalName] , [TerminalID] , [AshVersion] From [ShvaSettings]";
                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "ShvaSettings");

                if (cur.Tables["ShvaSettings"].Rows.Count == 0)
                {
                    cur = null;
                    return "לא הוגדרו נתוני מסוף";
                }

                string returnStr =
                    "שם מסוף: " + cur.Tables["ShvaSettings"].Rows[0].ItemArray[0].ToString() + "\n"
                    + "מספר מסוף: "
                    + cur.Tables["ShvaSettings"].Rows[0].ItemArray[1].ToString() + "\n"
                    + "גרסת אשראית: " + cur.Tables["ShvaSettings"].Rows[0].ItemArray[2].ToString() + "\n";

                // Release dataset
                cur = null;
                return returnStr;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTerminalDataStringFromDB()");
                return "";
            }
        }



        /// Set Shva variables
        public bool GetTerminalDataFromDB(out string TName, out string TNumber, out string TVersion)
        {
            try
            {

                // The out parameters are assigned on every path, as C# requires. False means no
                // row or an error, and in both cases all three are empty strings.
                string strsql = "Select [TerminalName] , [TerminalID] , [AshVersion] From [ShvaSettings]";
                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "ShvaSettings");

                if (cur.Tables["ShvaSettings"].Rows.Count == 0)
                {
                    cur = null;
                    TName = "";
                    TNumber = "";
                    TVersion = "";
                    return false;
                }

                TName = cur.Tables["ShvaSettings"].Rows[0].ItemArray[0].ToString();
                TNumber = cur.Tables["ShvaSettings"].Rows[0].ItemArray[1].ToString();
                TVersion = cur.Tables["ShvaSettings"].Rows[0].ItemArray[2].ToString();


                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTerminalDataFromDB()");
                TName = "";
                TNumber = "";
                TVersion = "";

                return false;
            }
        }

        public string GetTerminalNumber()
        {
            // Reads the first line of the file start in code page 1255 and returns its first seven
            // characters. A missing file returns "" without logging. An empty file makes ReadLine
            // return null, and a line under seven characters makes Substring throw; both are
            // logged and return "".
            string strfilename = m_shvapath + "start";
            string tempStr;

            try
            {
                if (!System.IO.File.Exists(strfilename))
                    return "";

                //Open file for reading
                System.IO.StreamReader sr = new System.IO.StreamReader(strfilename, System.Text.Encoding.GetEncoding(1255));

                tempStr = sr.ReadLine();
                sr.Close();   // closed before a short line can throw

                tempStr = tempStr.Substring(0, 7);
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTerminalNumber()");
                tempStr = "";
            }

            return tempStr;
        }

        public string GetTerminalName()
        {
            // Reads PARMNEW in code page 862, the DOS Hebrew code page, while the other readers
            // use 1255. Zero-based characters 45–59 form the name, which ReverseHebrew then
            // reorders. A first line shorter than 60 characters is logged and gives "".
            string strfilename = m_shvapath + "PARMNEW";
            string tempStr;
            string retTerminalName;
            try
            {
                if (!System.IO.File.Exists(strfilename))
                    return "";

                //Open file for reading
                System.IO.StreamReader sr = new System.IO.StreamReader(strfilename, System.Text.Encoding.GetEncoding(862));

                tempStr = sr.ReadLine();
                sr.Close();   // closed before a short line can throw

                retTerminalName = ReverseHebrew(tempStr.Substring(45, 15));
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTerminalName()");
                retTerminalName = "";
            }

            return retTerminalName;
        }

        public string[] GetTerminalBussinessNums()
        {
            string strfilename = m_shvapath + "PARMNEW";
            string tempStr;
            // Slots start as null and stay null for any value that is not read, so a missing file
            // returns five nulls without logging.
            string[] retvals = new string[5];

            try
            {
                if (!System.IO.File.Exists(strfilename))
                    return retvals;

                //Open file for reading
                System.IO.StreamReader sr = new System.IO.StreamReader(strfilename, System.Text.Encoding.GetEncoding(1255));

                tempStr = sr.ReadLine();
                sr.Close();   // closed before a short line can throw

                // Five seven-character fields start every 35 characters from position 100, so the
                // line needs at least 247 characters. A shorter line fills slots up to the first
                // Substring that runs past its end. With 180 characters, slots 0–2 are filled (170
                // + 7 = 177 fits) and slots 3–4 stay null.
                retvals[0] = tempStr.Substring(100, 7);
                retvals[1] = tempStr.Substring(135, 7);
                retvals[2] = tempStr.Substring(170, 7);
                retvals[3] = tempStr.Substring(205, 7);
                retvals[4] = tempStr.Substring(240, 7);
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTerminalBussinessNums()");
            }

            return retvals;

        }

        public string GetTerminalVersion()
        {
            // Opens VERSION.EXE as text in code page 1255 and takes the first three characters of
            // its first line: a line starting with 123 gives "ABS - 123 - 4S". A missing file
            // returns "" without logging; a shorter line is logged and returns "".
            string strfilename = m_shvapath + "VERSION.EXE";
            string tempStr;

            try
            {
                if (!System.IO.File.Exists(strfilename))
                    return "";

                //Open file for reading
                System.IO.StreamReader sr = new System.IO.StreamReader(strfilename, System.Text.Encoding.GetEncoding(1255));

                tempStr = sr.ReadLine();
                sr.Close();   // closed before a short line can throw

                tempStr = "ABS - " + tempStr.Substring(0, 3) + " - 4S";
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetTerminalVersion()");
                tempStr = "";
            }

            return tempStr;
        }


        // convert from heb->dos -> Heb2Dos(someething, true)
        public string Heb2Dos(string input, bool reverseString)
        {
            // ConvType 2 maps Unicode Hebrew letters 1488–1514 down to the DOS codes 128–154.
            return ConvertHebDos(input, 2, reverseString);
        }

        // convert from dos->heb -> Dos2Heb(someething, true)
        public string Dos2Heb(string input, bool reverseString)
        {
            // ConvType 1 maps DOS codes 128–154 up to Unicode Hebrew letters 1488–1514.
            return ConvertHebDos(input, 1, reverseString);
        }

        // Reverse Hebrew String
        public string ReverseHebrew(string strCnvString)
        {
            // Returns the input unchanged when clsCommonLib.GetShvaType() is 1. Otherwise each run
            // of Hebrew letters, with the spaces and punctuation that follow it, is reversed in
            // place, while digits, ASCII letters and parentheses end a run and keep their order.
            // Example with Hebrew letters H1 H2 H3: "AB H1H2H3 12" becomes "AB " + " H3H2H1" +
            // "12". A null input throws inside, is logged and comes back as null.
            try
            {
                // Shva XAPI Does not need this.
                if (clsCommonLib.GetShvaType() == 1)
                    return strCnvString;

                StringBuilder hebWord, cleanWord;
                hebWord = new StringBuilder();
                cleanWord = new StringBuilder();

                bool hebLetters = false;

                for (int i = 0; i < strCnvString.Length; i++)
                {
                    // 1488–1514 are the Unicode code points of the Hebrew letters alef to tav.
                    // Vowel points and other marks from the Hebrew block fall outside this range
                    // and are handled like punctuation.
                    if (strCnvString[i] > 1487 && strCnvString[i] < 1515)
                    {
                        hebWord.Append(strCnvString[i]);
                        hebLetters = true;
                    }
                    else
                        if ((strCnvString[i] >= '0' && strCnvString[i] <= '9')
                            || (strCnvString[i] >= 'a' && strCnvString[i] <= 'z')
                            || (strCnvString[i] >= 'A' && strCnvString[i] <= 'Z')
                            || (strCnvString[i] == '(' || strCnvString[i] == ')'))
                    {
                        // A digit, ASCII letter or parenthesis closes the open Hebrew run: the run
                        // is reversed and appended before the character itself.
                        if (hebLetters == true)
                        {
                            cleanWord.Append(Reverse(hebWord.ToString()));
                            hebWord = new StringBuilder();
                            hebLetters = false;
                        }

                        cleanWord.Append(strCnvString[i]);

                    }
                    else
                        if (hebLetters == true)
                            hebWord.Append(strCnvString[i]);
                        else
                            cleanWord.Append(strCnvString[i]);
                }

                // A run still open at the end of the string is flushed in the same way.
                if (hebLetters == true)
                    cleanWord.Append(Reverse(hebWord.ToString()));

                return String.Copy(cleanWord.ToString());
            }

            catch (Exception ex)
            {
                LogErr(ex, "From ReverseHebrew()");
                return strCnvString;
            }

        }

        // Reverse an input string
        public string Reverse(string strSource)
        {
            try
            {
                // Reverses the characters as UTF-16 units. A null input throws, is logged and
                // comes back as null.
                char[] charArray = strSource.ToCharArray();
                Array.Reverse(charArray, 0, charArray.Length);
                return String.Copy(new string(charArray));
            }

            catch (Exception ex)
            {
                LogErr(ex, "From Reverse()");
                return strSource;
            }
        }


        ///General log of errors- call with a specified string to description
        public void LogErr(Exception ex, string str)
        {
            try
            {
                string errormessage;
                // Each session writes to its own folder, named ErrorLogs followed directly by sid,
                // e.g. ErrorLogs3\ErrorLog.txt. The same 256 KB rollover as LogToTransFile renames
                // the file to a day-hour-minute-second name.
                string logfile = apppath + @"\ErrorLogs" + sid.ToString() + @"\ErrorLog.txt";
                // If directory doesn't exist, create it
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(logfile)))
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(logfile));

                long templength;

                if (!System.IO.File.Exists(logfile))
                    templength = 0;
                else
                {
                    System.IO.FileStream fs1 = System.IO.File.Open(logfile, System.IO.FileMode.Append);
                    templength = fs1.Length;
                    fs1.Close();
                }

                // Change file if it's length is more then 256 K
                if (templength > 262144)
                    System.IO.File.Move(logfile, apppath + @"\ErrorLogs" + sid.ToString() + @"\" + DateTime.Now.ToString("ddHHmmss") + ".txt");

                // The entry spans several lines joined by "\n": the time and the caller's text,
                // the exception message, then Source and StackTrace. It is written unencrypted.
                errormessage = DateTime.Now.ToString() + "  -  "
                    + str + "\n"
                    + "Error Message: " + ex.Message + "\n"
                    + "\nSource: " + ex.Source
                    + "\nStackTrace: " + ex.StackTrace;

                System.IO.StreamWriter sw = new System.IO.StreamWriter(logfile, true);
                sw.WriteLine(errormessage);

                sw.Close();
            }

            catch (Exception exx)
            {
                // If logging itself fails, a modal MessageBox with a fixed Hebrew text and the
                // error appears on the calling thread and blocks it until dismissed. Since LogErr
                // is called from almost every catch block here, this can happen during any of
                // those calls.
                System.Windows.Forms.MessageBox.Show("תקלה ברישום קובץ שגיאות!\n"
                + "אנא פנו למוקד השירות לבדיקה" + "\n" + exx.Message,
                "רישום שגיאות", System.Windows.Forms.MessageBoxButtons.OK,
                System.Windows.Forms.MessageBoxIcon.Error);
            }
        }

        ///General log of debug
        public void Log2File(string str)
        {
            try
            {
                string errormessage;
                // Debug lines go to the ErrorLogs folder without a sid suffix, with no rollover.
                // Any failure is swallowed silently.
                string logfile = apppath + @"\ErrorLogs\GenFileLog.txt";
                // If directory doesn't exist, create it
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(logfile)))
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(logfile));

                errormessage = DateTime.Now.ToString() + "  -  " + str;

                System.IO.StreamWriter sw = new System.IO.StreamWriter(logfile, true);
                sw.WriteLine(errormessage);

                sw.Close();
            }

            catch (Exception)
            {
            }
        }

        // Backup credit transactions and bussiness DB, 
        // zip it, DON'T delete the original

        public bool BackupDBFile(bool usecompression)
        {
            // The backup name uses day, month, two-digit year, hour, minute and second, e.g.
            // 050324-143015.mdb. A second backup within the same second fails because File.Copy
            // does not overwrite, and the method returns false.
            string outfilename = apppath + @"\Backups\" + DateTime.Now.ToString("ddMMyy-HHmmss") + ".mdb";
            try
            {
                if (!System.IO.Directory.Exists(apppath + @"\Backups"))
                    System.IO.Directory.CreateDirectory(apppath + @"\Backups");
            }

            catch (Exception ex)
            {
                LogErr(ex, "From BackupDBFile - Create Directory");
                return false;
            }


            // First copy the file to the dest. folder with a new name
            try
            {
                System.IO.File.Copy(apppath + @"\TelraLio.mdb", outfilename);
            }
            catch (Exception ex)
            {
                LogErr(ex, "From BackupDBFile - Copy File: " + outfilename);
                return false;
            }

            // With compression, ClsCompression.GZipCompressDecompress handles the copy, and the
            // uncompressed .mdb copy is deleted only after it reports success. If it returns
            // false, the .mdb copy stays and the method returns false. Without compression, the
            // plain .mdb copy is the backup.
            if (usecompression == true)
            {
                // Now compress it
                try
                {
                    ClsCompression Cs = new ClsCompression();
                    if (Cs.GZipCompressDecompress(outfilename) == false)
                        return false;
                }
                catch (Exception ex)
                {
                    LogErr(ex, "From BackupDBFile - Compress File: " + outfilename);
                    return false;
                }

                // Now delete the uncompressed copy
                try
                {
                    if (System.IO.File.Exists(outfilename))
                        System.IO.File.Delete(outfilename);
                }

                catch (Exception ex)
                {
                    // A failed delete returns false even though compression already succeeded.
                    LogErr(ex, "From BackupDBFile - Delete File: " + outfilename);
                    return false;
                }
            }

            return true;
        }


        // Converts the string format content from Heb-Dos & Dos-Heb
        private string ConvertHebDos(string CnvString, int ConvType, bool reverse)
        {
            // Walks the input from its last character to its first. ConvType 1 adds 1360 to codes
            // 128–154 (128 becomes 1488), ConvType 2 subtracts 1360 from codes 1488–1514, and
            // parentheses are always swapped. Without reverse, each character is put in front of
            // what was built, which keeps the input order. With reverse, characters are appended,
            // reversing the string, except that runs of ASCII letters and digits are inserted
            // where their run began so they keep their order.
            string STR_OUT = "";
            int CHR_FOUND;
            int HEBWORD_STRT = 0;

            try
            {
                for (int i = CnvString.Length - 1; i >= 0; i--)
                {
                    CHR_FOUND = CnvString[i];
                    if (ConvType == 1 && CHR_FOUND > 127 && CHR_FOUND < 155)
                    {
                        CHR_FOUND = CHR_FOUND + 1360;
                        HEBWORD_STRT = 0;
                    }
                    else
                        if (ConvType == 2 && CHR_FOUND > 1487 && CHR_FOUND < 1515)
                        {
                            CHR_FOUND = CHR_FOUND - 1360;
                            HEBWORD_STRT = 0;
                        }
                        else
                            if ((CHR_FOUND > 64 && CHR_FOUND < 123 && (CHR_FOUND < 91 || CHR_FOUND > 96)) || (CHR_FOUND > 47 && CHR_FOUND < 58))
                            {
                                if (HEBWORD_STRT == 0)
                                    HEBWORD_STRT = STR_OUT.Length + 1;
                            }
                            else
                                if (CHR_FOUND == 40)
                                    CHR_FOUND = 41;
                                else
                                    if (CHR_FOUND == 41)
                                        CHR_FOUND = 40;

                    if (reverse == false)
                    {
                        STR_OUT = ((char)CHR_FOUND).ToString() + STR_OUT;
                    }
                    else
                    {
                        // Worked trace with reverse true, ConvType 1 and input H 12, where H has
                        // code 128. '2' starts a run at position 1 and is inserted at 0, giving
                        // "2". '1' is inserted at 0, giving "12". The space is appended, giving
                        // "12 ". H becomes 1488, resets the run and is appended, so the output is
                        // "12 " followed by U+05D0.
                        if (HEBWORD_STRT != 0)
                        {
                            if (CHR_FOUND == 32 || CHR_FOUND == 40 || CHR_FOUND == 41 || CHR_FOUND == 58)
                                STR_OUT = STR_OUT + ((char)CHR_FOUND).ToString();
                            else
                                STR_OUT = STR_OUT.Insert(HEBWORD_STRT - 1, ((char)CHR_FOUND).ToString());
                        }
                        else
                            STR_OUT = STR_OUT + ((char)CHR_FOUND).ToString();
                    }
                }
                return STR_OUT;
            }

            catch (Exception ex)
            {
                // On any error, the input is returned unconverted.
                LogErr(ex, "From ConvertHebDos(" + CnvString + ")");
                return CnvString;
            }
        }

        //////////////////////////////////////////////////////////////////////////////////////////
        /// Cheques Code
        //////////////////////////////////////////////////////////////////////////////////////////


        // Just run the query from GetCheckSettings table
        public System.Data.DataSet GetCheckSettings(int src)
        {
            try
            {
                string strsql;
                System.Data.DataSet cur = new System.Data.DataSet();

                // From Cheque Web Site?
                if (clsCommonLib.GetCheckWS() == true)
                {
                    // In check-WS mode no database is used. A one-row table is built from
                    // clsCommonLib values with the same four column names as the query below, so
                    // callers read both modes the same way. src is ignored in this mode.
                    cur.Tables.Add("GetCheckSettings");
                    cur.Tables[0].Columns.Add("MerchantNo");
                    cur.Tables[0].Columns.Add("TerminalNo");
                    cur.Tables[0].Columns.Add("DNS");
                    cur.Tables[0].Columns.Add("PrintType");

                    System.Data.DataRow newRow = cur.Tables[0].NewRow();
                    newRow["MerchantNo"] = clsCommonLib.GetCheckMerchantNumber();
                    newRow["TerminalNo"] = clsCommonLib.GetCheckTerminalNumber();
                    newRow["DNS"] = clsCommonLib.GetCheckDNS();
                    newRow["PrintType"] = clsCommonLib.GetCheckPrintType();

                    cur.Tables[0].Rows.Add( newRow);
                }
                else
                {
                    // Type is compared as text, so src is quoted. Top 1 returns the first matching
                    // row, and no match gives an empty table rather than null.
                    strsql = "Select Top 1 [MerchantNo] , "
                    + " [TerminalNo] , "
                    + " [DNS] , "
                    + " [PrintType] "
                    + " From [CheckSettings] Where [Type] = '" + src.ToString() + "'";

                    m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                    m_OleAdapter.Fill(cur, "GetCheckSettings");
                }

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCheckSettings() ");
                return null;
            }
        }

        // Just update the table
        public bool SetCheckSettings(string MerchantNo, string TerminalNo, string Dns, int printType)
        {

            try
            {
                // MerchantNo and TerminalNo go through SqlNumber, so non-numeric text is stored as
                // Null. The row is chosen by clsCommonLib.GetCheckSource(), not by a parameter.
                // When no row of that Type exists, nothing changes and true is still returned;
                // InsertCheckSettings creates that row.
                string strsql = "Update [CheckSettings] Set  [MerchantNo] = " + SqlNumber(MerchantNo) + " , "
                    + " [TerminalNo] = " + SqlNumber(TerminalNo) + " , "
                    + " [DNS] = '" + ReplaceChr39(Dns) + "' , "
                    + " [PrintType] = " + printType.ToString()
                    + " Where [Type] = '" + clsCommonLib.GetCheckSource().ToString() + "'";

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SetCheckSettings()");
                return false;
            }
        }
        // Just insert into the table
        public bool InsertCheckSettings()
        {

            try
            {
                // Inserts a row holding only Type, using the same GetCheckSource() value that
                // SetCheckSettings filters on; the other columns are left to the table. The
                // command sits in UpdateCommand, but ExecuteNonQuery runs the insert text all the
                // same.
                string strsql = "Insert Into [CheckSettings] ([Type]) Values ('" + clsCommonLib.GetCheckSource().ToString() + "')";

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From InsertCheckSettings()");
                return false;
            }
        }


        // Save a clean transaction in the database
        public bool SaveCheckTransaction(string bankNo,
string branchNo,
string accountNo,
string checkType,
string secureDigit,
string checkNo,
string checkSum,
DateTime checkDt,
string ID1,
string ID2,
string phone1,
string phone2,
string zipCode,
string refNumber,
string creditType,
int sid
)
        {

            // An empty checkType or secureDigit becomes "Null", which SqlNumber then keeps, so
            // those columns get NULL. A null checkType or secureDigit throws on .Length, and the
            // method returns false.
            try
            {
                // Because we save it in a string form, we send NULLs properly:
                if (checkType.Length == 0)
                    checkType = "Null";

                if (secureDigit.Length == 0)
                    secureDigit = "Null";

                // Twenty-three columns and values in matching order. ReqID and TransactionCode
                // start as empty text, TransDate is Jet's Now, ID3 is empty and DOB1–DOB3 are
                // NULL. checkSum goes to Total, checkDt is written as quoted text from the
                // dd/MM/yyyy pattern, and the sid parameter goes in bare. Bank, branch, check
                // type, secure digit and total pass through SqlNumber, so non-numeric text stores
                // NULL.
                string strsql = "Insert Into [CheckTransaction] "
                    + " ([ReqID],[TransDate],[TransactionCode],[BankID],[BranchID],[AccountNum],"
                    + "[CheckType],[SecureDigit],[CheckNum],[Total],[PaymentDate],[CreditType],[ID1],[ID2],[ID3],"
                    + "[DOB1],[DOB2],[DOB3],[Phone1],[Phone2],[ZipCode],[RefNo],[sid]) "
                    + " Values "
                    + " ('',Now,''," + SqlNumber(bankNo) + "," + SqlNumber(branchNo) + ",'" + ReplaceChr39(accountNo) + "'," + SqlNumber(checkType) + "," + SqlNumber(secureDigit) + ",'"
                    + ReplaceChr39(checkNo) + "'," + SqlNumber(checkSum) + ",'" + checkDt.ToString("dd/MM/yyyy") + "','" + ReplaceChr39(creditType) + "','" + ReplaceChr39(ID1) + "','" + ReplaceChr39(ID2) + "',"
                    + "'',Null,Null,Null,'" + ReplaceChr39(phone1) + "','" + ReplaceChr39(phone2) + "','" + ReplaceChr39(zipCode) + "','" + ReplaceChr39(refNumber) + "'," + sid.ToString() + ")";

                m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.InsertCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SaveCheckTransaction()");
                return false;
            }
        }

        // Update cancelation date in the database
        public bool SaveCanceledCheckTrans(string sourceID)
        {
            try
            {
                // sourceID goes through SqlNumber, so non-numeric text produces Where [ID] = Null,
                // which matches no row in SQL, and the method still returns true. Now stores both
                // date and time.
                string strsql = "Update [CheckTransaction] "
                    + " Set [CancelationDate] = now"
                    + " Where [ID] = " + SqlNumber(sourceID);


                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SaveCanceledCheckTrans()");
                return false;
            }
        }


        // Gets the last max ID from the checks database
        public string GetSavedCheckID(int sid)
        {
            try
            {
                string temp;
                // Like GetSavedIDNum, but for the checks table: Max over the given session, an
                // empty string when the session has no rows, and null on error.
                string strsql = "Select Max([ID]) From [CheckTransaction] Where [sid] = " + sid.ToString();

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "MaxID");

                if (cur.Tables["MaxID"].Rows.Count > 0)
                {
                    temp = cur.Tables["MaxID"].Rows[0].ItemArray[0].ToString();
                }
                else
                    temp = "0";

                // Release dataset
                cur = null;

                return temp;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetSavedCheckID()");
                return null;
            }
        }



        // Save payments data to the database
        public bool SaveCheckPayments(int transID, string[,] ArrPayments)
        {
            try
            {
                // A null array saves nothing and counts as success.
                if (ArrPayments == null)
                    return true;

                // Each row i of the two-dimensional array holds check number, amount and payment
                // date in columns 0–2 and is stored with PayNo i + 2, so row 0 is payment 2 and
                // row 1 is payment 3. Rows are inserted one by one without a transaction, so a
                // failure partway leaves the earlier rows in the table and returns false.
                for (int i = 0; i <= ArrPayments.GetUpperBound(0); i++)
                {
                    string strsql = "Insert Into [CheckTransaction_Pays] "
                        + " ([TransID],[PayNo],[CheckNum],[Total],[PaymentDate]) "
                        + " Values "
                        + " (" + transID.ToString() + "," + Convert.ToString(i + 2) + ",'" + ReplaceChr39(ArrPayments[i, 0].ToString()) + "'," + SqlNumber(ArrPayments[i, 1].ToString()) + ",'" + ReplaceChr39(ArrPayments[i, 2].ToString()) + "')";

                    m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                    OpenConnection();

                    // Execute query
                    m_OleAdapter.InsertCommand.ExecuteNonQuery();
                }

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SaveCheckPayments()");
                return false;
            }
        }

        // Query the CheckParams table for a specific parameter
        public string GetCheckParamValue(string paramName)
        {
            try
            {
                string tempStr;
                // Fill without a table name creates a table called Table, hence the index access
                // below. A missing parameter returns an empty string.
                string strsql = "Select Top 1 [ParmValue] From [CheckParams] "
                    + " Where [ParmName] = '" + ReplaceChr39(paramName) + "' ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur);

                if (cur == null)
                    tempStr = "";
                else
                    if (cur.Tables[0].Rows.Count == 0)
                        tempStr = "";
                    else
                        tempStr = cur.Tables[0].Rows[0].ItemArray[0].ToString();

                // Release dataset
                cur = null;

                return tempStr;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCheckParamValue()");
                return "";
            }
        }

        public System.Data.DataSet GetCheckParams()
        {
            try
            {
                // Returns every CheckParams row in a table named Table, or null on error.
                string strsql = "Select [ParmName],[ParmValue],[AlertType] From [CheckParams] ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur);

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCheckParams()");
                return null;
            }
        }

        // Update a single param, If doesn't exists, Insert
        internal void UpdateCheckParam(string parmName, string parmValue, string alertType)
        {
            try
            {
                // An empty alertType becomes 0. A null one throws here, and because the method
                // returns nothing, the error is only logged.
                if (alertType.Length == 0)
                    alertType = "0";

                string strsql = "Update [CheckParams] "
                    + " Set [ParmValue] = '" + ReplaceChr39(parmValue) + "' , "
                    + " [AlertType] = " + SqlNumber(alertType)
                    + " Where [ParmName] = '" + ReplaceChr39(parmName) + "' ";

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Updates first and inserts only when no row matched, so an existing name is
                // changed in place. If several rows share the name, all of them are updated.
                if (m_OleAdapter.UpdateCommand.ExecuteNonQuery() > 0)
                    return; // Done

                // doesn't exist - need to insert
                strsql = "Insert Into [CheckParams] "
                    + " ([ParmName],[ParmValue],[AlertType]) "
                    + " Values "
                    + " ('" + ReplaceChr39(parmName) + "','" + ReplaceChr39(parmValue) + "'," + SqlNumber(alertType) + ") ";

                m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                // A second open on the already open connection fails quietly inside
                // OpenConnection, so the insert runs on the same connection.
                OpenConnection();

                // Execute query
                m_OleAdapter.InsertCommand.ExecuteNonQuery();
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateCheckParam()");
            }
        }

        // Generate A file with transaction message data for an external service
        internal bool GenerateTransactionFile(
            string cardNum,
            string cardName,
            string validityDate,
            string transSum,
            string transID,
            string actionType,
            string currencyType,
            string creditType,
            string payments,
            string firstPay,
            string otherPays,
            string starsSum,
            string clubNum,
            string approvalCode,
        string CardIssuerCode,
        string CardFinancerCode,
        string CardBrandCode)
        {
            try
            {
                // Uses one fixed file. An existing GenTrans.txt is first renamed to a
                // day-hour-minute-second name, so the file holds only this call's data. If that
                // rename fails because the target exists, nothing is written and the method
                // returns false.
                string generatedFile = apppath + @"\GenTransFiles\GenTrans.txt";

                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(generatedFile)))
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(generatedFile));

                if (System.IO.File.Exists(generatedFile))
                    System.IO.File.Move(generatedFile, apppath + @"\GenTransFiles\" + DateTime.Now.ToString("ddHHmmss") + ".txt");
                
                // Seventeen values, one per line, joined by CRLF in parameter order. Only the card
                // name is changed, through ReverseHebrew. A null value becomes an empty line,
                // since string concatenation treats null as empty.
                string strToWrite = cardNum + "\r\n" +
                ReverseHebrew(cardName) + "\r\n" +
                validityDate + "\r\n" +
                transSum + "\r\n" +
                transID + "\r\n" +
                actionType + "\r\n" +
                currencyType + "\r\n" +
                creditType + "\r\n" +
                payments + "\r\n" +
                firstPay + "\r\n" +
                otherPays + "\r\n" +
                starsSum + "\r\n" +
                clubNum + "\r\n" +
                approvalCode + "\r\n" +
                CardIssuerCode + "\r\n" +
                CardFinancerCode + "\r\n" +
                CardBrandCode;


                // Write to the file
                System.IO.StreamWriter sw = new System.IO.StreamWriter(generatedFile, true);
                sw.WriteLine(strToWrite);
                sw.Close();

                return true;
            }
            catch (Exception ex)
            {
                LogErr(ex, "From GenerateTransactionFile()");
                return false;
            }

        }

        // Generate A file with cancel-last-deal data for an external service
        internal bool GenerateTransactionCancelFile()
        {
            try
            {
                string generatedFile = apppath + @"\GenTransFiles\GenTrans.txt";

                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(generatedFile)))
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(generatedFile));

                if (System.IO.File.Exists(generatedFile))
                    System.IO.File.Move(generatedFile, apppath + @"\GenTransFiles\" + DateTime.Now.ToString("ddHHmmss") + ".txt");

                // Writes the single word Cancel to the same file, after the same rename of any
                // earlier file.
                string strToWrite = "Cancel";


                // Write to the file
                System.IO.StreamWriter sw = new System.IO.StreamWriter(generatedFile, true);
                sw.WriteLine(strToWrite);
                sw.Close();

                return true;
            }
            catch (Exception ex)
            {
                LogErr(ex, "From GenerateTransactionCancelFile()");
                return false;
            }

        }

        // Save new billing header details
        internal int SaveBillingHeaderData(string HeaderDescription, string HeaderExtraInfo,
            string SourceFile, bool isPrintTrans)
        {
            try
            {
                // Replace ' char
                HeaderDescription = ReplaceChr39(HeaderDescription);
                HeaderExtraInfo = ReplaceChr39(HeaderExtraInfo);
                SourceFile = ReplaceChr39(SourceFile);

                // The header is created with IsInProcess true, and UpdateBillingHeader later sets
                // it false. Until then GetBillingInProgress finds it and GetBillingHistory leaves
                // it out. BllingDate and Decription are the table's own column names.
                string strsql = "Insert Into [Billing_Header] "
                    + " ([BllingDate],[Decription],[ExtraInfo],[SourceFile],[IsInProcess],[PrintTrans]) "
                    + " Values "
                    + " (now,'" + HeaderDescription + "','" + HeaderExtraInfo + "','" + SourceFile + "',true," + isPrintTrans.ToString() + ")";

                m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                // The returned ID is the largest ID in Billing_Header after this insert, converted
                // to int. -1 signals any failure, including a failed conversion.
                OpenConnection();

                // Execute query
                m_OleAdapter.InsertCommand.ExecuteNonQuery();

                // Lets find out what the max ID is - and return it
                return (Convert.ToInt32(GetMaxID("Billing_Header")));
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SaveBillingHeaderData()");
                return -1;
            }
        }

        // Save billing details data - from ArrPayments
        internal bool SaveBillingDetailsData(int billID, string[] ArrDataRows, int columnsInRow)
        {
            try
            {
                // With no rows, nothing is written and true is returned.
                if (ArrDataRows == null)
                    return true;

                string[] ArrRow = null;
                string[] ArrFullRow = null;

                // Each string is one tab-separated line, padded to columnsInRow fields. Field
                // positions map to columns as follows: 0 CardNum, 1 ValidityDate, 2 TransSum, 3
                // CVV, 4 CurrencyTypeCode, 5 HolderID, 6 ClubCode, 7 CustomerName, 8
                // CustomerAddress, 9 CustomerPhoneNumber, 10 CustomerID, 11 ExtraInfo. A
                // columnsInRow below 12 makes index 11 throw, and the method returns false. RowNo
                // is the zero-based line index that UpdateBillingDetailsRow matches on.
                for (int i = 0; i <= ArrDataRows.GetUpperBound(0); i++)
                {
                    ArrRow = ArrDataRows[i].Split('\t');

                    // populate to from Full Array
                    PopulateFullRow(ref ArrFullRow, ArrRow, columnsInRow);

                    // Replace ' char
                    ArrFullRow[7] = ReplaceChr39(ArrFullRow[7]);
                    // Fields 7, 8 and 11 are escaped here and put into the SQL without a second
                    // ReplaceChr39, while the others are escaped inline. Each value must be
                    // escaped exactly once, because a second pass would also rewrite the quotes of
                    // the Chr(39) text already inserted.
                    ArrFullRow[8] = ReplaceChr39(ArrFullRow[8]);
                    ArrFullRow[11] = ReplaceChr39(ArrFullRow[11]);

                    // Be carefull with empty numerics
                    if (ArrFullRow[2].Length == 0)
                        ArrFullRow[2] = "Null";

                    // Empty numeric fields become "Null", which SqlNumber keeps, so TransSum,
                    // CurrencyTypeCode and CustomerID get NULL instead of an empty literal.
                    if (ArrFullRow[4].Length == 0)
                        ArrFullRow[4] = "Null";

                    if (ArrFullRow[10].Length == 0)
                        ArrFullRow[10] = "Null";

                    string strsql = "Insert Into [Billing_Details] "
                        + " ([BillingID],[RowNo],[CardNum],[ValidityDate],[TransSum],[CVV],"
                        + "[HolderID],[ClubCode],[ExtraInfo],[CustomerID],[CustomerName],"
                        + "[CustomerAddress],[CustomerPhoneNumber],[CurrencyTypeCode]) "
                        + " Values "
                        + " (" + billID.ToString() + "," + i.ToString() + ",'"
                        + ReplaceChr39(ArrFullRow[0]) + "','" + ReplaceChr39(ArrFullRow[1]) + "'," + SqlNumber(ArrFullRow[2]) + ",'"
                        + ReplaceChr39(ArrFullRow[3]) + "','" + ReplaceChr39(ArrFullRow[5]) + "','" + ReplaceChr39(ArrFullRow[6])
                        + "','" + ArrFullRow[11] + "'," + SqlNumber(ArrFullRow[10]) + ",'"
                        + ArrFullRow[7] + "','" + ArrFullRow[8] + "','" + ReplaceChr39(ArrFullRow[9])
                        + "'," + SqlNumber(ArrFullRow[4]) + ")";

                    m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                    // Rows are inserted one at a time without a transaction. A failing row stops
                    // the loop, and the earlier rows remain.
                    OpenConnection();

                    // Execute query
                    m_OleAdapter.InsertCommand.ExecuteNonQuery();
                }

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From SaveBillingDetailsData()");
                return false;
            }
        }
        /// <summary>
        /// Replaces the ref array with a fresh one on each call, so values from the previous row
        /// never carry over. Example: with columnsInRow 12, the line a\tb\tc fills slots 0–2 and
        /// sets slots 3–11 to empty strings. A line with more fields than columnsInRow throws
        /// IndexOutOfRangeException in the first loop.
        /// </summary>
        private void PopulateFullRow(ref string[] ArrFullRow, string[] arrRow, int columnsInRow)
        {
            ArrFullRow = new string[columnsInRow];
            for (int i = 0; i <= arrRow.GetUpperBound(0); i++)
                ArrFullRow[i] = arrRow[i];

            for (int i = arrRow.GetUpperBound(0) + 1; i < columnsInRow; i++)
                ArrFullRow[i] = "";
        }

        /// <summary>
        /// Records the outcome of charging one billing row: the card number is cut to its last four
        /// characters by Right, CVV is emptied, and card name, approval, TransID, RetCode and
        /// SaveDate are set. Example: 4580123412341234 becomes 1234, and running again leaves 1234.
        /// The row is found by BillingID and the zero-based RowNo from SaveBillingDetailsData.
        /// </summary>
        internal bool UpdateBillingDetailsRow(int billingID, int rowNo, string cardName, string approvalID, int transID, int retCode)
        {
            try
            {
                // Replace ' char
                cardName = ReplaceChr39(cardName);
                approvalID = ReplaceChr39(approvalID);

                string strsql = "Update [Billing_Details] "
                    + " Set [CardName] = '" + cardName + "' , [CardNum] = Right([CardNum] , 4) , "
                    + " [ApprovalID] = '" + approvalID + "' , [TransID] = " + transID.ToString() + " , [RetCode] = "
                    + retCode.ToString() + " , [CVV] = '' , [SaveDate] = Now "
                    + " Where [BillingID] = " + billingID.ToString() + " And [RowNo] = " + rowNo.ToString();

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateBillingDetailsRow()");
                return false;
            }
        }

        internal bool UpdateBillingRowInvoiceData(int billingID, int rowNo, int invoiceID, string customerEmail)
        {
            try
            {
                // Replace ' char
                customerEmail = ReplaceChr39(customerEmail);

                // Sets the invoice number and e-mail on one row, found by BillingID and zero-based
                // RowNo.
                string strsql = "Update [Billing_Details] "
                    + " Set [InvoiceID] = " + invoiceID.ToString() + " , [CustomerEmail] = '" + customerEmail + "' "
                    + " Where [BillingID] = " + billingID.ToString() + " And [RowNo] = " + rowNo.ToString();

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateBillingRowInvoiceData()");
                return false;
            }
        }

        // Update Billing Rows according to CustomerID (Will update all rows of a specific customer)
        internal bool UpdateBillingRowInvoiceDataUsingCustomerID(int billingID, int custID, int invoiceID, string customerEmail)
        {
            try
            {
                // Replace ' char
                customerEmail = ReplaceChr39(customerEmail);

                // Every row of this customer within the batch receives the same invoice number and
                // e-mail.
                string strsql = "Update [Billing_Details] "
                    + " Set [InvoiceID] = " + invoiceID.ToString() + " , [CustomerEmail] = '" + customerEmail + "' "
                    + " Where [BillingID] = " + billingID.ToString() + " And [CustomerID] = " + custID.ToString();

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateBillingRowInvoiceDataUsingCustomerID()");
                return false;
            }
        }


        internal bool UpdateBillingHeader(int billingID)
        {
            try
            {
                // Marks the batch finished, which moves it out of GetBillingInProgress results and
                // into GetBillingHistory.
                string strsql = "Update [Billing_Header] "
                    + " Set [IsInProcess] = false "
                    + " Where [ID] = " + billingID.ToString();

                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                OpenConnection();

                // Execute query
                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

                return true;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateBillingHeader(" + billingID.ToString() + ")");
                return false;
            }
        }

        // Return dataset of all processed billings
        internal System.Data.DataSet GetBillingHistory()
        {
            try
            {
                // The Hebrew aliases become the DataTable column names, so a grid bound to this
                // data shows them as headers, and code that reads columns by name must use them.
                // The newest batch comes first.
                string strsql = "Select [ID] as [מס חיוב] , "
                    + " [BllingDate] as [תאריך חיוב] , "
                    + "  [Decription] as [תאור חיוב] , "
                    + " [ExtraInfo] as [הערות לחיוב] "
                    + " From [Billing_Header] Where [IsInProcess] = false "
                    + " Order By [ID] Desc ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetBillingHistory");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetBillingHistory()");
                return null;
            }
        }

        internal System.Data.DataSet GetCustomerBillingHistory(int custID)
        {
            try
            {
                // One row per billing detail of the customer in finished batches. Currency code 1
                // gets one label and any other code the second. RetCode 0 gets a fixed success
                // text; otherwise the ShvaErr code and description are joined by '-', or the value
                // is Null when ShvaErr has no such code.
                string strsql = "Select [Billing_Header].[ID] as [מס חיוב] , "
                    + " [BllingDate] as [תאריך חיוב] , "
                    + "  [Decription] as [תאור חיוב] , "
                    + " [TransSum] as [סכום] , "
                    + "  IIf([CurrencyTypeCode] = 1, 'ש\"ח' , 'דולר') as [מטבע] , "
                    + " IIf([RetCode] = 0 , 'עסקה תקינה' , "
                    + " (Select Top 1 [ErrCode] & '-' & [ErrDescription] from [ShvaErr] where [ErrCode] = [RetCode])) as [תשובת סליקה] , "
                    + " [InvoiceID] as [מס מסמך] "
                    + " From [Billing_Header] Inner Join [Billing_Details] On [Billing_Details].[BillingID] = [Billing_Header].[ID] "
                    + " Where [IsInProcess] = false And [CustomerID] = " + custID.ToString()
                    + " Order By [Billing_Header].[ID] Desc ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetCustomerBillingHistory");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCustomerBillingHistory()");
                return null;
            }
        }

        // Get details of a specific billing. Will be shown in new window
        internal System.Data.DataSet GetBillingDetails(int CurBillID)
        {
            try
            {
                // All rows of one batch in RowNo order. ErrMsg is looked up for every row,
                // including RetCode 0, and is Null unless ShvaErr has a row for that code.
                string strsql = "Select [RowNo] , "
                    + " [CardNum] , "
                    + " [ValidityDate] , "
                    + " [HolderID] , "
                    + " [TransSum] , "
                    + " [CurrencyTypeCode] , "
                    + " [RetCode] , "
                    + " (Select Top 1 [ErrCode] & '-' & [ErrDescription] from [ShvaErr] where [ErrCode] = [RetCode]) as [ErrMsg] , "
                    + " [CustomerPhoneNumber] , "
                    + " [CVV] , "
                    + " [ExtraInfo] , "
        + " [CustomerName] , "
        + " [CustomerAddress] , "
        + " [InvoiceID] , "
        + " [CustomerEmail] "

                    + " From [Billing_Details] Where [BillingID] = " + CurBillID.ToString() + " Order By [RowNo] ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetBillingDetails");

                return cur;
            }
            catch (Exception ex)
            {
                LogErr(ex, "From GetBillingDetails()");
                return null;
            }
        }

        internal System.Data.DataSet GetBillingInProgress()
        {
            try
            {
                // Returns the newest batch still flagged as in process. An empty table means none;
                // null is kept for errors.
                string strsql = "Select Top 1 "
                + " [ID] as [מס חיוב] "
                + " From [Billing_Header] Where "
                + " [IsInProcess] = true "
                + " Order By [ID] Desc ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetBillingInProgress");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetBillingInProgress()");
                return null;
            }
        }

        internal bool GetBillingPrintTransParm(int billingID)
        {
            try
            {
                // A missing header, a DBNull value and an error all return false, so a caller
                // cannot tell them apart.
                string strsql = "Select Top 1 "
                + " [PrintTrans] "
                + " From [Billing_Header] "
                + " Where [ID] = " + billingID.ToString();

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetBillingPrintTransParm");

                if (cur == null)
                    return false;

                if (cur.Tables[0].Rows.Count == 0)
                    return false;

                return Convert.ToBoolean(cur.Tables[0].Rows[0].ItemArray[0]);
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetBillingPrintTransParm()");
                return false;
            }
        }

        internal int GetCustomerBillingCount(int custID, DateTime fromDate)
        {
            try
            {
                // Counts joined detail rows, not batches: two rows for the customer in one batch
                // count as 2. Both finished and in-process batches are included. Header dates from
                // midnight of fromDate onward are counted.
                string strsql = "Select Count(*) "
                + " From [Billing_Header] Inner Join [Billing_Details] "
                + " On [Billing_Details].[BillingID] = [Billing_Header].[ID] "
                + " Where [Billing_Details].[CustomerID] = " + custID.ToString()
                + " And [Billing_Header].[BllingDate] >= Cdate('" + fromDate.ToString("dd/MM/yy") + "') ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetCustomerBillingCount");

                if (cur == null)
                    return 0;

                if (cur.Tables[0].Rows.Count == 0)
                    return 0;

                return Convert.ToInt32(cur.Tables[0].Rows[0].ItemArray[0]);
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCustomerBillingCount()");
                return 0;
            }
        }

        // If billingID = -1 no billingID specified
        internal System.Data.DataSet GetCustomerLastBillingData(int custID, int billingID)
        {
            try
            {
                // Any negative billingID leaves the batch unfiltered, as -1 does; zero or more
                // limits the result to that batch.
                string billingIDWhere = "";
                if (billingID >= 0)
                    billingIDWhere = " And [BillingID] = " + billingID.ToString();

                // Only finished batches whose row RetCode is 0 or -2 qualify, newest header first.
                // Jet's TOP includes rows tied on the ORDER BY value, so several rows of this
                // customer in the same batch can all come back.
                string strsql = "Select Top 1 "
                    + " [BillingID] , "
                    + " [BllingDate] , "
                    + "  [Decription] , "
                    + " [TransSum] , "
                    + "  [CurrencyTypeCode] , "
                    + " [RetCode] , "
                    + " [InvoiceID] "

                + " From [Billing_Header] Inner Join [Billing_Details] On [Billing_Details].[BillingID] = [Billing_Header].[ID] "
                    + " Where [IsInProcess] = false "
                    + " And ([RetCode] = 0 OR [RetCode] = -2) "
                    + "  And [CustomerID] = " + custID.ToString()
                    + billingIDWhere
                    + " Order By [Billing_Header].[ID] Desc ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetCustomerLastBillingData");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetCustomerLastBillingData()");
                return null;
            }
        }

        public string GetShvaErrFlat(long errNum)
        {
            try
            {
                string strToRet;

                // Same lookup as GetShvaErrDescription, but returns the bare description, or ""
                // for an unknown code or an error.
                string strsql = "Select Top 1 [ErrDescription] From [ShvaErr] Where [ErrCode] = " + errNum.ToString();

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "ShvaErr");

                if (cur.Tables["ShvaErr"].Rows.Count > 0)
                    strToRet = cur.Tables[0].Rows[0].ItemArray[0].ToString();
                else
                    strToRet = "";

                // Release dataset
                cur = null;

                return strToRet;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetShvaErrFlat");
                return "";
            }
        }

        public void UpdateProcCode(int code)
        {
            try
            {
                // Just for safety - shouldn't be in this case!
                if (clsCommonLib.GetCheckWS() == true)
                    return;

                // Get count
                int recCount;

                // The ShvaErr row with ErrCode -1 serves as a one-value store: the code is saved
                // as text in ErrDescription, so GetShvaErrDescription(-1) and GetShvaErrFlat(-1)
                // return it. The row is inserted on the first call and updated on later ones.
                string strsql = "Select count(*) From [ShvaErr] Where [ErrCode] = -1";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "ShvaErr");

                if (cur == null)
                    recCount = 0;
                else
                    if (cur.Tables[0].Rows.Count == 0)
                        recCount = 0;
                    else
                        recCount = Convert.ToInt32(cur.Tables[0].Rows[0].ItemArray[0]);

                // Release dataset
                cur = null;

                if (recCount == 0)
                {
                    strsql = "Insert Into [ShvaErr] "
                        + " ([ErrCode] , [ErrDescription]) "
                        + " Values ( -1,'" + code.ToString() + "') ";

                    m_OleAdapter.InsertCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                    OpenConnection();

                    // Execute query
                    recCount = m_OleAdapter.InsertCommand.ExecuteNonQuery();
                }
                else
                {
                    // Updates every row whose ErrCode is -1.
                    strsql = "Update [ShvaErr] "
                        + " Set [ErrDescription] = '" + code.ToString() + "' "
                        + " Where [ErrCode] = -1";

                    m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                    OpenConnection();

                    // Execute query
                    recCount = m_OleAdapter.UpdateCommand.ExecuteNonQuery();
                }
            }

            catch (Exception ex)
            {
                LogErr(ex, "From UpdateProcCode() ");
            }
        }


        internal System.Data.DataSet GetUnMarkedCards()
        {
            try
            {
                // Returns rows whose ShortCardNum is Null. UpdateCardEnc fills that column for a
                // row, which removes the row from this result.
                string strsql = "Select  [ID] , "
                    + " [CardNum] "
                    + " From [Transactions] "
                    + " Where [ShortCardNum] is null ";

                m_OleAdapter.SelectCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);

                System.Data.DataSet cur = new System.Data.DataSet();
                m_OleAdapter.Fill(cur, "GetUnMarkedCards");

                return cur;
            }

            catch (Exception ex)
            {
                LogErr(ex, "From GetUnMarkedCards()");
                return null;
            }
        }

        internal void UpdateCardEnc(int id, string cardNum, string scard )
        {
            try
            {
                // Writes the given card number and short card number, and masks IntOT exactly as
                // SaveCreditDealData does: Left 4, then 19 X, then the text from 1-based position
                // 24. Masking an already masked value gives the same text, so repeating it changes
                // nothing. A Null IntOT becomes 19 X characters, because & treats the Null parts
                // as empty.
                string strsql = "Update [Transactions] "
                + " Set [CardNum] = '" + ReplaceChr39(cardNum) + "' , "
                + " [ShortCardNum] = '" + ReplaceChr39(scard) + "' , "
                + " [IntOT] = Left([IntOT],4) & 'XXXXXXXXXXXXXXXXXXX' & Mid([IntOT],24) "
                + " Where [ID] = " + id.ToString();


                m_OleAdapter.UpdateCommand = new System.Data.OleDb.OleDbCommand(strsql, m_Connection);
                OpenConnection();

                m_OleAdapter.UpdateCommand.ExecuteNonQuery();

            }

            catch (Exception ex)
            {
                // Failures are only logged. The method returns nothing, so the caller cannot tell
                // whether the row changed.
                LogErr(ex, "From UpdateCardEnc(" + id.ToString() + ")");
            }
        }


    } // endClass
}
