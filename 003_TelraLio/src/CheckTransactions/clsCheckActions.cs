/*
 * Sends check-transaction, cancellation and parameter-load requests to a remote service and reads
 * back the result data. Each request is XML posted in an "int_in" form field. Each request method
 * first fills the shared merchantNo, terminalNo, HTTP_Trans_URL and CheckSource fields, from
 * clsCommonLib settings when GetCheckWS() is true, or else from the first row of
 * dbLayer.GetCheckSettings. CreateUserData reads those fields, so it depends on that step having
 * run. The request built by clsXmlGenerator is saved to a per-sid file, posted by HttpPost,
 * parsed, and mapped to an integer status code. Storage calls go to the web-service wrapper when
 * GetCheckWS() is true and to the database layer otherwise.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.Text;
using System.Xml;

namespace TelraLio.CheckTransactions
{
    /// <summary>
    /// Each instance is tied to one sid. The sid names the saved request file and is passed along
    /// when saving transactions. The connection fields are not set by the constructor; they are
    /// reloaded by every request method.
    /// </summary>
    class clsCheckActions
    {
        private int m_sid;

        /// <summary>
        /// These hold 0 and an empty URL until RunCheckTransaction, CancelCheckTransaction or
        /// LoadCheckParams has run, which matters for CreateUserData.
        /// </summary>
        private int merchantNo;
        private int terminalNo;         //No of Terminal at License.
        private string HTTP_Trans_URL = "";

        private clsXmlGenerator XmlGen = new clsXmlGenerator();
        private clsDBLayer dbLayer = new clsDBLayer();
        private clsCheckWSActivity checkWS = new clsCheckWSActivity();
        /// <summary>
        /// Shared between the settings step and the request builders; see the choice made after the
        /// settings are loaded.
        /// </summary>
        private string CheckSource;
        //constructor
        public clsCheckActions(int sid)
        {
            m_sid = sid;
        }
        /*
         * return code : 0 - ok
         *               1 - check settings missing
         *               2 - CONNECTION ERROR (http connection lost)
         *               3 - No RESPONSE.
         *               4 - Parse XML Response error
         */
        public int RunCheckTransaction(string bankID, string branchID, string accountNum, string checkType, string secureDigit,
            string checkNumber, float total, DateTime payDate, string ID1, string ID2, string phoneNum1, string phoneNum2,
            string zipCode, ref string refNo, string[,] PaymentsArray, ref string result, ref string message, ref string checkResult,
            ref string creditType)
        {
            // The ip sent in the request is this fixed literal, not the machine's address. On
            // success, refNo is overwritten with the reference taken from the reply.
            string ip = "192.168.0.1";
            string checkMethod = "";

            // A non-empty refNo selects the "Phone" method and an empty one "Signature"; a null
            // refNo throws here and the exception reaches the caller.
            if (refNo.Length > 0)
                checkMethod = "Phone";
            else
                checkMethod = "Signature";

            // creditType is also an output. Any non-null payments array gives "Payments".
            // Otherwise a pay date of today or earlier gives "AdHock" and a later date gives
            // "RegularCredit". Only the date parts are compared, so 23:59 today still counts as
            // today.
            if (PaymentsArray != null)
                creditType = "Payments";
            else
            {
                if (payDate.Date.CompareTo(System.DateTime.Today) <= 0)
                    creditType = "AdHock";
                else
                    creditType = "RegularCredit";
            }

            // Read once and used both for the settings lookup and for choosing CheckSource below.
            int iCheckSource = clsCommonLib.GetCheckSource();

            if (clsCommonLib.GetCheckWS())
            {
                merchantNo = Convert.ToInt32(clsCommonLib.GetCheckMerchantNumber());
                terminalNo = Convert.ToInt32(clsCommonLib.GetCheckTerminalNumber());
                HTTP_Trans_URL = clsCommonLib.GetCheckDNS();
            }
            else
            {
                // The first row is expected to hold the merchant number, terminal number and URL
                // in columns 0, 1 and 2. Only a null DataSet gives code 1. An empty table or a
                // non-numeric value is not checked, so the exception reaches the caller.
                DataSet ds = dbLayer.GetCheckSettings(iCheckSource);

                if (ds == null)    //No reconized id
                    return 1;

                merchantNo = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0]);
                terminalNo = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[1]);
                HTTP_Trans_URL = ds.Tables[0].Rows[0].ItemArray[2].ToString();
            }

            // A check source of 1 maps to "11"; any other value maps to "POS".
            if (iCheckSource == 1)
                CheckSource = "11";
            else
                CheckSource = "POS";

            // CreateUserData runs while this argument list is evaluated, after merchantNo and
            // terminalNo have been set above.
            XmlDocument xmlSnd = XmlGen.CheckTransactionsRequest(ip, "", merchantNo, terminalNo, checkMethod, bankID, branchID,
                accountNum, checkType, secureDigit, checkNumber, total, payDate, creditType,
                ID1, ID2, "", "", "", "", phoneNum1, phoneNum2, zipCode, CreateUserData(), refNo, PaymentsArray, CheckSource);
            // Saves the request to CHK_XmlSend<sid>.xml. The folder is the DataDirectory
            // app-domain value in database mode and the user's roaming application data folder in
            // web-service mode. Each call overwrites the previous file for the same sid, and a
            // failed save is swallowed so it cannot stop the post.
            try
            {
                if (!clsCommonLib.GetCheckWS())
                    xmlSnd.Save(AppDomain.CurrentDomain.GetData("DataDirectory") + "\\CHK_XmlSend" + m_sid.ToString() + ".xml");
                else
                    xmlSnd.Save(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\CHK_XmlSend" + m_sid.ToString() + ".xml");
            }
            catch { }   //ignore if error

            // HttpPost reports a failed read as "-2"; any other reply text, including an empty
            // body, goes on to XML parsing.
            string strResult = HttpPost(HTTP_Trans_URL, xmlSnd);

            if (strResult == "-2")
            {
                return 2;      //CONNECTION ERROR
            }


            else if (strResult == "-1")
            {
                return 3;       //"No RESPONSE."
            }
            XmlDocument xmlRcv = new XmlDocument();

            try
            {
                xmlRcv.LoadXml(strResult);
            }
            catch
            {
                return 4;      //Parse XML Response error
            }

            // GetResponseData fills result, message, refNo and checkResult from the reply. Code 0
            // is returned for any reply that parses, whatever result it carries.
            XmlGen.GetResponseData(xmlRcv, ref result, ref message, ref refNo, ref checkResult);
            return 0;

        }


        public DataSet GetReportData(int TransactionsSource, string From_TransactionDate_DDmmYYHHMMSS, string To_TransactionDate_DDmmYYHHMMSS,
                                    string From_TransactionSum, string To_TransactionSum, string HolderID, string AccountNumber,
                                    out int Validation_Result_Code, out string Validation_Result_Message)
        {
            // Forwards to the web-service wrapper in both settings modes, passing the date strings
            // and sum bounds through unchanged.
            return checkWS.GetReportData(TransactionsSource,
                                        From_TransactionDate_DDmmYYHHMMSS, To_TransactionDate_DDmmYYHHMMSS,
                                        From_TransactionSum, To_TransactionSum, HolderID, AccountNumber,
                                        out Validation_Result_Code, out Validation_Result_Message);
        }


        /// <summary>
        /// Posts the same int_in form body as HttpPost, but over a raw TCP socket without TLS. The
        /// host part of uri must be a literal IPv4 address, because it goes to IPAddress.Parse
        /// rather than a DNS lookup. Any exception is logged and gives "-2".
        /// </summary>
        public string HttpSocket(string uri, XmlDocument xmlDoc)
        {
            //return socket string, "-1" if not connected or "-2" on error

            try
            {
                int iPort = 80;//default port
                string strPort;
                try//get custumer Port
                {
                    strPort = uri;
                    strPort = strPort.Replace("http:", "");
                    strPort = strPort.Replace("https:", "");
                    if (strPort.Contains(":"))
                    {
                        iPort = Convert.ToInt32(strPort.Substring(strPort.IndexOf(":") + 1));
                    }
                }
                catch (Exception exPort)
                {
                    dbLayer.LogErr(exPort, "From HttpSocket_PortSet()");
                }

                Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                string sUri = uri.Replace(":" + iPort.ToString(), "").Replace("http://", "");
                IPAddress hostadd = IPAddress.Parse(sUri);   // get web server address
                IPEndPoint EPhost = new IPEndPoint(hostadd, iPort); //here we select the port


                s.Blocking = true;
                // These timeouts apply to each Send or Receive call separately, not to the whole
                // exchange.
                s.ReceiveTimeout = 30000; //30 sec
                s.SendTimeout = 30000;

                s.Connect(EPhost);
                string strResult = "";

                if (s.Connected)
                {
                    string strInput = "int_in=" + xmlDoc.InnerXml;

                    // Lines end with a bare \n. Content-Length is the character count of strInput,
                    // which matches the byte count only because the text is encoded as ASCII
                    // below, where any non-ASCII character becomes '?'.
                    string strSend = "POST / HTTP/1.1\n"
                          + "User-Agent: TelraLio\n"
                          + "Host: " + sUri + ":" + iPort.ToString() + "\n"
                          + "Content-Length: " + strInput.Length + "\n\n"
                          + strInput;

                    Byte[] ByteSend = System.Text.Encoding.ASCII.GetBytes(strSend);//prepare all connenction string

                    s.Send(ByteSend);

                    // The first Receive waits for data up to the receive timeout. The loop then
                    // keeps reading into the same 10240-byte buffer only while Available reports
                    // bytes already waiting. Each chunk is decoded with code page 1255.
                    ByteSend = new byte[10240];
                    int received = s.Receive(ByteSend);
                    strResult = System.Text.Encoding.GetEncoding(1255).GetString(ByteSend, 0, received);
                    while (!(s.Available == 0) && s.Connected)//until last byte sorted
                    {
                        received = s.Receive(ByteSend);
                        strResult = strResult + System.Text.Encoding.GetEncoding(1255).GetString(ByteSend, 0, received);
                    }

                    // Only the bytes received are taken, and text up to the first zero byte is the
                    // reply.
                    strResult = strResult.Split('\0')[0];//cut off any zero bytes
                    s.Close();
                    // Nothing strips the status line or headers, so the returned text is the whole
                    // raw HTTP reply, trimmed.
                    return strResult.Trim();
                }
                else
                {
                    return "-1";
                }

            }
            catch (Exception ex)
            {
                dbLayer.LogErr(ex, "From HttpSocket()");
                return "-2";
            }
        }


        /// <summary>
        /// Posts "int_in=" followed by the request XML as a form body, with the XML text as is and
        /// no URL encoding. A failure while sending is only logged, and the method still tries to
        /// read a response. A failure there is logged and returns "-2". A successful reply is
        /// decoded as code page 1255 and trimmed.
        /// </summary>
        string HttpPost(string uri, XmlDocument xmlDoc)
        {
            // The policy is a static setting on ServicePointManager and is replaced on every call,
            // so it applies to every later web request in the process, not just this one.
            ServicePointManager.CertificatePolicy = new AcceptAllCertificatePolicy();//validate secure authentication
            HttpWebRequest req = WebRequest.Create(uri) as HttpWebRequest;
            req.ContentType = "application/x-www-form-urlencoded";

            req.Method = "POST";
            // ContentLength is taken from this same byte array, so it matches what is written.
            // Non-ASCII characters in the XML are encoded as '?'.
            byte[] bytes = System.Text.Encoding.ASCII.GetBytes("int_in=" + xmlDoc.InnerXml);
            Stream os = null;
            try
            { // send the Post

                req.ContentLength = bytes.Length;   //Count bytes to send
                // The two-minute timeout covers both GetRequestStream and GetResponse.
                req.Timeout = 120000; //2 min
                os = req.GetRequestStream();
                os.Write(bytes, 0, bytes.Length);         //Send it
            }
            catch (Exception ex)
            {
                dbLayer.LogErr(ex, "From HttpPost(" + uri + ") - send");
            }
            finally
            { if (os != null) os.Close(); }

            try
            {// get the response
                WebResponse resp = req.GetResponse();
                // GetResponse throws a WebException for HTTP error statuses instead of returning a
                // response, so those cases reach the catch below and give "-2".
                if (resp == null) { return null; }
                StreamReader sr = new StreamReader(resp.GetResponseStream(), System.Text.Encoding.GetEncoding(1255));
                string reply = sr.ReadToEnd().Trim();
                sr.Close();
                resp.Close();
                return reply;
            }
            catch (Exception ex)//error
            {
                dbLayer.LogErr(ex, "From HttpPost(" + uri + ")");
                return "-2";
            }
        }

        /// <summary>
        /// Follows the same settings, save and post steps as RunCheckTransaction and returns the
        /// same codes 0 to 4. The request carries refNo plus the merchant data, and refNo is
        /// refreshed from the reply on success.
        /// </summary>
        public int CancelCheckTransaction(string refNo, ref string result, ref string message, ref string checkResult)
        {
            string ip = "192.168.0.1";

            int iCheckSource = clsCommonLib.GetCheckSource();

            if (clsCommonLib.GetCheckWS())
            {
                merchantNo = Convert.ToInt32(clsCommonLib.GetCheckMerchantNumber());
                terminalNo = Convert.ToInt32(clsCommonLib.GetCheckTerminalNumber());
                HTTP_Trans_URL = clsCommonLib.GetCheckDNS();
            }
            else
            {
                DataSet ds = dbLayer.GetCheckSettings(iCheckSource);

                if (ds == null)    //No reconized id
                    return 1;

                merchantNo = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0]);
                terminalNo = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[1]);
                HTTP_Trans_URL = ds.Tables[0].Rows[0].ItemArray[2].ToString();
            }

            if (iCheckSource == 1)
                CheckSource = "11";
            else
                CheckSource = "POS";

            XmlDocument xmlSnd = XmlGen.CancelCheckTransaction(ip, "0", CreateUserData(),
                merchantNo, terminalNo, refNo, CheckSource);

            try
            {
                if (!clsCommonLib.GetCheckWS())
                    xmlSnd.Save(AppDomain.CurrentDomain.GetData("DataDirectory") + "\\CHK_XmlSend" + m_sid.ToString() + ".xml");
                else
                    xmlSnd.Save(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\CHK_XmlSend" + m_sid.ToString() + ".xml");
            }
            catch { }   //ignore if error

            string strResult = HttpPost(HTTP_Trans_URL, xmlSnd);

            if (strResult == "-2")
            {
                return 2;      //CONNECTION ERROR
            }

            else if (strResult == "-1")
            {
                return 3;       //"No RESPONSE."
            }
            XmlDocument xmlRcv = new XmlDocument();

            try
            {
                xmlRcv.LoadXml(strResult);
            }
            catch
            {
                return 4;      //Parse XML Response error
            }

            XmlGen.GetResponseData(xmlRcv, ref result, ref message, ref refNo, ref checkResult);
            return 0;
        }

        /// <summary>
        /// Reads the terminal number without touching the shared fields. A missing settings row, a
        /// non-numeric value or any other failure gives 0, so 0 means the number is not available.
        /// </summary>
        public int GetTerminalNumber()
        {
            try
            {
                int iCheckSource = clsCommonLib.GetCheckSource();

                if (clsCommonLib.GetCheckWS())
                {
                    return Convert.ToInt32(clsCommonLib.GetCheckTerminalNumber());
                }
                else
                {
                    DataSet ds = dbLayer.GetCheckSettings(iCheckSource);

                    if (ds == null)    //No reconized id                
                        return 0;

                    return Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[1]);
                }
            }
            catch {
                return 0;
            }
        }

        /// <summary>
        /// Requests the merchant's check parameters and returns the same codes 1 to 4 for settings,
        /// connection and parse failures. The reply is stored only in database mode; in web-service
        /// mode it is parsed and not kept. Failures inside LoadParamsToDB are logged there and
        /// still leave the return value at 0.
        /// </summary>
        public int LoadCheckParams()
        {
            string ip = "192.168.0.1";

            int iCheckSource = clsCommonLib.GetCheckSource();

            if (clsCommonLib.GetCheckWS())
            {
                merchantNo = Convert.ToInt32(clsCommonLib.GetCheckMerchantNumber());
                terminalNo = Convert.ToInt32(clsCommonLib.GetCheckTerminalNumber());
                HTTP_Trans_URL = clsCommonLib.GetCheckDNS();
            }
            else
            {
                DataSet ds = dbLayer.GetCheckSettings(iCheckSource);

                if (ds == null)    //No reconized id
                    return 1;

                merchantNo = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[0]);
                terminalNo = Convert.ToInt32(ds.Tables[0].Rows[0].ItemArray[1]);
                HTTP_Trans_URL = ds.Tables[0].Rows[0].ItemArray[2].ToString();
            }

            if (iCheckSource == 1)
                CheckSource = "11";
            else
                CheckSource = "POS";

            XmlDocument xmlSnd = XmlGen.LoadCheckParams(ip, merchantNo, terminalNo, CheckSource);

            try
            {
                if (!clsCommonLib.GetCheckWS())
                    xmlSnd.Save(AppDomain.CurrentDomain.GetData("DataDirectory") + "\\CHK_XmlSend" + m_sid.ToString() + ".xml");
                else
                    xmlSnd.Save(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\CHK_XmlSend" + m_sid.ToString() + ".xml");
            }
            catch { }   //ignore if error

            string strResult = HttpPost(HTTP_Trans_URL, xmlSnd);

            if (strResult == "-2")
                return 2;	//CONNECTION ERROR

            else if (strResult == "-1")
                return 3;	//"No RESPONSE."

            XmlDocument xmlRcv = new XmlDocument();

            try
            { xmlRcv.LoadXml(strResult); }
            catch { return 4; }	//Parse XML Response error           

            if (!clsCommonLib.GetCheckWS())
                LoadParamsToDB(xmlRcv);

            return 0;
        }

        /// <summary>
        /// Each tag is read as the first element with that name anywhere in the reply. If any tag
        /// is missing, xnl[0] is null and InnerText throws. The catch then logs the error, and no
        /// row is written, because the updates start only after all values have been read.
        /// </summary>
        void LoadParamsToDB(XmlDocument xmlDoc)
        {
            try
            {
                XmlNodeList xnl;

                //we have to "flash" all the structure in DB, so we can user UPDATE
                string[,] arr = new string[13, 3];        // param name, value, OnException

                // i moves on once per parameter. Rows 1 to 5 take their third column from the
                // matching "Excptn" tag, while rows 0 and 6 to 12 use "0".
                int i = 0;

                xnl = xmlDoc.GetElementsByTagName("maxDealAmount");
                arr[i, 0] = "maxDealAmount";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";

                i++;
                xnl = xmlDoc.GetElementsByTagName("maxNumOfInstallments");
                arr[i, 0] = "maxNumOfInstallments";
                arr[i, 1] = xnl[0].InnerText;

                xnl = xmlDoc.GetElementsByTagName("numOfInstallmentsExcptn");
                arr[i, 2] = xnl[0].InnerText;

                i++;
                xnl = xmlDoc.GetElementsByTagName("delayedTranDays");
                arr[i, 0] = "delayedTranDays";
                arr[i, 1] = xnl[0].InnerText;

                xnl = xmlDoc.GetElementsByTagName("delayedTranDaysExcptn");
                arr[i, 2] = xnl[0].InnerText;

                i++;
                xnl = xmlDoc.GetElementsByTagName("firstInstallmentMaxDelay");
                arr[i, 0] = "firstInstallmentMaxDelay";
                arr[i, 1] = xnl[0].InnerText;

                xnl = xmlDoc.GetElementsByTagName("firstInstallmentMaxDelayExcptn");
                arr[i, 2] = xnl[0].InnerText;

                i++;
                xnl = xmlDoc.GetElementsByTagName("secondInstallmentMaxDelay");
                arr[i, 0] = "secondInstallmentMaxDelay";
                arr[i, 1] = xnl[0].InnerText;

                xnl = xmlDoc.GetElementsByTagName("secondInstallmentMaxDelayExcptn");
                arr[i, 2] = xnl[0].InnerText;

                i++;
                xnl = xmlDoc.GetElementsByTagName("maxInstallmentsDiff");
                arr[i, 0] = "maxInstallmentsDiff";
                arr[i, 1] = xnl[0].InnerText;

                xnl = xmlDoc.GetElementsByTagName("maxInstallmentsDiffExcptn");
                arr[i, 2] = xnl[0].InnerText;

                i++;
                xnl = xmlDoc.GetElementsByTagName("usageDOB");
                arr[i, 0] = "usageDOB";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";

                i++;
                xnl = xmlDoc.GetElementsByTagName("usageZipcode");
                arr[i, 0] = "usageZipcode";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";

                i++;
                xnl = xmlDoc.GetElementsByTagName("usageTel");
                arr[i, 0] = "usageTel";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";

                i++;
                xnl = xmlDoc.GetElementsByTagName("okMessage");
                arr[i, 0] = "okMessage";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";

                i++;
                xnl = xmlDoc.GetElementsByTagName("refusalMessage");
                arr[i, 0] = "refusalMessage";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";

                i++;
                xnl = xmlDoc.GetElementsByTagName("newIp");
                arr[i, 0] = "newIp";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";

                i++;
                xnl = xmlDoc.GetElementsByTagName("newPort");
                arr[i, 0] = "newPort";
                arr[i, 1] = xnl[0].InnerText;
                arr[i, 2] = "0";


                // GetUpperBound(0) is 12, so all 13 rows are written. Adding a parameter needs a
                // larger first dimension, or the new row's index throws.
                for (int j = 0; j <= arr.GetUpperBound(0); j++)
                {
                    dbLayer.UpdateCheckParam(arr[j, 0], arr[j, 1], arr[j, 2]);
                }
            }
            catch (Exception ex)
            {
                dbLayer.LogErr(ex, "From LoadParamsToDB()");
            }
        }

        /// <summary>
        /// In web-service mode, a positive validation code is turned into an exception so it goes
        /// through the same catch. That catch resets the outputs to -1 and an empty message and
        /// returns null, so the service's message does not reach the caller. In database mode the
        /// outputs stay -1 and empty even on success.
        /// </summary>
        public DataSet LoadCheckParmsFromDB(out int Validation_Result_Code, out string Validation_Result_Message)
        {
            try
            {
                Validation_Result_Code = -1;
                Validation_Result_Message = "";

                if (clsCommonLib.GetCheckWS())
                {
                    DataSet ds = checkWS.GetCheckParameters(out Validation_Result_Code, out Validation_Result_Message);
                    if (Validation_Result_Code > 0)
                        throw new Exception(Validation_Result_Message);
                    return ds;
                }
                else
                    return dbLayer.GetCheckParams();
            }
            catch (Exception ex)
            {
                Validation_Result_Code = -1;
                Validation_Result_Message = "";
                dbLayer.LogErr(ex, "From LoadCheckParmsFromDB()");
                return null;
            }
        }

        /// <summary>
        /// Weights digits 1, 2, 1, 2 from the left and adds the digit sum of each product. The
        /// string passes when the total is a multiple of 10. For "19": 1*1 = 1 and 9*2 = 18, whose
        /// digits sum to 9, total 10, so it passes. An empty string totals 0 and passes, and a
        /// non-digit character throws FormatException.
        /// </summary>
        public bool CheckStringValidity(string str, int len)
        {
            //Using "CreditCard Validity Check" we pass all check.

            int multipal = 0;
            int sumTotal = 0;

            for (int i = 0; i < str.Length; i++)
            {
                if (i % 2 == 0)
                    multipal = 1;
                else
                    multipal = 2;
                sumTotal += GetSumOfNum(multipal * Convert.ToInt32(str[i].ToString()));
            }//for
            if (sumTotal % 10 == 0)
                return true;
            else
                return false;
        }

        private int GetSumOfNum(int num)
        {
            // The inputs here are at most 9*2 = 18, so adding the first two digits gives the full
            // digit sum; for example, 16 gives 1 + 6 = 7.
            if (num.ToString().Length == 1)
                return num;
            return Convert.ToInt32(num.ToString().Substring(0, 1)) + Convert.ToInt32(num.ToString().Substring(1, 1));
        }

        private string CreateUserData()
        {
            string sNumMerchant = "";
            if (merchantNo.ToString().Length >= 6)
                sNumMerchant = merchantNo.ToString().Substring(0, 6);
            else
                sNumMerchant = merchantNo.ToString();

            long lUnqNumber = 700 * terminalNo;
            lUnqNumber += 7 * (merchantNo % 10) + 13;
            lUnqNumber = 9999999999 - lUnqNumber;
            string sUnqNumber = lUnqNumber.ToString();

            return sNumMerchant + "@@" + sUnqNumber;
        }

        /// <summary>
        /// Web-service mode sends the payments together with the transaction in one call, then sets
        /// transID from GetLastCheckID whether or not that save succeeded. Database mode saves the
        /// transaction, reads its ID by sid, and then saves the payments separately; it returns
        /// false if either step fails. validationCode and validationMsg are filled only in
        /// web-service mode.
        /// </summary>
        public bool SaveCheckTransaction(string bankNo, string branchNo, string accountNo,
                      string checkType, string secureDigit, string checkNo, string checkSum, DateTime checkDt,
                      string ID1, string ID2, string phone1, string phone2, string zipCode, string refNumber,
                      string[,] ArrPayments, string creditType, ref int transID, out int validationCode, out string validationMsg)
        {
            validationCode = -1;
            validationMsg = "";

            if (clsCommonLib.GetCheckWS())
            {
                bool result = checkWS.SaveCheckTransaction(bankNo, branchNo, accountNo, checkType, secureDigit, checkNo, checkSum, checkDt,
                                                           ID1, ID2, phone1, phone2, zipCode, refNumber, creditType, m_sid, ArrPayments, out validationCode,
                                                           out validationMsg);
                transID = GetLastCheckID();
                return result;
            }

            else
            {
                bool OK = dbLayer.SaveCheckTransaction(bankNo, branchNo, accountNo, checkType, secureDigit, checkNo, checkSum, checkDt,
                                                        ID1, ID2, phone1, phone2, zipCode, refNumber, creditType, m_sid);

                if (OK)
                {
                    transID = GetLastCheckID();
                    if (dbLayer.SaveCheckPayments(transID, ArrPayments))
                        return true;
                    else
                        return false;
                }

                return false;
            }
        }


        /// <summary>
        /// cancelType and refNo reach only the web service; in database mode the cancellation is
        /// recorded by sourceID alone.
        /// </summary>
        public bool SaveCanceledCheckTrans(string sourceID, int cancelType, string refNo)
        {
            if (clsCommonLib.GetCheckWS())
                return checkWS.SaveCanceledCheckTrans(sourceID, cancelType, refNo);
            else
                return dbLayer.SaveCanceledCheckTrans(sourceID);
        }

        /// <summary>
        /// The web-service validation outputs are discarded here. Database mode looks up the last
        /// saved ID for this instance's sid.
        /// </summary>
        public int GetLastCheckID()
        {
            if (clsCommonLib.GetCheckWS())
            {
                int validationCode;
                string validationMsg = "";
                return checkWS.GetLastCheckTransactionID(out validationCode, out validationMsg);
            }
            else
                return Convert.ToInt32(dbLayer.GetSavedCheckID(m_sid));
        }

    }
}
