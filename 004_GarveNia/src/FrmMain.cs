/*
 * Runs a hidden tray-icon server that exchanges requests with another program through XML files in
 * its own folder. A WinForms timer calls StartPolling every half second. When the request file
 * appears, polling pauses and the file is read and deleted. GetIncommingFileData then parses its
 * call type and fields, and ProcessIncommingFile sends the call to the TelraLio.FrmMain instance
 * and writes a reply with one of the GenerateResponseFile overloads. On load, a TelraLio.exe check
 * decides m_LockActivity, which turns transaction, print and transmit requests into a "false"
 * reply while key, activation and file-generation requests still run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace GarveNia
{
    public partial class FrmMain : Form
    {
        private string apppath;
        private string m_InFileName = "ZcTransFile.Dat";
        private string m_OutFileName = "ZcResonse.Dat";
        private string m_FullFileName;
        private string m_OutputFileName;
        /// <summary>
        /// Set to true only by CheckForAppValidity, and nothing in this class clears it, so once
        /// locked the server stays locked until the process restarts.
        /// </summary>
        private bool m_LockActivity;
        /// <summary>
        /// Every transaction, print, key and exit-code request goes through this single instance,
        /// created together with the form.
        /// </summary>
        private TelraLio.FrmMain ZCfrm = new TelraLio.FrmMain(true);


        public FrmMain()
        {
            InitializeComponent();
            // Request, reply and log paths all sit beside the executing assembly; the paths below
            // are joined with a backslash, so they follow Windows separators.
            apppath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            m_FullFileName = apppath + @"\" + m_InFileName;
            m_OutputFileName = apppath + @"\" + m_OutFileName;
        }




        private void FrmMain_Load(object sender, EventArgs e)
        {
            // Clears any reply left by an earlier run before polling starts, so a stale answer is
            // not left in place for the next request.
            DeleteFile(m_OutputFileName);
            // The timer ticks on the UI thread, and the check below blocks that thread until
            // TelraLio.exe exits, so no request is handled before m_LockActivity is decided.
            TmrRun.Enabled = true;
            CheckForAppValidity();
        }


        private void CheckForAppValidity()
        {
            try
            {
                // Launches TelraLio.exe with "checkreg" and blocks until it exits; the outcome is
                // then taken from ZCfrm.GetProcExitCode, not from this process object.
                System.Diagnostics.Process regSrv = new System.Diagnostics.Process();
                regSrv.StartInfo.FileName = Path.Combine(apppath, "TelraLio.exe");
                regSrv.StartInfo.Arguments = "checkreg";
                regSrv.Start();
                regSrv.WaitForExit();
                // Any nonzero value locks the server with a red panel; zero leaves the lime
                // "Running" state set in the designer.
                if (ProcExitCode() != 0)
                {
                    m_LockActivity = true;
                    panel1.BackColor = Color.Red;
                    label1.Text = "Server State: Down";
                }
            }
            catch (Exception)
            {
                // Any launch failure, such as a missing TelraLio.exe, also locks, but shows purple
                // and "Error" so the two cases can be told apart.
                m_LockActivity = true;
                panel1.BackColor = Color.Purple;
                label1.Text = "Server State: Error";
            }
        }

        private int ProcExitCode()
        {
            return ZCfrm.GetProcExitCode();
        }



        
        private void FrmMain_Shown(object sender, EventArgs e)
        {
            // Hides the window as soon as it is first shown, leaving only the tray icon;
            // double-clicking the icon shows it again and minimizing hides it.
            Hide();
        }


        /// <summary>
        /// If the transaction file exists, stop polling, wait 200 milliseconds,
        /// process the file and start polling again.
        /// </summary>
		private void StartPolling()
		{
			try 
			{
				if (!File.Exists(m_FullFileName)) 
				{
					//If not exist transaction file .
					return;
				}
                // Disabling the timer keeps further ticks from starting another read while this
                // request is handled.
                TmrRun.Enabled = false;  //Stop polling;
				Thread.Sleep(200);
				ProcessIncommingFile(m_FullFileName);
                TmrRun.Enabled = true;  //Start polling again;
			} 
			catch (Exception ex) 
			{
				// ProcessIncommingFile catches its own exceptions, so this path mostly covers
				// failures in the existence check or the wait; polling is resumed either way.
				LogErr(ex, "StartPolling()");
                TmrRun.Enabled = true;  //ReStart polling again;
			}
		}
		
		private void ProcessIncommingFile(string fn) 
		{
			try 
			{
				string fileContent = "";
				// The request file is deleted right after reading and before parsing, so a
				// malformed request is dropped rather than retried on every tick.
				fileContent = File.ReadAllText(fn);

				//Very important Delete the request file after file is read into string.
				DeleteFile(fn);

				//Read parameters ------------------------------------
				string callType="";
				bool callData= false;
				// dataArray is null for any call type other than Transaction or RunActivation, and
				// callType keeps whatever was parsed before a parse error.
				string[] dataArray = GetIncommingFileData(fileContent, ref callType, ref callData);

                // When m_LockActivity is true, this and the print branch are skipped, no later
                // branch matches, and control reaches the final check that replies "false".
                if (callType.Equals("TransmitShvaData") && !m_LockActivity)
                {
                    ZCfrm.TransmitShvaData();
 
 					// An empty Data element is the only reply for transmit and print requests.
 					GenerateResponseFile();
                    
                }

                else if (callType.Equals("ProduceHardCopies") && !m_LockActivity)
                {
                    ZCfrm.ProducePrints(callData);
 
 					GenerateResponseFile();
                    
                }

                else if (callType.Equals("GetProductKey"))
                {
                    //Get Product Key:
					string UK = ZCfrm.GetUK();
					// Returning here skips the lock check below, so the key is answered even when
					// the server is locked; the activation and file-generation branches return
					// early the same way.
					GenerateResponseFile(UK);
                    return;
                }
                else if (callType.Equals("RunActivation"))
                {
					string activationCode = dataArray[0];
                    bool ActivationRun = RunActivationProcess(activationCode);
					// The reply comes from bool.ToString, so the Key element holds "True" or
					// "False".
					GenerateResponseFile(ActivationRun.ToString());
                    return;
                }

                else if (callType.StartsWith("RunGenFile"))
                {
					string VteTypeStr = "";
				    if (callType.Contains("@"))
				    {
				        // Everything after the first '@' is passed on: "RunGenFile@3" gives "3",
				        // and plain "RunGenFile" gives an empty string; this branch writes no
				        // reply.
				        VteTypeStr = callType.Substring(callType.IndexOf("@")+1);
				    }
                    
                    ZCfrm.ActiveGenFileApp(VteTypeStr);
                    return;
                }

                else if (!m_LockActivity)
                {
                    //provides the transation:
					string cardNum = dataArray[0];
					string ValidityDate = dataArray[1];
					// A missing element arrives as an empty string, which makes these conversions
					// throw, so the request is logged and left without a reply; numbers are parsed
					// with the current culture.
					float TransTotal = Convert.ToSingle(dataArray[2]);
					int NoOfPayments = Convert.ToInt32(dataArray[3]);
					float firstPayment = Convert.ToSingle(dataArray[4]);
					float otherPayments = Convert.ToSingle(dataArray[5]);
					bool IsRefund = Convert.ToBoolean(dataArray[6]); //bool
					int currencyType = Convert.ToInt32(dataArray[7]);
					int creditType = Convert.ToInt32(dataArray[8]);
					int J = Convert.ToInt32(dataArray[9]);
					bool isPointsTrans =  Convert.ToBoolean(dataArray[10]);  //Points bool
					float PointsSum = Convert.ToSingle(dataArray[11]); //Points Sum only if points transaction.
					string PhoneNum = dataArray[12];
					string HolderID = dataArray[13];
					string CVV = dataArray[14];
					bool IsPresent = Convert.ToBoolean(dataArray[15]);
					string extraData = dataArray[16];
					string customerName = dataArray[17];
					string customerAddress = dataArray[18];
					string ClubOnCardCode = dataArray[19];
					string CreditClubID = dataArray[20];
					string ApprovalNum = dataArray[21];

					
					//Return data:
					int ReturnCode=0;
					string ReturnMessage="";
					string cardName="";
					string CardIssuerCode="";
					string CardFinancerCode="";
					string CardBrandCode="";
					int ReferenceNumber=0;
					string NotePrintData="";
					
					//RunTransaction: 
					ZCfrm.RunTransactionNoGUI(ref cardNum, ref ValidityDate, TransTotal, NoOfPayments, firstPayment, otherPayments, IsRefund, 
						currencyType, creditType, J , isPointsTrans, PointsSum, PhoneNum, HolderID, CVV , IsPresent, extraData, 
						customerName, customerAddress, ClubOnCardCode, CreditClubID ,ref ApprovalNum, ref ReturnCode, ref ReturnMessage, ref cardName, 
						ref CardIssuerCode, ref CardFinancerCode, ref CardBrandCode, ref ReferenceNumber, ref NotePrintData);

					// cardNum, ValidityDate and ApprovalNum were passed by ref, so the reply
					// carries the values as the transaction left them.
					GenerateResponseFile(cardNum, ValidityDate, ApprovalNum, ReturnCode, ReturnMessage, cardName, 
						CardIssuerCode, CardFinancerCode, CardBrandCode, ReferenceNumber, NotePrintData);

                }

                // Reached only by requests that did not return early, so with the lock set every
                // transaction, print or transmit request, and any unknown call type, gets "false".
                if (m_LockActivity) //Block all noGui transactions!!!!
                {
                    GenerateResponseFile("false");
                }
            } 
			catch(Exception ex) 
			{
				LogErr(ex,"ProcessIncommingFile()");
			}
		}

        private bool RunActivationProcess(string ActivationCode)
        {
            //Activate
            try
            {
                // Quotes are stripped and trailing backslashes trimmed so the code stays inside
                // one quoted argument, since a trailing backslash would escape the closing quote:
                // ab"c\ becomes abc and the argument "Activate@abc"; null becomes empty.
                string safeCode = (ActivationCode ?? "").Replace("\"", "").TrimEnd('\\');
                System.Diagnostics.Process regSrv = new System.Diagnostics.Process();
                regSrv.StartInfo.FileName = Path.Combine(apppath, "TelraLio.exe");
                regSrv.StartInfo.Arguments = "\"Activate@" + safeCode + "\"";
                regSrv.Start();
                regSrv.WaitForExit();
                // Success is read through ZCfrm.GetProcExitCode after the process exits; any
                // exception, including a failed launch, yields false.
                return ProcExitCode() == 0;
            }
            catch  
            {
                return false;
            }
        }


		private string[] GetIncommingFileData (string fileContent , ref string CallType, ref bool callData)
        {
			// The 22 slots follow the transaction fields in the order ProcessIncommingFile reads
			// them; for RunActivation only slot 0 is filled.
			string[] retArr = new string[22];
			
			try	
			{
				System.Xml.XmlDocument	xmlDoc = new System.Xml.XmlDocument();
				// With no resolver, DTDs and external entities referenced by the request are not
				// fetched.
				xmlDoc.XmlResolver = null;
				xmlDoc.LoadXml (fileContent);
				
				CallType = GetElementFromXml(xmlDoc, "CallType");
				// State is converted even when the call type does not use it; if the element is
				// missing, the empty string makes Convert.ToBoolean throw, so the catch logs it
				// and returns null while CallType keeps the value already read.
				callData = Convert.ToBoolean(GetElementFromXml(xmlDoc, "State"));  //For ProduceHardCopies
  
 				if ( CallType.Equals("Transaction"))
				{
					retArr[0] = GetElementFromXml(xmlDoc, "CardNum");
					retArr[1] = GetElementFromXml(xmlDoc, "ValidityDate");
					retArr[2] = GetElementFromXml(xmlDoc, "TransTotal");
					retArr[3] = GetElementFromXml(xmlDoc, "NoOfPayments");
					retArr[4] = GetElementFromXml(xmlDoc, "firstPayment");
					retArr[5] = GetElementFromXml(xmlDoc, "otherPayments");
					retArr[6] = GetElementFromXml(xmlDoc, "IsRefund");
					retArr[7] = GetElementFromXml(xmlDoc, "currencyType");
					retArr[8] = GetElementFromXml(xmlDoc, "creditType");
					retArr[9] = GetElementFromXml(xmlDoc, "J");
					retArr[10] = GetElementFromXml(xmlDoc, "isPointsTrans");
					retArr[11] = GetElementFromXml(xmlDoc, "PointsSum");
					retArr[12] = GetElementFromXml(xmlDoc, "PhoneNum");
					retArr[13] = GetElementFromXml(xmlDoc, "HolderID");
					retArr[14] = GetElementFromXml(xmlDoc, "CVV");
					retArr[15] = GetElementFromXml(xmlDoc, "IsPresent");
					retArr[16] = GetElementFromXml(xmlDoc, "extraData");
					retArr[17] = GetElementFromXml(xmlDoc, "customerName");
					retArr[18] = GetElementFromXml(xmlDoc, "customerAddress");
					retArr[19] = GetElementFromXml(xmlDoc, "ClubOnCardCode");
					retArr[20] = GetElementFromXml(xmlDoc, "CreditClubID");
					retArr[21] = GetElementFromXml(xmlDoc, "ApprovalNum");
				}
				
				else if ( CallType.Equals("RunActivation"))
				{
					retArr[0] = GetElementFromXml(xmlDoc, "ActivationCode");
				}
	
				else
				{
					// Other call types need no fields, so null means only CallType and callData
					// carry data.
					return null;
				}


                return retArr;
			}
			
			catch (Exception ex)
			{
				LogErr(ex,"GetIncommingFileData()");
				return null;
			}
		}


		private string GetElementFromXml (System.Xml.XmlDocument xmlDoc, string elName)
        {
			try	
			{
				// Takes the first element with this tag anywhere in the document, whatever its
				// nesting; a missing element gives an empty string rather than null.
				System.Xml.XmlNodeList lst = xmlDoc.GetElementsByTagName(elName);
				if (lst.Count == 0)
					return "";
				else
					return lst[0].InnerText;
			}
			catch (Exception ex)
			{
				LogErr(ex,"GetElementFromXml");
				return "";
			}
			
		}

        /// <summary>
        /// Writes an empty Data root as a bare acknowledgment; every overload overwrites the same
        /// reply file.
        /// </summary>
        private void GenerateResponseFile()
		{
			try
			{
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				
				System.Xml.XmlElement maindata = xmlDoc.CreateElement("Data");

				xmlDoc.AppendChild (maindata);

				xmlDoc.Save (m_OutputFileName);

			}
			
			catch (Exception ex)
			{
				LogErr(ex, "GenerateResponseFile()");
				return;
			}
		}

        /// <summary>
        /// Wraps a single value in Data/Key, used for the product key, the activation result and
        /// the "false" lock reply.
        /// </summary>
        private void GenerateResponseFile(string data)
		{
			try
			{
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				
				System.Xml.XmlElement maindata = xmlDoc.CreateElement("Data");
				
				System.Xml.XmlElement el = xmlDoc.CreateElement("Key");
				el.InnerText = data;
				maindata.AppendChild (el);

				xmlDoc.AppendChild (maindata);

				xmlDoc.Save (m_OutputFileName);

			}
			
			catch (Exception ex)
			{
				LogErr(ex, "GenerateResponseFile()");
				return;
			}
		}

        /// <summary>
        /// Writes each transaction result as a child of Data in a fixed order, converting the two
        /// integer results to text.
        /// </summary>
        private void GenerateResponseFile(string cardNum, string ValidityDate, string ApprovalNum, int ReturnCode, string ReturnMessage, string cardName,
						string CardIssuerCode, string CardFinancerCode, string CardBrandCode, int ReferenceNumber, string NotePrintData)
		{
			try
			{
				System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
				
				System.Xml.XmlElement maindata = xmlDoc.CreateElement("Data");
				
				System.Xml.XmlElement el ;

				el = xmlDoc.CreateElement("CardNum");
				el.InnerText = cardNum;
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("ValidityDate");
				el.InnerText = ValidityDate;
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("ApprovalNum");
				el.InnerText = ApprovalNum;
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("ReturnCode");
				el.InnerText = ReturnCode.ToString();
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("ReturnMessage");
				el.InnerText = ReturnMessage;
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("cardName");
				el.InnerText = cardName;
				maindata.AppendChild (el);

			    el = xmlDoc.CreateElement("CardIssuerCode");
				el.InnerText = CardIssuerCode;
				maindata.AppendChild (el);

			    el = xmlDoc.CreateElement("CardFinancerCode");
				el.InnerText = CardFinancerCode;
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("CardBrandCode");
				el.InnerText = CardBrandCode;
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("ReferenceNumber");
				el.InnerText = ReferenceNumber.ToString();
				maindata.AppendChild (el);

				el = xmlDoc.CreateElement("NotePrintData");
				el.InnerText = NotePrintData;
				maindata.AppendChild (el);

				xmlDoc.AppendChild (maindata);

				xmlDoc.Save (m_OutputFileName);
				xmlDoc = null;
			}
			
			catch (Exception ex)
			{
				LogErr(ex, "GenerateResponseFile()");
				return;
			}
		}



		/// <summary>
		/// Very important;
		/// </summary>
		private void DeleteFile(string fileName)
		{
			try 
			{
				
				try 
				{
					File.Delete (fileName);
				} 
				catch (Exception ex)
				{
					LogErr(ex, "Delete of : " + fileName + " Failed");
				}
				
				// If the delete did not take, the file is renamed until it no longer exists, for
				// at most 1000 passes; a failed rename is ignored and retried on the next pass.
				for (int t=0;t<1000;t++)
				{
					if (!File.Exists (fileName))
                        break;
					else 
					{
						try 
						{
							// ZcTransFile.Dat, for example, becomes ZcTransFile.Dat followed by
							// the ddMMyyyyHHmmsstt timestamp and .tmp, which frees the original
							// name for the next request.
							File.Move(fileName, fileName + DateTime.Now.ToString("ddMMyyyyHHmmsstt") + ".tmp") ;
						}
						catch 
						{
						}
					}
				}
			}
			catch (Exception ex)
			{
				LogErr(ex, "Delete of : " + fileName + " Failed - final");
			}
		}


        public void LogErr(Exception e, string str)
        {
            try
            {
                string sTrace;

                // All errors go to one file under ErrorLogs in the application folder, and the
                // directory is created on first use.
                string errorPath = apppath + @"\ErrorLogs\DotNet11API.Err";
                if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(errorPath)))
                    System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(errorPath));

                long length;
                
                if (!File.Exists(errorPath))
                    length = 0;
                else
                {
                    // The length is read by opening the file in append mode and closing it at
                    // once; a missing file counts as 0.
                    FileStream fs = File.Open(errorPath, FileMode.Append);
                    length = fs.Length;
                    fs.Close();
                }

                // Above 256 * 1024 = 262144 bytes the log is renamed to a ddHHmmss.txt name and
                // the writer below starts a new file; a 300000-byte log rolls over, while a
                // 200000-byte one keeps growing.
                if (length > (256 * 1024))
                {
                    File.Move(errorPath, apppath + @"\ErrorLogs\" + DateTime.Now.ToString("ddHHmmss") + ".txt");
                }

                sTrace = DateTime.Now + "  -  " + str + "\nError Message: " + e.Message + "\n\nSource: "
                    + e.Source + "\nStackTrace: " + e.StackTrace;
 
                // The writer appends, creating the file again after a roll-over; any failure while
                // logging is swallowed so it never reaches the caller.
                TextWriter w = new StreamWriter(errorPath, true);
                w.WriteLine(sTrace);
                w.Close();
            }
            catch (Exception) { }
        }


        private void notifyIcon1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Show();
            WindowState = FormWindowState.Normal;
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing asks for confirmation, and answering No cancels the close so the server
            // keeps polling.
            if (MessageBox.Show("האם לסגור שרת אשראי?", "שרת אשראי", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                e.Cancel = true;
            }
            
        }

        private void TmrRun_Tick(object sender, EventArgs e)
        {
            // Runs on the UI thread every 500 ms, the interval set in the designer.
            StartPolling();
        }

        private void FrmMain_SizeChanged(object sender, EventArgs e)
        {
            // Minimizing hides the form entirely, and with ShowInTaskbar off only the tray icon
            // remains.
            if (WindowState == FormWindowState.Minimized)
            {
                Hide();
            }
        }
     
    }
}
