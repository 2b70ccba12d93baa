/*
 * Drives a separate GarveNia program through files in a shared folder. Each public call builds a
 * small XML document under a Data root and saves it as the request file. It then polls for the
 * reply file the other program writes, reads that file and deletes it. The constructor starts
 * GarveNia when no such process is found, and SetPath moves both file paths and the log folder
 * together. Polling sleeps 500 ms per turn and calls Application.DoEvents, so a Windows Forms
 * caller keeps handling messages while it waits, and failures are logged through LogErr rather
 * than thrown.
 */
namespace DotNet11API
{
    using System;
    using System.Xml;
    using System.IO;
    using System.Diagnostics;


    /// <summary>
    /// Every method uses the same two file paths, so one call must finish before the next starts;
    /// otherwise a reply could be read by the wrong request.
    /// </summary>
    public class clsRun
	{

/////////////////////////////////////
        private string apppath = "C:\\TelraLio\\TelraLio";
        private string m_InFileName = "ZcTransFile.Dat";
        private string m_OutFileName = "ZcResonse.Dat";
        /// <summary>
        /// Full request and reply paths built from apppath; the constructor and SetPath rebuild
        /// both together so they always point into the same folder.
        /// </summary>
        private string m_FullFileName;
        private string m_OutputFileName;
        /// <summary>
        /// Limit in seconds for the waiting loops; with 500 ms sleeps, the TotalSeconds checks
        /// below allow roughly 60 polls before giving up.
        /// </summary>
        private int m_ResponseTimeOut = 30; // Seconds
/////////////////////////////////////

        public clsRun()
        {
            // WakeUpService runs before any SetPath call can happen, so GarveNia is looked for and
            // started from this default folder.
            m_FullFileName = apppath + "\\" + m_InFileName ;
            m_OutputFileName = apppath + "\\" + m_OutFileName;
            WakeUpService();
        }

        /// <summary>
        /// Only rebuilds the paths; it neither checks that the folder exists nor starts GarveNia
        /// there. LogErr also reads apppath, so the error log moves with it.
        /// </summary>
        public void SetPath(string path)
        {
            apppath = path;
            m_FullFileName = apppath + "\\" + m_InFileName ;
            m_OutputFileName = apppath + "\\" + m_OutFileName;
        }


        /// <summary>
        /// Starts GarveNia.exe from apppath unless a process of that name, or a mono process that
        /// has GarveNia.exe loaded as a module, is already running; the constructor calls it once.
        /// </summary>
        public void WakeUpService()
        {
            try
            {
                Process[] RunningProc;
                try
                {
                    // GetProcessesByName matches the process name without the .exe extension.
                    RunningProc = Process.GetProcessesByName("GarveNia");
                    if( RunningProc.Length > 0)
                        return;   // already running
                    // Under Mono another managed program's process has the runtime's name (mono-sgen): look for GarveNia.exe in its modules
                    foreach (Process p in Process.GetProcesses())
                        try { if (p.ProcessName.StartsWith("mono")) foreach (ProcessModule m in p.Modules) if (m.ModuleName.Equals("GarveNia.exe", StringComparison.OrdinalIgnoreCase)) return; } catch { }
                }
                catch(Exception err)
                {
                    // If the check throws, the error is logged and control falls through to the
                    // start below, so a failed check still launches a new instance.
                    LogErr(err,"From WakeUpService-GetProcessesByName()");
                }

                Process GarveNia = new Process();
                // This sets the current directory of the whole calling process, not just the
                // child's, so later relative paths in the caller resolve against apppath.
                System.Environment.CurrentDirectory = apppath;

                GarveNia.StartInfo.FileName = Path.Combine(apppath, "GarveNia.exe");
                // The child is started through the shell and not waited for; a request written
                // right after construction simply sits in the polling loop until the program
                // answers.
                GarveNia.StartInfo.UseShellExecute = true;
                GarveNia.Start();
            }
            catch(Exception err)
            {
                LogErr(err,"From WakeUpService()");
            }
        }


        /// <summary>
        /// Plain sale or refund. It forwards to MakeFullTransaction with one payment, zero split
        /// amounts, currencyType 1, creditType 1, J 0, no points, card present and empty extra
        /// fields. It then discards the issuer, financer and brand codes and the print notes from
        /// the reply.
        /// </summary>
        public bool MakeTransaction(ref string CardNum, ref string ValidityDate, float TransTotal, 
                                    bool IsRefund, string PhoneNum, string HolderID, 
                                    string CVV, ref string ApprovalNum,ref int ReturnCode, 
                                    ref string ReturnMessage, ref string cardName,
                                    ref int ReferenceNumber)
        {
            string CardIssuerCode="";
            string CardFinancerCode="";
            string CardBrandCode="";
            string Notes="";

            // ApprovalNum goes both ways: its current value is sent in the request's ApprovalNum
            // element and then replaced from the reply.
            return MakeFullTransaction(ref CardNum, ref ValidityDate, TransTotal, 
                               1, 0, 0, IsRefund, 1, 1,
                               0, false, 0, PhoneNum, HolderID, 
                               CVV, true, "", "", "", "", "",
                               ref ApprovalNum, ref ReturnCode, 
                               ref ReturnMessage, ref cardName,
                               ref CardIssuerCode, ref CardFinancerCode, ref CardBrandCode,
                               ref ReferenceNumber,ref Notes);

        }


        /// <summary>
        /// Returns true only when the reply's ReturnCode is 0. ReturnCode -3 means no reply arrived
        /// in time, and -4 means an exception was caught here or while reading the reply. Any other
        /// code comes from the reply itself, and the ref card fields are overwritten from it.
        /// </summary>
        public bool MakeFullTransaction(ref string CardNum, ref string ValidityDate, 
                                        float TransTotal, int NoOfPayments,float firstPayment, 
                                        float otherPayments, bool IsRefund,int currencyType,
                                        int creditType, int J, bool isPointsTrans, float PointsSum, 
                                        string PhoneNum, string HolderID, string CVV, bool IsPresent,
                                        string exrtaData, string customerName, string customerAddress,
                                        string ClubOnCardCode, string CreditClubID,
                                        ref string ApprovalNum, ref int ReturnCode, 
                                        ref string ReturnMessage, ref string cardName,
                                        ref string CardIssuerCode, ref string CardFinancerCode, ref string CardBrandCode,
                                        ref int ReferenceNumber, ref string NotePrintData)
        {
            DateTime StartTime;
            try
            {
                XmlDocument Request = new XmlDocument();

                // Amounts are written with float.ToString, which follows the current culture, so
                // 12.5 becomes "12.5" or "12,5" depending on the machine's settings.
                GenerateRequestFile(ref Request, CardNum, ValidityDate, TransTotal, NoOfPayments,firstPayment, otherPayments,
                                     IsRefund, currencyType, creditType,
                                     J, isPointsTrans, PointsSum, PhoneNum, HolderID, CVV,
                                     IsPresent, exrtaData, customerName, customerAddress,
                                     ClubOnCardCode, CreditClubID, ApprovalNum);

                DeleteOutputFile();   // a reply left by an earlier request that timed out is not this one's
                // Save overwrites any request file already at this path.
                Request.Save(m_FullFileName);

                StartTime = DateTime.Now;
                // Polls every 500 ms; on timeout it returns -3 without reading anything, and the
                // request file stays where it was written.
                while (File.Exists(m_OutputFileName) == false)
                {
                    System.Threading.Thread.Sleep(500);    // Wait a little , let server make the response
                    System.Windows.Forms.Application.DoEvents();

                    // check time out
                    if (DateTime.Now.Subtract(StartTime).Seconds > m_ResponseTimeOut)
                    {
                        ReturnCode = -3;
                        ReturnMessage = "אין תגובה משרת הסליקה" + "\n" + "אנא פנו למוקד השירות לטיפול בבעיה";
                        return false;
                    }
                }
                System.Threading.Thread.Sleep(1000); // wait a second for file to close from another process

                // The whole reply is read into a string and the reader closed before deleting, so
                // this process holds no handle on the file when DeleteOutputFile runs.
                StreamReader Fr = File.OpenText(m_OutputFileName);
                String Sfile = Fr.ReadToEnd();
                Fr.Close();
                Fr = null;
                System.Threading.Thread.Sleep(1000);

                // Removing the reply right after reading lets the next call's wait see only its
                // own reply.
                DeleteOutputFile();

                XmlDocument XmlResponse = new XmlDocument();
                // LoadXml throws on text that is not well-formed XML, which lands in the catch
                // below and yields -4.
                XmlResponse.LoadXml(Sfile);

                // A missing ReturnCode or ReferenceNumber element arrives as an empty string and
                // Convert.ToInt32 then throws; ProcessResponseFile sets -4 itself, so the test
                // below returns false.
                ProcessResponseFile(XmlResponse, ref CardNum, ref ValidityDate,
                                    ref ApprovalNum, ref ReturnCode, ref ReturnMessage,
                                    ref cardName, ref CardIssuerCode,
                                    ref CardFinancerCode, ref CardBrandCode,
                                    ref ReferenceNumber, ref NotePrintData);
                    

                if (ReturnCode == 0)
                    return true;
                else
                    return false;
            }
            catch (Exception err)
            {
                LogErr(err, "MakeFullTransaction()");
                ReturnCode = -4;
                ReturnMessage = "תקלה בביצוע הסליקה" + "\n" + "אנא פנו למוקד השירות לטיפול בבעיה";
                return false;
            } 
        }


        /// <summary>
        /// Sends a TransmitShvaData call and waits up to m_ResponseTimeOut seconds for a reply. The
        /// reply's content is never read, and the caller is not told whether one arrived.
        /// </summary>
        public void TransmitShvaData()
        {
            try
            {
                XmlDocument Request = new XmlDocument();
                XmlElement El = Request.CreateElement("Data");

                /////////////////////////
                CreateElement(ref Request, ref El, "CallType", "TransmitShvaData");
                // State is always "False" for this call.
                CreateElement(ref Request, ref El, "State", "False");
                /////////////////////////

                Request.AppendChild(El);
                DeleteOutputFile();   // a reply left by an earlier request that timed out is not this one's
                Request.Save(m_FullFileName);
                DateTime StartTime = DateTime.Now;
                // Ends either when the reply appears or once more than 30 seconds have passed;
                // both paths then clear the reply path.
                while( File.Exists(m_OutputFileName) == false && DateTime.Now.Subtract(StartTime).TotalSeconds <= m_ResponseTimeOut)
                {
                    System.Threading.Thread.Sleep(500);    // Wait a little , let server make the response
                    System.Windows.Forms.Application.DoEvents();
                }
                // Whether or not a reply came, the reply path is cleared; a reply that shows up
                // later is removed by the next call's DeleteOutputFile before that call saves its
                // request.
                DeleteOutputFile();
            }
            catch (Exception err)
            {
                LogErr(err, "TransmitShvaData()");
            } 
             
        }


        /// <summary>
        /// Asks GarveNia to turn hard copies on or off. state goes out as bool.ToString(), so
        /// "True" or "False", and the reply is awaited like TransmitShvaData's and then thrown
        /// away.
        /// </summary>
        public void ProduceHardCopies(bool state)
        {
            try
            {
                XmlDocument Request = new XmlDocument();
                XmlElement El = Request.CreateElement("Data");

                /////////////////////////
                CreateElement(ref Request, ref El, "CallType", "ProduceHardCopies");
                CreateElement(ref Request, ref El, "State", state.ToString());
                /////////////////////////

                Request.AppendChild(El);
                DeleteOutputFile();   // a reply left by an earlier request that timed out is not this one's
                Request.Save(m_FullFileName);
                DateTime StartTime = DateTime.Now;
                while( File.Exists(m_OutputFileName) == false && DateTime.Now.Subtract(StartTime).TotalSeconds <= m_ResponseTimeOut)
                {
                    System.Threading.Thread.Sleep(500);    // Wait a little , let server make the response
                    System.Windows.Forms.Application.DoEvents();
                }
                DeleteOutputFile();
            }
            catch (Exception err)
            {
                LogErr(err, "ProduceHardCopies()");
            } 
             
        }

        /// <summary>
        /// Returns the text of the first Key element in the reply, or an empty string when that
        /// element is missing or any step fails.
        /// </summary>
        public string GetProductKey()
        {
            try
            {
                XmlDocument Request = new XmlDocument();
                XmlElement El = Request.CreateElement("Data");

                /////////////////////////
                CreateElement(ref Request, ref El, "CallType", "GetProductKey");
                CreateElement(ref Request, ref El, "State", "true");
                /////////////////////////

                Request.AppendChild(El);
                DeleteOutputFile();   // a reply left by an earlier request that timed out is not this one's
                Request.Save(m_FullFileName);
                DateTime StartTime = DateTime.Now;
                while (File.Exists(m_OutputFileName) == false && DateTime.Now.Subtract(StartTime).TotalSeconds <= m_ResponseTimeOut)
                {
                    System.Threading.Thread.Sleep(500);    // Wait a little , let server make the response
                    System.Windows.Forms.Application.DoEvents();
                }

                // If the wait ended by timeout, no reply file exists, File.OpenText throws
                // FileNotFoundException, and the catch returns an empty string.
                StreamReader Fr = File.OpenText(m_OutputFileName);
                String Sfile = Fr.ReadToEnd();
                Fr.Close();
                Fr = null;

                DeleteOutputFile();

                XmlDocument XmlResponse = new XmlDocument();
                XmlResponse.LoadXml(Sfile); 
                return ProcessActivationFile(XmlResponse);
            }
            catch (Exception err)
            {
                LogErr(err, "GetProductKey()");
                return "";
            } 
        }

        /// <summary>
        /// Sends the activation code and returns true only when the reply's Key element converts to
        /// true.
        /// </summary>
        public bool RunActivation(string code)
        {
            try
            {
                XmlDocument Request = new XmlDocument();
                XmlElement El = Request.CreateElement("Data");

                /////////////////////////
                CreateElement(ref Request, ref El, "CallType", "RunActivation");
                CreateElement(ref Request, ref El, "State", "true");
                CreateElement(ref Request, ref El, "ActivationCode", code);
                /////////////////////////

                Request.AppendChild(El);
                Request.Save(m_FullFileName);
                while (File.Exists(m_OutputFileName) == false)
                {
                    System.Threading.Thread.Sleep(500);    // Wait a little , let server make the response
                    System.Windows.Forms.Application.DoEvents();
                }
                System.Threading.Thread.Sleep(1000);

                StreamReader Fr = File.OpenText(m_OutputFileName);
                String Sfile = Fr.ReadToEnd();
                Fr.Close();
                Fr = null;

                DeleteOutputFile();

                XmlDocument XmlResponse = new XmlDocument();
                XmlResponse.LoadXml(Sfile);
                // Convert.ToBoolean accepts "true" or "false" in any letter case; any other text,
                // including an empty Key, throws and ProcessRunActivationResult returns false.
                return ProcessRunActivationResult(XmlResponse);
            }
            catch (Exception err)
            {
                LogErr(err, "RunActivation()");
                return false;
            }
        }

        /// <summary>
        /// Clears the reply path. File.Delete does nothing when the file is absent. If it throws,
        /// for example while the other program still holds the file, the method waits a second and
        /// renames the file with a ddMMyyyyHHmmss and .tmp suffix so the polling loops stop seeing
        /// it. A failure of the rename is only logged.
        /// </summary>
        private void DeleteOutputFile()
        {
            try
            {
                try
                {
                    File.Delete(m_OutputFileName);
                }
                catch
                {
                    System.Threading.Thread.Sleep(1000);
                }
                if (File.Exists(m_OutputFileName))
                    File.Move(m_OutputFileName, m_OutputFileName + DateTime.Now.ToString("ddMMyyyyHHmmss") + ".tmp");
            }
            catch (Exception err)
            {
                LogErr(err, "Delete of : " + m_OutputFileName + " Failed");
            }
        }


        ///////////////////////////////// XML Build Functions //////////////////////////////

		/// <summary>
		/// Populate request XML document
		/// </summary>
		private void GenerateRequestFile(ref XmlDocument XmlDoc, string CardNum, string ValidityDate, float TransTotal, 
                        int NoOfPayments, float firstPayment, float otherPayments, bool IsRefund, int currencyType,
                        int creditType, int J, bool isPointsTrans, float PointsSum, string PhoneNum, string HolderID, 
                        string CVV, bool IsPresent, string exrtaData, string customerName, string customerAddress, 
                        string ClubOnCardCode, string CreditClubID, string ApprovalNum)
		{
            try
            {
                // Every field becomes a text child of a single Data root, led by the same CallType
                // and State pair that the other request builders write.
                XmlElement El = XmlDoc.CreateElement("Data");

                /////////////////////////
                CreateElement(ref XmlDoc, ref El, "CallType", "Transaction");
                CreateElement(ref XmlDoc, ref El, "State", "False");
                CreateElement(ref XmlDoc, ref El, "CardNum", CardNum);
                CreateElement(ref XmlDoc, ref El, "ValidityDate", ValidityDate);
                CreateElement(ref XmlDoc, ref El, "TransTotal", TransTotal.ToString());
                CreateElement(ref XmlDoc, ref El, "NoOfPayments", NoOfPayments.ToString());
                CreateElement(ref XmlDoc, ref El, "firstPayment", firstPayment.ToString());
                CreateElement(ref XmlDoc, ref El, "otherPayments", otherPayments.ToString());
                CreateElement(ref XmlDoc, ref El, "IsRefund", IsRefund.ToString());
                CreateElement(ref XmlDoc, ref El, "currencyType", currencyType.ToString());
                CreateElement(ref XmlDoc, ref El, "creditType", creditType.ToString());
                CreateElement(ref XmlDoc, ref El, "J", J.ToString());
                CreateElement(ref XmlDoc, ref El, "isPointsTrans", isPointsTrans.ToString());
                CreateElement(ref XmlDoc, ref El, "PointsSum", PointsSum.ToString());
                CreateElement(ref XmlDoc, ref El, "PhoneNum", PhoneNum);
                CreateElement(ref XmlDoc, ref El, "HolderID", HolderID);
                CreateElement(ref XmlDoc, ref El, "CVV", CVV);
                CreateElement(ref XmlDoc, ref El, "IsPresent", IsPresent.ToString());
                // The parameter exrtaData is written under the tag extraData.
                CreateElement(ref XmlDoc, ref El, "extraData", exrtaData);
                CreateElement(ref XmlDoc, ref El, "customerName", customerName);
                CreateElement(ref XmlDoc, ref El, "customerAddress", customerAddress);
                CreateElement(ref XmlDoc, ref El, "ClubOnCardCode", ClubOnCardCode);
                CreateElement(ref XmlDoc, ref El, "CreditClubID", CreditClubID);
                CreateElement(ref XmlDoc, ref El, "ApprovalNum", ApprovalNum);
                /////////////////////////

                XmlDoc.AppendChild(El);
            }
            catch (Exception e)
            {
                LogErr(e, "GenerateRequestFile");
            }
		}

		/// <summary>
		/// Appends one child element with elValue as its text. InnerText escapes characters such as
		/// &lt; and &amp;. An invalid tag name throws, is logged, and leaves that field out of the
		/// request.
		/// </summary>
		private void CreateElement(ref XmlDocument XmlDoc, ref XmlElement El, string elName, string elValue)
		{
            try
            {
                XmlElement El2 = XmlDoc.CreateElement(elName);
                El2.InnerText = elValue;
                El.AppendChild(El2);
            }
            catch (Exception e)
            {
                LogErr(e, "CreateElement");
            }
		}


        ///////////////////////////////// XML Process Functions ///////////////////////////

        private void ProcessResponseFile(XmlDocument XmlResponse, ref string CardNum, ref string ValidityDate,
                                            ref string ApprovalNum, ref int ReturnCode, ref string ReturnMessage, 
                                            ref string cardName, ref string CardIssuerCode, 
                                            ref string CardFinancerCode, ref string CardBrandCode, 
                                            ref int ReferenceNumber, ref string NotePrintData)
        {
            try
            {
                // Fields are copied in order, so if ReturnCode fails to convert, CardNum,
                // ValidityDate and ApprovalNum already hold the reply's values while the later
                // ones keep what the caller passed in.
                CardNum = GetElementFromXml(XmlResponse,"CardNum");
                ValidityDate = GetElementFromXml(XmlResponse,"ValidityDate");
                ApprovalNum = GetElementFromXml(XmlResponse,"ApprovalNum");
                // An absent ReturnCode element arrives as "", which Convert.ToInt32 rejects with a
                // FormatException.
                ReturnCode = Convert.ToInt32(GetElementFromXml(XmlResponse,"ReturnCode"));
                ReturnMessage =  GetElementFromXml(XmlResponse,"ReturnMessage");
                cardName =  GetElementFromXml(XmlResponse,"cardName");
                CardIssuerCode = GetElementFromXml(XmlResponse,"CardIssuerCode");
                CardFinancerCode = GetElementFromXml(XmlResponse,"CardFinancerCode");
                CardBrandCode = GetElementFromXml(XmlResponse,"CardBrandCode");
                ReferenceNumber = Convert.ToInt32(GetElementFromXml(XmlResponse,"ReferenceNumber"));
                NotePrintData =  GetElementFromXml(XmlResponse,"NotePrintData");

            }
            catch (Exception err)
            {
                // Concatenating the XmlDocument writes its type name to the log, not its content.
                LogErr(err, "ProcessResponseFile , " + XmlResponse);
                ReturnCode = -4;
                ReturnMessage = "תקלה בביצוע הסליקה" + "\n" + "אנא פנו למוקד השירות לטיפול בבעיה";
            }
        }
        /// <summary>
        /// Returns the first Key element's text, or "" when no such element exists.
        /// </summary>
        private string ProcessActivationFile(XmlDocument XmlResponse)
        {
            try
            {
                return GetElementFromXml(XmlResponse,"Key");
            }
            catch (Exception err)
            {
                LogErr(err, "ProcessActivationFile");
                return "";
            }
        }
        private bool ProcessRunActivationResult(XmlDocument XmlResponse)
        {
            try
            {
                return Convert.ToBoolean(GetElementFromXml(XmlResponse,"Key"));
            }
            catch (Exception err)
            {
                LogErr(err, "ProcessRunActivationResult");
                return false;
            }
        }

        /// <summary>
        /// GetElementsByTagName searches the whole document at any depth, so the first match in
        /// document order wins and nesting is ignored. A missing tag yields "" and an exception
        /// yields null.
        /// </summary>
        private string GetElementFromXml(XmlDocument xmlDoc, string elName)
        {
            try
            {
                XmlNodeList ElemList = xmlDoc.GetElementsByTagName(elName);
                if (ElemList.Count == 0)
                    return "";
                else
                    return ElemList[0].InnerText;
            }
            catch (Exception err)
            {
                LogErr(err, "GetElementFromXml");
                return null;
            }
        }


        /// <summary>
        /// Appends a timestamped entry to ErrorLogs\DotNet11API.Err under apppath, creating the
        /// folder as needed. The entry holds the context string, message, source and stack trace.
        /// The method swallows its own errors, which matters because every catch block in this
        /// class calls it.
        /// </summary>
        public void LogErr(Exception e, string str)
        {
            try
            {
                string sTrace;
                
                // Open the log file for append. 
                string Path = apppath +"\\ErrorLogs\\DotNet11API.Err";
                
                if (!Directory.Exists(System.IO.Path.GetDirectoryName(Path)))
                    Directory.CreateDirectory(System.IO.Path.GetDirectoryName(Path));
                
                long len = 0;
                if (File.Exists(Path) == true)
                {
                    // Opening in Append mode here only reads the current length; the stream is
                    // closed again before anything is written.
                    FileStream fs = File.Open(Path, FileMode.Append);
                    len =  fs.Length;
                    fs.Close();
                }
                // Once the log passes 256*1024 = 262144 bytes it is renamed to a ddHHmmss.txt
                // name, and the write below starts a fresh file. For example, a 300000-byte log is
                // moved aside, while a 200000-byte one is appended to.
                if (len > 256*1024)
                    File.Move(Path,apppath + "\\ErrorLogs\\" + DateTime.Now.ToString("ddHHmmss") + ".txt");
                
                sTrace = DateTime.Now + "  -  " + str + "\nError Message: " + 
                            e.Message + "\n\nSource: " + e.Source +
                            "\nStackTrace: " + e.StackTrace;
                
                // With append set to true, StreamWriter creates the file when the rename above
                // left none.
                TextWriter w = new StreamWriter(Path, true);
                w.WriteLine(sTrace);
                w.Close();
            }
            catch (Exception)
            {
                // do nothing
            }
        }
    }
}
