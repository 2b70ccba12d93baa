/*
 * Runs a hidden tray-icon TCP server that reads one XML request per connection, dispatches it by
 * its CallType element to a FrmMain instance or to TelraLio.exe, and writes an XML reply. Load
 * runs TelraLio.exe with "checkreg", and a nonzero result sets a lock flag that makes four of the
 * seven calls reply "Server Is Locked". After the form is shown, a worker thread polls the
 * listener, reads up to "</Data>", parses the request into a string array and hands it to a P_
 * handler, which replies through GenerateResponse and SendDataToClient. CurrentClient and the lock
 * and reset flags are shared between the UI and listener threads.
 */
using System;
using System.Data;
using System.IO;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.Configuration;
using TelraLio;

namespace RenneVex
{
    public partial class FrmSocket : Form
    {
        #region Members
        /// <summary>
        /// Folder of the running assembly; TelraLio.exe is started from here and the Log and
        /// ErrorLogs folders are created under it.
        /// </summary>
        private string apppath;
        /// <summary>
        /// Set by CheckForAppValidity when the check fails or throws; while true,
        /// P_TransmitShvaData, P_ProduceHardCopies, P_RunGenFile and P_MakeTransaction answer
        /// "Server Is Locked", and SetIdleIcon shows the network_app icon.
        /// </summary>
        private bool m_LockActivity;
        /// <summary>
        /// Written by ResetServer_Click on the UI thread and polled by the listener loop in
        /// RunServer, which performs the reset and then clears it; it is the only hand-off between
        /// the two threads for a reset.
        /// </summary>
        private bool act_reset;
        /// <summary>
        /// Seconds ProcessIncommingClient keeps waiting for "&lt;/Data&gt;" before giving up on a
        /// request.
        /// </summary>
        private int timeout = 30;
        private Thread listenThread;
        private TcpListener Server;
        /// <summary>
        /// The connection being served; RunServer sets it and SendDataToClient writes the reply to
        /// it, so only one client is handled at a time.
        /// </summary>
        private TcpClient CurrentClient;
        /// <summary>
        /// Created with the form and reused for every request; P_SetSID and P_MakeTransaction both
        /// assign its SID.
        /// </summary>
        private FrmMain ZCfrm = new FrmMain(true);
        /// <summary>
        /// Read once in the constructor, so a changed "Port" setting takes effect only after a
        /// restart.
        /// </summary>
        private int m_Port;
        /// <summary>
        /// Code page 1255 is used both to decode incoming bytes and to encode replies, so clients
        /// must send and read text in the same code page.
        /// </summary>
        private Encoding m_Encoder = Encoding.GetEncoding(1255);
        /// <summary>
        /// When false, Log2File writes nothing, but LogErr still writes the error log.
        /// </summary>
        private Boolean makeLog;
        #endregion
     
        #region FormEvents
        public FrmSocket()
        {
            InitializeComponent();
            this.apppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            // Port and logging are fixed here for the life of the form; see GetPortSettings and
            // GetLogSettings for their fallbacks.
            m_Port = GetPortSettings();
            makeLog = GetLogSettings();
        }
        private void FrmSocket_Load(object sender, EventArgs e)
        {
            // network_find marks the validity check in progress; SetIdleIcon replaces it once the
            // listener has started.
            this.notifyIcon1.Icon = RenneVex.Properties.Resources.network_find;
            // Runs on the UI thread and blocks until TelraLio.exe exits; Shown, which starts the
            // listener, comes after Load, so the lock flag is settled before any request is read.
            CheckForAppValidity();
        }
        #endregion

        #region Class Functions
        private void CheckForAppValidity()
        {
            try
            {
                Log2File("Checking App Validity");

                Process p1 = new Process();
                p1.StartInfo.FileName = Path.Combine(this.apppath, "TelraLio.exe");
                p1.StartInfo.Arguments = "checkreg";
                p1.Start();
                p1.WaitForExit();
                // The decision uses the value ZCfrm.GetProcExitCode returns through ProcExitCode,
                // not p1.ExitCode; any nonzero value locks the server with a red panel.
                if (ProcExitCode() != 0)
                {
                    this.m_LockActivity = true;
                    this.panel1.BackColor = Color.Red;
                    this.label1.Text = "Server State: Down";
                    Log2File("App is locked");
                }
                else
                {
                    Log2File("App is valid");
                }
            }
            catch
            {
                // Any exception, e.g. Process.Start not finding TelraLio.exe, also locks the
                // server, shown with a purple panel so it can be told apart from a failed check.
                this.m_LockActivity = true;
                this.panel1.BackColor = Color.Purple;
                this.label1.Text = "Server State: Error";
                Log2File("Error Checking App Validity");
            }
        }
        private void SetIdleIcon()
        {           
            // Called from the listener thread, so the icon change is queued to the UI thread with
            // BeginInvoke, which needs the window handle created by the time Shown starts that
            // thread.
            if (m_LockActivity)
                this.BeginInvoke(new MethodInvoker(delegate { this.notifyIcon1.Icon = RenneVex.Properties.Resources.network_app; }));
            else
                this.BeginInvoke(new MethodInvoker(delegate { this.notifyIcon1.Icon = RenneVex.Properties.Resources.network; }));
        }
        private int ProcExitCode()
        {
            // Also used by RunActivationProcess; every call logs the value.
            int retVal = ZCfrm.GetProcExitCode();
            Log2File("Ret Val: " + retVal.ToString());
            return retVal;            
        }
        public int GetPortSettings()
        {
            try
            {
                // A missing "Port" key gives null, so Trim throws and the catch returns the
                // default; empty or whitespace returns it directly, and a non-numeric or
                // out-of-range value makes Convert.ToInt32 throw, also giving 1230. E.g. "8080"
                // gives 8080, "abc" gives 1230.
                string port = System.Configuration.ConfigurationSettings.AppSettings["Port"];
                if(port.Trim().Length == 0)
                    return 1230;

                return Convert.ToInt32(port);
            }
            catch
            {
                return 1230;
            }
        }
        public bool GetLogSettings()
        {
            try
            {
                // Same fallbacks as GetPortSettings with false as the default; Convert.ToBoolean
                // accepts "true" or "false" in any letter case, so "True" turns logging on while
                // "yes" falls to the catch and leaves it off.
                string log = System.Configuration.ConfigurationSettings.AppSettings["Log"];
                if (log.Trim().Length == 0)
                    return false;

                return Convert.ToBoolean(log);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Incomming Requests & Response process
        private void FrmSocket_Shown(object sender, EventArgs e)
        {
            // Only the tray icon stays visible; the View Status menu item brings the window back.
            this.Hide();
            // The listener starts here rather than in Load because its BeginInvoke calls need the
            // window handle. The thread is not marked as background, so StopRun aborts it to let
            // the process end.
            this.listenThread = new Thread(new ThreadStart(RunServer));
            this.listenThread.Start();
        }
        private void RunServer()
        {
            try
            {
                Log2File("Start listen on port: " + this.m_Port.ToString());
                // Listens on all local interfaces.
                Server = new TcpListener(IPAddress.Any, this.m_Port);
                Server.ExclusiveAddressUse = false;
                Server.Start();
                this.SetIdleIcon();
                Log2File("Server Started");
                while (true)
                {
                    try
                    {
                        // Pending is polled instead of blocking in AcceptTcpClient so the loop
                        // also gets to check act_reset between connections; the Sleep below makes
                        // the polling interval about 100 ms.
                        if (Server.Pending())
                        {
                            this.CurrentClient = Server.AcceptTcpClient();
                            Log2File("Incomming Connection");
                            while (this.CurrentClient.Connected)
                            {
                                // Reset Server stays disabled while a request is served and is
                                // enabled again after it, or in the catch below if serving throws.
                                this.RightClickMenu.Items["ResetServer"].Enabled = false;
                                ProcessIncommingClient();
                                this.CurrentClient.Close();   // one request a connection, closed also when no response was sent
                                this.RightClickMenu.Items["ResetServer"].Enabled = true;
                            }
                        }
                    }
                    catch (Exception e)
                    {                       
                        this.LogErr(e, "RunServer()-InLoop1");                     
                        this.RightClickMenu.Items["ResetServer"].Enabled = true;
                    }
                    Thread.Sleep(100);
                    try
                    {
                        if (this.act_reset)
                        {
                            // The icon switches to network_find for the reset and back to the idle
                            // icon after it.
                            this.BeginInvoke(new MethodInvoker(delegate { this.notifyIcon1.Icon = RenneVex.Properties.Resources.network_find; }));
                            Thread.Sleep(500);
                            ResetServerState();
                            // ResetServerState catches its own errors, so the flag is cleared even
                            // when the restart fails.
                            this.act_reset = false;
                            this.SetIdleIcon();
                        }
                    }
                    catch(Exception ex)
                    {
                        this.LogErr(ex, "RunServer()-InLoop2");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception outside the inner try blocks, such as Start failing on a port
                // already in use, ends the thread; the form stays up but accepts no connections.
                this.LogErr(ex, "RunServer()");
            }
        }
        private void ProcessIncommingClient()
        {
            try
            {
                DateTime LastCheckTime = DateTime.Now;
                TimeSpan DiffTimeSpan = DateTime.Now.Subtract(LastCheckTime);
                byte[] Buffer = new byte[1024];
                string IncommingData = "";
                NetworkStream ClientStream = CurrentClient.GetStream();
                while (!IncommingData.Contains("</Data>") && DiffTimeSpan.Seconds < this.timeout)   // a request may come in several segments
                {
                    // Reads everything buffered so far in 1024-byte chunks, e.g. 2500 bytes
                    // already received are read as 1024 + 1024 + 452; the outer loop then spins
                    // until more data, the end tag or the timeout arrives.
                    while (ClientStream.DataAvailable)
                    {
                        int n = ClientStream.Read(Buffer, 0, Buffer.Length);
                        IncommingData += this.m_Encoder.GetString(Buffer, 0, n);
                    }
                    DiffTimeSpan = DateTime.Now.Subtract(LastCheckTime);
                }

                // The timeout is only logged; whatever partial data arrived is still passed on
                // below.
                if (DiffTimeSpan.Seconds >= this.timeout)
                    Log2File("Timeout waiting for incomming data");
                else
                    Log2File("Incomming data received: " + IncommingData);

                // With no data nothing is sent, and RunServer closes the connection.
                if (IncommingData.Length > 0)
                {
                    // The upload icon shows while the request is dispatched.
                    this.BeginInvoke(new MethodInvoker(delegate { this.notifyIcon1.Icon = RenneVex.Properties.Resources.upload; }));
                    ProcessIncommingData(IncommingData);
                    this.SetIdleIcon();
                }
                  
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "ProcessIncommingClient()");
            }
        }
        private void ProcessIncommingData(string IncommingData)
        {
            try
            {
                string CallType = "";
                bool callData = false;
                if (IncommingData == null)
                    return;

                // CallType and callData are filled through ref; for calls other than Transaction,
                // RunActivation and SID the returned array is null and unused, and on a parse
                // failure CallType stays "" and reaches the default case.
                string[] incommingArr = GetIncommingSocketData(IncommingData, ref CallType, ref callData);

                Log2File("CallType: " + CallType);
                // Each case sends its own reply; the match is case-sensitive, so "transaction"
                // gets "Unknown Action Requested".
                switch (CallType)
                {
                    case "TransmitShvaData":
                        this.P_TransmitShvaData();
                        break;
                    case "ProduceHardCopies":
                        // callData comes from the optional State element.
                        this.P_ProduceHardCopies(callData);
                        break;
                    // GetProductKey, RunActivation and SID are not checked against m_LockActivity,
                    // so they answer while the server is locked.
                    case "GetProductKey":
                        this.P_GetProductKey();
                        break;
                    case "RunActivation":
                        this.P_RunActivation(incommingArr[0]);
                        break;
                    case "RunGenFile":
                        this.P_RunGenFile();
                        break;
                    case "Transaction":
                        this.P_MakeTransaction(incommingArr);
                        break;
                    case "SID":
                        this.P_SetSID(incommingArr[0]);
                        break;
                    default:
                        this.GenerateResponse("Unknown Action Requested");
                        break;
                }
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "ProcessIncommingData()");
            }
        }
        private void P_TransmitShvaData()
        {
            try
            {
                if (this.m_LockActivity)
                {
                    this.SendLockResponse();
                    return;
                }

                ZCfrm.TransmitShvaData();
                // On success the reply is the plain OK key; if ZCfrm throws, the catch only logs
                // and no reply is written before the connection closes.
                this.GenerateResponse();
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "P_TransmitShvaData()");
            }
        }
        private void P_ProduceHardCopies(bool state)
        {
            try
            {
                if (this.m_LockActivity)
                {
                    this.SendLockResponse();
                    return;
                }
                
                Log2File("Produce HardCopies: " + state.ToString());
                // state is false when the State element is missing or not a boolean.
                ZCfrm.ProducePrints(state);
                this.GenerateResponse();
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "P_ProduceHardCopies()");
            }
        }
        private void P_GetProductKey()
        {
            try
            {
                String resVal = ZCfrm.GetUK();
                // The key from ZCfrm becomes the text of the Key element.
                this.GenerateResponse(resVal);
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "P_GetProductKey()");
            }
        }
        private void P_RunActivation(string key)
        {
            try
            {
                Log2File("Run Activation");
                bool resVal = this.RunActivationProcess(key);
                // The reply text is "True" or "False", from bool.ToString.
                this.GenerateResponse(resVal.ToString());
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "P_RunActivation()");
            }
        }
        private void P_RunGenFile()
        {
            try
            {
                if (this.m_LockActivity)
                {
                    this.SendLockResponse();
                    return;
                }

                // An empty string is the only argument passed.
                ZCfrm.ActiveGenFileApp("");
                this.GenerateResponse();
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "P_RunGenFile()");
            }
        }
        private void P_MakeTransaction(string[] ArrData)
        {
            try
            {
                if (this.m_LockActivity)
                {
                    this.SendLockResponse();
                    return;
                }
                // Indices follow the order GetIncommingSocketData fills them in; a missing element
                // arrives as "", which makes the number and boolean conversions throw and leads to
                // the "Request Failed" reply below. E.g. no IsRefund element makes
                // Convert.ToBoolean("") throw a FormatException.
                String cardNum = ArrData[0];
                String ValidityDate = ArrData[1];
                // Convert.ToSingle parses with the current culture, so the decimal separator
                // expected in the amounts follows the machine's regional settings.
                Single TransTotal = Convert.ToSingle(ArrData[2]);
                Int32 NoOfPayments = Convert.ToInt32(ArrData[3]);
                Single firstPayment = Convert.ToSingle(ArrData[4]);
                Single otherPayments = Convert.ToSingle(ArrData[5]);
                Boolean isRefund = Convert.ToBoolean(ArrData[6]);
                Int32 currencyType = Convert.ToInt32(ArrData[7]);
                Int32 creditType = Convert.ToInt32(ArrData[8]);
                Int32 J = Convert.ToInt32(ArrData[9]);
                Boolean isPointsTrans = Convert.ToBoolean(ArrData[10]);
                Single PointsSum = Convert.ToSingle(ArrData[11]);
                String PhoneNum = ArrData[12];                
                String HolderID = ArrData[13];
                String CVV = ArrData[14];
                Boolean isPresent = Convert.ToBoolean(ArrData[15]);
                String extraData = ArrData[16];
                String customerName = ArrData[17];
                String customerAddress = ArrData[18];
                String ClubOnCardCode = ArrData[19];
                String CreditClubID = ArrData[20]; 
                String ApprovalNum = ArrData[21];
                Int32 SID = Convert.ToInt32(ArrData[22]);
                // These outputs are filled through ref by RunTransactionNoGUI; their initial
                // values are what the reply carries for any it leaves unchanged.
                Int32 ReturnCode = 0;
                String ReturnMessage = "";        
                String cardName = "";
                String CardIssuerCode = "";
                String CardFinancerCode = "";
                String CardBrandCode = "";
                Int32 ReferenceNumber = 0;
                String NotePrintData = "";
                
                Log2File("Setting SID: " + SID.ToString());
                // The request's own SID is set on ZCfrm before the transaction, replacing any
                // value from an earlier SID call.
                ZCfrm.SID = SID;
                // cardNum, ValidityDate and ApprovalNum go by ref along with the result fields, so
                // the reply carries their values as they stand after the call.
                ZCfrm.RunTransactionNoGUI(ref cardNum, ref ValidityDate,
                                TransTotal, NoOfPayments, firstPayment, otherPayments,
                                isRefund, currencyType, creditType, J, isPointsTrans, PointsSum,
                                PhoneNum, HolderID, CVV, isPresent, extraData, customerName, customerAddress,
                                ClubOnCardCode, CreditClubID, ref ApprovalNum, ref ReturnCode, ref ReturnMessage,
                                ref cardName, ref CardIssuerCode, ref CardFinancerCode, ref CardBrandCode,
                                ref ReferenceNumber, ref NotePrintData);

                Log2File("Transaction Result: " + ReturnCode.ToString() + "-" + ReturnMessage);
                    // The card number is sent unmasked; only Log2File masks it when the reply is
                    // logged.
                    this.GenerateResponse(cardNum, ValidityDate, ApprovalNum, ReturnCode, ReturnMessage,
                    cardName, CardIssuerCode, CardFinancerCode, CardBrandCode, ReferenceNumber, NotePrintData);
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "P_MakeTransaction()");
                // Unlike the handlers above, a failure here still answers the client.
                this.GenerateResponse("Request Failed");
            }
        }
        private void P_SetSID(string sid)
        {
            try
            {
                Log2File("SID = " + sid);
                // A missing SID element arrives as "", so Convert.ToInt32 throws and the reply is
                // "Request Failed".
                ZCfrm.SID = Convert.ToInt32(sid);              
                this.GenerateResponse();
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "P_SetSID()");
                this.GenerateResponse("Request Failed");
            }
        }

        private void SendLockResponse()
        {
            // Shared reply for every handler that checks m_LockActivity.
            this.GenerateResponse("Server Is Locked");
        }
        private bool RunActivationProcess(string ActivationCode)
        {
            try
            {   
                Log2File("Activation Code received");
                // Whitespace and double quotes are refused because the code is appended to a
                // single Arguments string, where they could split it into several arguments or end
                // a quoted part; such a code returns false without starting TelraLio.exe. A null
                // code passes and yields the argument "Activate@".
                if (ActivationCode != null && ActivationCode.IndexOfAny(new char[] { ' ', '\t', '\r', '\n', '"' }) >= 0)
                    return false;
                Process p1 = new Process();
                p1.StartInfo.FileName = Path.Combine(this.apppath, "TelraLio.exe");
                p1.StartInfo.Arguments = "Activate@" + ActivationCode;
                p1.Start();
                p1.WaitForExit();
                // Success means a zero from ZCfrm's exit code; any exception, e.g. a missing
                // TelraLio.exe, returns false.
                return (ProcExitCode() == 0);
            }
            catch
            {
                return false;
            }
        }
        private string[] GetIncommingSocketData(string socketData, ref string CallType, ref bool callData)
        {
            try
            {
                // Drops anything before "<Data>"; without that tag IndexOf returns -1, Substring
                // throws, and the catch returns null with CallType still "".
                socketData = socketData.Substring(socketData.IndexOf("<Data>"));
                // Twenty-three slots, indices 0 to 22 as P_MakeTransaction reads them;
                // RunActivation and SID use only slot 0.
                string[] retArr = new string[23];

                XmlDocument xDoc = new XmlDocument();
                // With no resolver, external resources referenced by the request are not fetched
                // while it loads.
                xDoc.XmlResolver = null;
                // LoadXml needs a single well-formed root, so a request that is cut off or has
                // other elements after "</Data>" throws here.
                xDoc.LoadXml(socketData);
                CallType = GetElementFromXml(xDoc, "CallType");
                bool.TryParse(GetElementFromXml(xDoc, "State"), out callData);   // no State: false
                
                // Equals is ordinal and case-sensitive, matching the switch in
                // ProcessIncommingData.
                if (CallType.Equals("Transaction"))
                {
                    retArr[0] = GetElementFromXml(xDoc, "CardNum");
                    retArr[1] = GetElementFromXml(xDoc, "ValidityDate");
                    retArr[2] = GetElementFromXml(xDoc, "TransTotal");
                    retArr[3] = GetElementFromXml(xDoc, "NoOfPayments");
                    retArr[4] = GetElementFromXml(xDoc, "firstPayment");
                    retArr[5] = GetElementFromXml(xDoc, "otherPayments");
                    retArr[6] = GetElementFromXml(xDoc, "IsRefund");
                    retArr[7] = GetElementFromXml(xDoc, "currencyType");
                    retArr[8] = GetElementFromXml(xDoc, "creditType");
                    retArr[9] = GetElementFromXml(xDoc, "J");
                    retArr[10] = GetElementFromXml(xDoc, "isPointsTrans");
                    retArr[11] = GetElementFromXml(xDoc, "PointsSum");
                    retArr[12] = GetElementFromXml(xDoc, "PhoneNum");
                    retArr[13] = GetElementFromXml(xDoc, "HolderID");
                    retArr[14] = GetElementFromXml(xDoc, "CVV");
                    retArr[15] = GetElementFromXml(xDoc, "IsPresent");
                    retArr[16] = GetElementFromXml(xDoc, "extraData");
                    retArr[17] = GetElementFromXml(xDoc, "customerName");
                    retArr[18] = GetElementFromXml(xDoc, "customerAddress");
                    retArr[19] = GetElementFromXml(xDoc, "ClubOnCardCode");
                    retArr[20] = GetElementFromXml(xDoc, "CreditClubID");
                    retArr[21] = GetElementFromXml(xDoc, "ApprovalNum");
                    retArr[22] = GetElementFromXml(xDoc, "SID");
                }
                else if (CallType.Equals("RunActivation"))
                {
                    retArr[0] = GetElementFromXml(xDoc, "ActivationCode");
                }
                else if (CallType.Equals("SID"))
                {
                    retArr[0] = GetElementFromXml(xDoc, "SID");
                }
                else
                    return null;

                return retArr;
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "GetIncommingSocketData()");
                return null;
            }
        }
        private string GetElementFromXml(XmlDocument xmlDoc, string elName)
        {
            try
            {
                
                // Matches the tag anywhere in the document and takes the first hit, so a
                // duplicated element uses its first occurrence; a missing one gives "".
                XmlNodeList retData = xmlDoc.GetElementsByTagName(elName);
                if (retData.Count == 0)
                    return "";

                return retData[0].InnerText;
            }
            catch (Exception e)
            {
                this.LogErr(e, "GetElementFromXml");
                return "";
            }
        }
        /// <summary>
        /// Sends &lt;Data&gt;&lt;Key&gt;OK&lt;/Key&gt;&lt;/Data&gt;.
        /// </summary>
        private void GenerateResponse()
        {
            try
            {
                XmlElement xel;
                XmlDocument xrespDoc = new XmlDocument();
                XmlElement xrespEl = xrespDoc.CreateElement("Data");
                xel = xrespDoc.CreateElement("Key");
                xel.InnerText = "OK";
                xrespEl.AppendChild(xel);
                xrespDoc.AppendChild(xrespEl);
                this.SendDataToClient(xrespDoc);
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "GenerateResponse()");
            }
        }
        /// <summary>
        /// Same shape with data as the Key text; InnerText escapes markup characters, so "a&lt;b"
        /// is sent as "a&amp;lt;b".
        /// </summary>
        private void GenerateResponse(string data)
        {
            try
            {
                XmlElement xel;
                XmlDocument xrespDoc = new XmlDocument();
                XmlElement xrespEl = xrespDoc.CreateElement("Data");
                xel = xrespDoc.CreateElement("Key");
                xel.InnerText = data;
                xrespEl.AppendChild(xel);
                xrespDoc.AppendChild(xrespEl);
                this.SendDataToClient(xrespDoc);
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "GenerateResponse(data)");
            }
        }
        /// <summary>
        /// Builds one Data element with eleven children in a fixed order; the two int values are
        /// written with ToString.
        /// </summary>
        private void GenerateResponse(
            string cardNum, string ValidityDate, string ApprovalNum,
            int ReturnCode, string ReturnMessage, string cardName, string CardIssuerCode, string CardFinancerCode,
            string CardBrandCode, int ReferenceNumber, string NotePrintData)
        {
            try
            {
                XmlDocument xrespDoc = new XmlDocument();
                XmlElement xrespEl = xrespDoc.CreateElement("Data");
                XmlElement xel = xrespDoc.CreateElement("CardNum");
                xel.InnerText = cardNum;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("ValidityDate");
                xel.InnerText = ValidityDate;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("ApprovalNum");
                xel.InnerText = ApprovalNum;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("ReturnCode");
                xel.InnerText = ReturnCode.ToString();
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("ReturnMessage");
                xel.InnerText = ReturnMessage;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("cardName");
                xel.InnerText = cardName;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("CardIssuerCode");
                xel.InnerText = CardIssuerCode;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("CardFinancerCode");
                xel.InnerText = CardFinancerCode;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("CardBrandCode");
                xel.InnerText = CardBrandCode;
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("ReferenceNumber");
                xel.InnerText = ReferenceNumber.ToString();
                xrespEl.AppendChild(xel);

                xel = xrespDoc.CreateElement("NotePrintData");
                xel.InnerText = NotePrintData;
                xrespEl.AppendChild(xel);

                xrespDoc.AppendChild(xrespEl);

                this.SendDataToClient(xrespDoc);
                xrespDoc = null;
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "GenerateResponse(cardData)");
            }
        }
        private void SendDataToClient(XmlDocument XmlDoc)
        {
            try
            {
                // Logging goes through Log2File, which masks CardNum in the logged reply; the
                // document has no XML declaration, so InnerXml is only the Data element.
                Log2File("Sending response: " + XmlDoc.InnerXml);
                NetworkStream ClientStream = CurrentClient.GetStream();
                ClientStream.Write(this.m_Encoder.GetBytes(XmlDoc.InnerXml), 0, this.m_Encoder.GetBytes(XmlDoc.InnerXml).Length);
                Log2File("Response Sent");
                // The stream is closed right after the single reply; RunServer closes
                // CurrentClient afterwards.
                ClientStream.Close();
                ClientStream = null;
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "SendDataToClient");
            }
        }
        public void LogErr(Exception e, string str)
        {
            try
            {
                string errmsg;
                // Error log path is built with backslash separators under apppath.
                string LogFile = apppath + "\\ErrorLogs\\Sockets.Err";
                if (!Directory.Exists(Path.GetDirectoryName(LogFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                long curFileLength;
                if (!File.Exists(LogFile))
                    curFileLength = 0;
                else
                {
                    // Append mode is opened only to read the current size; the stream is closed
                    // again at once.
                    FileStream fTo = File.Open(LogFile, FileMode.Append);
                    curFileLength = fTo.Length;
                    fTo.Close();
                }

                // Over 262144 bytes the file is renamed to its day, hour, minute and second digits
                // plus ".txt", and the write below starts a new file.
                if (curFileLength > (256 * 1024))//256K
                    File.Move(LogFile, apppath + "\\ErrorLogs\\" + DateTime.Now.ToString("ddHHmmss") + ".txt");
                
                // DateTime.Now is turned into text in the current culture's format.
                errmsg = DateTime.Now + "  -  " + str + "\nError Message: " + e.Message +
                   "\n\nSource: " + e.Source + "\nStackTrace: " + e.StackTrace;
               
                TextWriter tw = new StreamWriter(LogFile, true);
                tw.WriteLine(errmsg);
                tw.Close();
                if (str != "Log2File")   // Log2File's own failure: it would fail again and call back here
                    Log2File("Error Occured! Please check ErrorLog");
            }
            catch (Exception)
            {
            }
        }
        public void Log2File(string str)
        {
            try
            {
                // With logging off, the whole method returns here, masking included.
                if (!this.makeLog)
                    return;

                try
                {
                    int pos1, pos2;
                    string cardNumSub;
                    // 9 is the length of "<CardNum>"; e.g. "<CardNum>1111222233334444</CardNum>"
                    // becomes "<CardNum>4444</CardNum>", and Replace swaps every occurrence of the
                    // full number in the string.
                    pos1 = str.IndexOf("<CardNum>");
                    pos2 = str.IndexOf("</CardNum>");
                    cardNumSub = str.Substring(pos1 + 9, pos2 - pos1 - 9);
                    if (cardNumSub.Length > 4)   // a shorter one shows no more than its last 4 digits
                        str = str.Replace(cardNumSub, cardNumSub.Substring(cardNumSub.Length - 4));

                    // 5 is the length of "<CVV>"; whatever lies between the tags becomes "XXX". A
                    // missing tag makes Substring throw, and the empty catch keeps str as it is at
                    // that point, so a string without CardNum skips the CVV step too.
                    pos1 = str.IndexOf("<CVV>");
                    pos2 = str.IndexOf("</CVV>");
                    str = str.Substring(0, pos1 + 5) + "XXX" + str.Substring(pos2);
                }
                catch
                {
                }

                string logmsg;
                string LogFile = apppath + "\\Log\\SocketEvents.Log";
                if (!Directory.Exists(Path.GetDirectoryName(LogFile)))
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFile));
                long curFileLength;
                
                if (!File.Exists(LogFile))            
                    curFileLength = 0;
                else
                {
                    FileStream fTo = File.Open(LogFile, FileMode.Append);
                    curFileLength = fTo.Length;
                    fTo.Close();
                }

                // Same 256 KB rotation as LogErr, inside the Log folder.
                if (curFileLength > (256 * 1024))//256K
                    File.Move(LogFile, apppath + "\\Log\\" + DateTime.Now.ToString("ddHHmmss") + ".txt");

                logmsg = DateTime.Now + "  -  " + str;
                TextWriter tw = new StreamWriter(LogFile, true);
                tw.WriteLine(logmsg);
                tw.Close();
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "Log2File");
            }
        }
        #endregion



        #region Context menu Functions
        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {        
        }
        private void FrmSocket_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Answering No cancels the close; this also covers Close Server in the tray menu,
            // since CloseServer_Click goes through Close.
            if (MessageBox.Show("האם לסגור את שרת האשראי?", "שרת אשראי", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }
            
            // Runs before the form closes, so the listener is stopped and its thread aborted
            // first.
            this.StopRun();

            this.Log2File("Closing Server Application");
        }
        private void StopRun()
        {
            Log2File("Stopping Server");
            // Stop releases the port, then Abort ends the polling loop.
            Server.Stop();
            listenThread.Abort();
            Log2File("Server Stopped!");
        }
        private void FrmSocket_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the window, leaving only the tray icon.
            if (this.WindowState == FormWindowState.Minimized)
                this.Hide();          
        }
        private void ViewStatus_Click(object sender, EventArgs e)
        {
            this.ViewServer();
        }
        private void ViewServer()
        {
            this.Show();
            // Restores a minimized window after showing it.
            this.WindowState = FormWindowState.Normal;
        }
        private void ResetServer_Click(object sender, EventArgs e)
        {
            // Only sets the flag; RunServer carries out the reset on its own thread after the
            // current request, if any, and its 100 ms pause.
            this.act_reset = true;
        }
        private void ResetServerState()
        {
            try
            {
                // Stopping and starting the same listener keeps its port; errors are logged and
                // also shown in a message box.
                this.Server.Stop();
                this.Server.Start();
            }
            catch (Exception ex)
            {
                this.LogErr(ex, "ResetServerState()");
                MessageBox.Show("Error Resetting Server!");
            }
        }
        private void CloseServer_Click(object sender, EventArgs e)
        {
            // Goes through FrmSocket_FormClosing, so the user is asked to confirm.
            this.Close();
        }
        private void notifyIcon1_MouseClick(object sender, MouseEventArgs e)
        {
        }
        private void RightClickMenu_MouseClick(object sender, MouseEventArgs e)
        {
        }
        private void RightClickMenu_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Hides the menu once an item is chosen.
            this.RightClickMenu.Visible = false;
        }
        private void closeMenuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.RightClickMenu.Visible = false;
        }

        #endregion


    }
}
