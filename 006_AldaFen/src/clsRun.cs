/*
 * Client for a socket service that handles card transactions, card validation, activation and a
 * few control calls. Each call is sent as one XML message with a Data root and a CallType element.
 * The constructor reads server, port and sid from the application settings, and Init can replace
 * them afterwards. Each public call builds its XML, then hands it to SendDataToServer, which opens
 * a new TCP connection, writes the text in code page 1255 and collects the reply; the reply is
 * then parsed through GetElementFromXml. Failures are written to a log by LogErr and turned into
 * return codes or default values rather than thrown.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.IO;

using System.Net;
using System.Net.Sockets;
using System.Xml;

namespace AldaFen
{
	public class clsRun
	{
		/// <summary>
		/// Created anew for each request in SendDataToServer and closed in its finally block, so no
		/// connection lives between calls.
		/// </summary>
		private TcpClient m_TcpClient=null;
		private int m_Port=1230;
		private string m_Server="";
		/// <summary>
		/// Sent as the SID element of every Transaction request; set by the constructor, Init or
		/// SetSID.
		/// </summary>
		private int m_sid=1;
		/// <summary>
		/// Used both to encode requests and to decode replies, so the server has to use the same
		/// code page.
		/// </summary>
		System.Text.Encoding m_Encoder=System.Text.Encoding.GetEncoding(1255);

		/// <summary>
		/// Seconds SendDataToServer keeps polling for a complete reply.
		/// </summary>
		private int timeout=60;
		
		/// <summary>
		/// The field initializers are overwritten here, so when a key is absent the getters'
		/// fallback values are the ones that apply.
		/// </summary>
		public clsRun()
		{
			m_Port=GetPortSettings();
			m_Server=GetServerSettings();
			m_sid=GetSidSettings();
		}

		/// <summary>
		/// A missing key makes AppSettings return null, so Trim throws and the catch supplies 1230;
		/// a value such as "abc" lands there too through a FormatException, while "4000" yields
		/// 4000.
		/// </summary>
		private int GetPortSettings()
		{
			try
			{
				string setting=System.Configuration.ConfigurationSettings.AppSettings["Port"];
				if(setting.Trim().Length==0) return 1230;
				return Convert.ToInt32(setting);
			}
			catch
			{
				return 1230;
			}
		}

		/// <summary>
		/// A non-blank value is returned untrimmed; SendDataToServer later parses it as an IP
		/// address, so a host name fails there.
		/// </summary>
		private string GetServerSettings()
		{
			try
			{
				string setting=System.Configuration.ConfigurationSettings.AppSettings["Server"];
				if(setting.Trim().Length==0) return "";
				return setting;
			}
			catch(Exception)
			{
				return "";
			}
		}

		/// <summary>
		/// Same fallback pattern as the port: a missing, blank or non-numeric value gives 1.
		/// </summary>
		private int GetSidSettings()
		{
			try
			{
				string setting=System.Configuration.ConfigurationSettings.AppSettings["sid"];
				if(setting.Trim().Length==0) return 1;
				return Convert.ToInt32(setting);
			}
			catch
			{
				return 1;
			}
		}
		
		/// <summary>
		/// Replaces the values read from config; the next request uses them, since every send reads
		/// the fields afresh.
		/// </summary>
		public void Init(string server, int port, int sid)
		{
			m_Server = server;
			m_Port = port;
			m_sid=sid;
		}

		/// <summary>
		/// Shorthand for MakeFullTransaction with one payment, zero first and other payments,
		/// currency and credit type 1, J of 0, no points and a present card; the issuer, financer
		/// and brand codes and the print data that come back are dropped.
		/// </summary>
		public bool MakeTransaction(ref string CardNum,
			ref string ValidityDate,
			float TransTotal,
			bool IsRefund,
			string PhoneNum,
			string HolderID,
			string CVV,
			ref string ApprovalNum,
			ref int ReturnCode,
			ref string ReturnMessage,
			ref string cardName,
			ref int ReferenceNumber)
		{
			string CardIssuerCode="", CardFinancerCode="", CardBrandCode="";
			string NotePrintData = "";

			return MakeFullTransaction(ref CardNum, ref ValidityDate, TransTotal, 1, 0, 0, IsRefund,1,1,0,false,0,
				PhoneNum, HolderID, CVV, true, "", "", "", "", "", ref ApprovalNum,
				ref ReturnCode, ref ReturnMessage, ref cardName, ref CardIssuerCode, ref CardFinancerCode, 
				ref CardBrandCode, ref ReferenceNumber, ref NotePrintData);
		}

		/// <summary>
		/// True only when the server's ReturnCode is 0; -5 marks a timeout, -6 an Error reply, and
		/// -4 any exception, including a reply that fails to parse. The incoming ApprovalNum is
		/// sent in the request and then replaced by the one in the reply.
		/// </summary>
		public bool MakeFullTransaction(ref string CardNum, 
			ref string ValidityDate,
            float TransTotal,
            int NoOfPayments,
			float firstPayment,
			float otherPayments,
			bool IsRefund,
			int currencyType,int creditType,int J, 
			bool isPointsTrans, float PointsSum, 
			string PhoneNum, string HolderID, string CVV,
			bool IsPresent,
			string exrtaData, string customerName, string customerAddress, string ClubOnCardCode, string CreditClubID,
			ref string ApprovalNum,
			ref int ReturnCode, 
			ref string ReturnMessage,
			ref string cardName,
			ref string CardIssuerCode,
			ref string CardFinancerCode,
			ref string CardBrandCode,
			ref int ReferenceNumber,
			ref string NotePrintData)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				GenerateRequestFile(ref xmlDoc, CardNum, ValidityDate, TransTotal, NoOfPayments, firstPayment, otherPayments, IsRefund, currencyType, creditType, J, 
					isPointsTrans, PointsSum, PhoneNum, HolderID, CVV, IsPresent,
					exrtaData, customerName, customerAddress, ClubOnCardCode, CreditClubID, ApprovalNum);

				string response=SendDataToServer(xmlDoc.InnerXml);

				// SendDataToServer returns "TimeOut", and lowering it makes it match here. Any
				// reply that is neither marker must be XML starting at <Data>, or LoadXml throws
				// into the catch below.
				if(response.ToLower().Equals("timeout"))
				{
					ReturnCode = -5;
					ReturnMessage = "Timeout Occured";
					return false;
				}
				
				if(response.ToLower().Equals("error"))
				{
					ReturnCode = -6;
					ReturnMessage = "Error Occured";
					return false;
				}

				XmlDocument xmlResult = new XmlDocument();
				xmlResult.LoadXml(response);

				// ProcessResponseFile can itself set ReturnCode to -4 when parsing fails, which
				// then makes this method return false.
				ProcessResponseFile(xmlResult, ref CardNum, ref ValidityDate, ref ApprovalNum,
					ref ReturnCode, ref ReturnMessage, ref cardName,
					ref CardIssuerCode, ref CardFinancerCode, 
					ref CardBrandCode, ref ReferenceNumber,ref NotePrintData);

				if(ReturnCode==0) return true;
				else return false;
			}
			catch(Exception ex)
			{
				LogErr(ex, "MakeFullTransaction()");
				ReturnCode = -4;
				ReturnMessage = "תקלה בביצוע הסליקה" + "\n" + "אנא פנו למוקד השירות לטיפול בבעיה";
				return false;
			}
		}

		/// <summary>
		/// Same exchange as a transaction, but with a total of 1 and no approval number; the
		/// approval number, reference and print data from the reply go into locals and are
		/// discarded.
		/// </summary>
		public bool ValidateCard(ref string CardNum, 
			ref string ValidityDate,
			string HolderID, 
			string CVV,
			ref int ReturnCode,
			ref string ReturnMessage,
			ref string cardName,
			ref string CardIssuerCode,
			ref string CardFinancerCode,
			ref string CardBrandCode)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				int J=2;		//2 for validation

				GenerateRequestFile(ref xmlDoc, CardNum, ValidityDate, 1, 0, 0, 0, false, 1, 1, J, false, 0, "", HolderID, CVV, true,
					"", "", "", "", "", "");
				
				string response=SendDataToServer(xmlDoc.InnerXml);

				if(response.ToLower().Equals("timeout"))
				{
					ReturnCode = -5;
					ReturnMessage = "Timeout Occured";
					return false;
				}
				
				if(response.ToLower().Equals("error"))
				{
					ReturnCode = -6;
					ReturnMessage = "Error Occured";
					return false;
				}

				XmlDocument xmlResult = new XmlDocument();
				xmlResult.LoadXml(response);
				string ApprovalNum="";
				int ReferenceNumber=-1;
				string NotePrintData="";

				ProcessResponseFile(xmlResult, ref CardNum, ref ValidityDate, ref ApprovalNum,
					ref ReturnCode, ref ReturnMessage, ref cardName,
					ref CardIssuerCode, ref CardFinancerCode,
					ref CardBrandCode, 
					ref ReferenceNumber,
					ref NotePrintData);

				if(ReturnCode==0) return true;
				else return false;
			}
			catch(Exception ex)
			{
				LogErr(ex, "ValidateCard()");
				ReturnCode = -4;
				ReturnMessage = "תקלה בביצוע הסליקה" + "\n" + "אנא פנו למוקד השירות לטיפול בבעיה";
				return false;
			}
		}
		
		/// <summary>
		/// Connects, writes the whole request once, then polls until the reply contains
		/// &lt;/Data&gt; or timeout seconds pass. It returns "TimeOut", "Error", or the reply cut
		/// so that it starts at its first &lt;Data&gt;.
		/// </summary>
		private string SendDataToServer(string data)
		{
			try
			{
				// IPAddress.Parse needs a literal address; an empty m_Server or a host name throws
				// here and yields "Error" through the catch.
				IPEndPoint ep=new IPEndPoint(IPAddress.Parse(m_Server), m_Port);
				m_TcpClient =new TcpClient();
				m_TcpClient.Connect(ep);
				NetworkStream ns=m_TcpClient.GetStream();
				ns.Write(m_Encoder.GetBytes(data),0,m_Encoder.GetBytes(data).Length);

				byte[] buffer=new byte[1024];
				string receivedData="";
				
				DateTime sTime= DateTime.Now;
				TimeSpan timeSpan=DateTime.Now.Subtract(sTime);

				do
				{
					// Drains whatever bytes are already buffered; when none are, the outer loop
					// goes round again straight away.
					while(ns.DataAvailable)
					{
						int readBytes=ns.Read(buffer,0,buffer.Length);
						receivedData=receivedData + m_Encoder.GetString(buffer, 0, readBytes);
					}
					timeSpan = DateTime.Now.Subtract(sTime);
				}while(!receivedData.Contains("</Data>") && timeSpan.TotalSeconds<timeout);	// a reply may come in several segments

				// Trace: the reply "ACK<Data><ReturnCode>0</ReturnCode></Data>" received in time
				// holds <Data> at index 3, so the returned string begins "<Data>"; text with no
				// <Data> at all becomes "Error".
				if(timeSpan.TotalSeconds>timeout)
				{
					receivedData = "TimeOut";
				}
				else if(receivedData.Contains("<Data>"))
				{
					receivedData=receivedData.Substring(receivedData.IndexOf("<Data>"));
				}
				else
				{
					receivedData = "Error";
				}
				return receivedData;
			}
			catch(Exception ex)
			{
				LogErr(ex, "SendDataToServer");
				return "Error";
			}
			finally
			{
				// Runs on every path, including the returns above, so the connection is closed
				// after each call.
				if(m_TcpClient!=null) m_TcpClient.Close();
			}
		}

		/// <summary>
		/// The reply is read by SendDataToServer but ignored here, and failures are only logged.
		/// </summary>
		public void TransmitShvaData()
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement xmlData=xmlDoc.CreateElement("Data");
				CreateElement(ref xmlDoc, ref xmlData, "CallType", "TransmitShvaData");
				CreateElement(ref xmlDoc, ref xmlData, "State", "False");
				
				xmlDoc.AppendChild(xmlData);
				SendDataToServer(xmlDoc.InnerXml);
			}
			catch(Exception ex)
			{
				LogErr(ex, "TransmitShvaData()");
			}
		}

		/// <summary>
		/// The flag is sent as "True" or "False" from bool.ToString; the reply is ignored.
		/// </summary>
		public void ProduceHardCopies(bool state)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement xmlData=xmlDoc.CreateElement("Data");
				CreateElement(ref xmlDoc, ref xmlData, "CallType", "ProduceHardCopies");
				CreateElement(ref xmlDoc, ref xmlData, "State", state.ToString());
				
				xmlDoc.AppendChild(xmlData);
				SendDataToServer(xmlDoc.InnerXml);
			}
			catch(Exception ex)
			{
				LogErr(ex, "ProduceHardCopies()");
			}
		}

		/// <summary>
		/// The field is updated before the send, so the new sid stays in effect for later
		/// transactions even if this send fails.
		/// </summary>
		public void SetSID(int sid)
		{
			m_sid=sid;	// each later Transaction carries it
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement xmlData=xmlDoc.CreateElement("Data");
				CreateElement(ref xmlDoc, ref xmlData, "CallType", "SID");
				CreateElement(ref xmlDoc, ref xmlData, "State", "False");
				CreateElement(ref xmlDoc, ref xmlData, "SID", sid.ToString());
				
				xmlDoc.AppendChild(xmlData);
				SendDataToServer(xmlDoc.InnerXml);
			}
			catch(Exception ex)
			{
				LogErr(ex, "SetSID()");
			}
		}

		/// <summary>
		/// Returns the text of the reply's first Key element. The result is an empty string when
		/// Key is absent, or when the reply is "Error" or "TimeOut", since LoadXml throws on those.
		/// </summary>
		public string GetProductKey()
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement xmlData=xmlDoc.CreateElement("Data");
				CreateElement(ref xmlDoc, ref xmlData, "CallType", "GetProductKey");
				CreateElement(ref xmlDoc, ref xmlData, "State", "true");

				xmlDoc.AppendChild(xmlData);
				string response=SendDataToServer(xmlDoc.InnerXml);

				XmlDocument xmlResult = new XmlDocument();
				xmlResult.LoadXml(response);

				return ProcessActivationFile(xmlResult);
			}
			catch(Exception ex)
			{
				LogErr(ex, "GetProductKey()");
				return "";
			}
		}

		/// <summary>
		/// True only if the reply's Key element parses as a boolean true, such as "True" or "true";
		/// an empty Key or a non-XML reply gives false.
		/// </summary>
		public bool RunActivation(string code)
		{
			try
			{
				XmlDocument xmlDoc = new XmlDocument();
				XmlElement xmlData=xmlDoc.CreateElement("Data");
				CreateElement(ref xmlDoc, ref xmlData, "CallType", "RunActivation");
				CreateElement(ref xmlDoc, ref xmlData, "State", "true");
				CreateElement(ref xmlDoc, ref xmlData, "ActivationCode", code);
			
				xmlDoc.AppendChild(xmlData);
				string response=SendDataToServer(xmlDoc.InnerXml);

				XmlDocument xmlResult = new XmlDocument();
				xmlResult.LoadXml(response);

				return ProcessRunActivationResult(xmlResult);
			}
			catch(Exception ex)
			{
				LogErr(ex, "RunActivation()");
				return false;
			}
		}
		
		/// <summary>
		/// Builds the Transaction request under a new Data root appended to XmlDoc, so the document
		/// passed in has to have no root yet. Numbers go through ToString with the current culture,
		/// so 12.5 may be written as "12,5" on some machines.
		/// </summary>
		private void GenerateRequestFile(ref XmlDocument XmlDoc, string CardNum,
			string ValidityDate, float TransTotal, int NoOfPayments,float firstPayment, float otherPayments,
			bool IsRefund, 
			int currencyType,int creditType,int J, 
			bool isPointsTrans, float PointsSum, 
			string PhoneNum, string HolderID, string CVV, bool IsPresent,
			string exrtaData, string customerName, string customerAddress, string ClubOnCardCode, string CreditClubID, 
			string ApprovalNum)
		{
			try
			{
				XmlElement xmlData=XmlDoc.CreateElement("Data");
				CreateElement(ref XmlDoc, ref xmlData, "CallType", "Transaction");
				CreateElement(ref XmlDoc, ref xmlData, "State", "False");

                CreateElement(ref XmlDoc, ref xmlData, "CardNum", CardNum);
                CreateElement(ref XmlDoc, ref xmlData, "ValidityDate", ValidityDate);
                CreateElement(ref XmlDoc, ref xmlData, "TransTotal", TransTotal.ToString());
                CreateElement(ref XmlDoc, ref xmlData, "NoOfPayments", NoOfPayments.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "firstPayment", firstPayment.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "otherPayments", otherPayments.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "IsRefund", IsRefund.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "currencyType", currencyType.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "creditType", creditType.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "J", J.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "isPointsTrans", isPointsTrans.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "PointsSum", PointsSum.ToString());
				CreateElement(ref XmlDoc, ref xmlData, "PhoneNum", PhoneNum);
				CreateElement(ref XmlDoc, ref xmlData, "HolderID", HolderID);
				CreateElement(ref XmlDoc, ref xmlData, "CVV", CVV);
				CreateElement(ref XmlDoc, ref xmlData, "IsPresent", IsPresent.ToString());

				//extended fields
				CreateElement(ref XmlDoc, ref xmlData, "extraData", exrtaData);
				CreateElement(ref XmlDoc, ref xmlData, "customerName", customerName);
				CreateElement(ref XmlDoc, ref xmlData, "customerAddress", customerAddress);
				CreateElement(ref XmlDoc, ref xmlData, "ClubOnCardCode", ClubOnCardCode);
				CreateElement(ref XmlDoc, ref xmlData, "CreditClubID", CreditClubID);

				CreateElement(ref XmlDoc, ref xmlData, "ApprovalNum", ApprovalNum);
				
				// m_sid is read at build time, so a SetSID or Init before the call decides which
				// sid is sent.
				CreateElement(ref XmlDoc, ref xmlData, "SID", m_sid.ToString());

				XmlDoc.AppendChild(xmlData);
			}
			catch(Exception ex)
			{
				LogErr(ex, "GenerateRequestFile");
			}
		}
		/// <summary>
		/// Setting InnerText escapes characters such as &lt; and &amp;, so any value can be placed
		/// in an element; errors are logged and the element is skipped.
		/// </summary>
		private void CreateElement(ref XmlDocument XmlDoc, ref XmlElement El, string elName, string elValue)
		{
			try
			{
				XmlElement xmlEl=XmlDoc.CreateElement(elName);
				xmlEl.InnerText=elValue;

				El.AppendChild(xmlEl);	
			}
			catch(Exception ex)
			{
				LogErr(ex, "CreateElement");
			}
		}
		/// <summary>
		/// Overwrites the ref arguments from the reply in order, and a missing element yields an
		/// empty string. A missing ReturnCode or ReferenceNumber makes Convert.ToInt32("") throw.
		/// The fields read before that keep their new values, the later ones stay as passed, and
		/// ReturnCode becomes -4 with a fixed message.
		/// </summary>
		private void ProcessResponseFile(XmlDocument XmlResponse, 
			ref string CardNum, ref string ValidityDate, ref string ApprovalNum,
			ref int ReturnCode, ref string ReturnMessage, ref string cardName,
			ref string CardIssuerCode, ref string CardFinancerCode,
			ref string CardBrandCode,
			ref int ReferenceNumber,
			ref string NotePrintData)
		{
			try
			{
				CardNum=GetElementFromXml(XmlResponse, "CardNum");
				ValidityDate=GetElementFromXml(XmlResponse, "ValidityDate");

				ApprovalNum=GetElementFromXml(XmlResponse, "ApprovalNum");
				ReturnCode=Convert.ToInt32(GetElementFromXml(XmlResponse, "ReturnCode"));
				ReturnMessage = GetElementFromXml(XmlResponse, "ReturnMessage");
				cardName = GetElementFromXml(XmlResponse, "cardName");
				CardIssuerCode = GetElementFromXml(XmlResponse, "CardIssuerCode");
				CardFinancerCode = GetElementFromXml(XmlResponse, "CardFinancerCode");
				CardBrandCode = GetElementFromXml(XmlResponse, "CardBrandCode");
				ReferenceNumber = Convert.ToInt32(GetElementFromXml(XmlResponse, "ReferenceNumber"));
				NotePrintData = GetElementFromXml(XmlResponse, "NotePrintData");
			}
			catch(Exception ex)
			{
				LogErr(ex, "ProcessResponseFile");
				ReturnCode = -4;
				ReturnMessage = "תקלה בביצוע הסליקה" + "\n" + "אנא פנו למוקד השירות לטיפול בבעיה";
			}
		}

		private string ProcessActivationFile(XmlDocument XmlResponse)
		{
			try
			{
				return GetElementFromXml(XmlResponse, "Key");
			}
			catch(Exception ex)
			{
				LogErr(ex, "ProcessResponseFile");
				return "";
			}
		}

		/// <summary>
		/// Reads the same Key element as ProcessActivationFile but as a boolean; an empty or
		/// non-boolean text throws into the catch and gives false.
		/// </summary>
		private bool ProcessRunActivationResult(XmlDocument XmlResponse)
		{
			try
			{
 				return Convert.ToBoolean(GetElementFromXml(XmlResponse, "Key"));
			}
			catch(Exception ex)
			{
				LogErr(ex, "ProcessResponseFile");
				return false;
			}
		}
		/// <summary>
		/// Searches the whole document at any depth and returns the text of the first element with
		/// that name; none found gives an empty string.
		/// </summary>
		private string GetElementFromXml(XmlDocument xmlDoc, string elName)
		{
			try
			{
				XmlNodeList elementsFound=xmlDoc.GetElementsByTagName(elName);
				if(elementsFound.Count==0) return "";
				return elementsFound[0].InnerText;
			}
			catch(Exception ex)
			{
				LogErr(ex, "GetElementFromXml");
				return null;
			}
		}
		
		/// <summary>
		/// Appends the entry to a fixed .Err file in an ErrorLogs folder beside the running
		/// assembly, creating the folder if needed. Every exception inside is swallowed, so logging
		/// never fails its caller.
		/// </summary>
		public void LogErr(Exception e, string str)
		{			
			try
			{
				//Create the directory if not exist
				string dir=Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

				string fileName = dir + "\\ErrorLogs\\" + "TelraLioSockClient.Err";

				if(!Directory.Exists(Path.GetDirectoryName(fileName)))
					Directory.CreateDirectory(Path.GetDirectoryName(fileName));

				// The file is opened in Append mode only to read its length; fLen stays 0 when the
				// file does not exist yet.
				long fLen=0;
				if(File.Exists(fileName))
				{
					FileStream fs=File.Open(fileName, FileMode.Append);
					fLen=fs.Length;
					fs.Close();
				}

				// Above 262144 bytes the log is renamed to a .txt named from the current time as
				// ddHHmmss, so the write below starts a fresh file.
				if(fLen>262144)	//256k
					File.Move(fileName, dir + "\\ErrorLogs\\" + DateTime.Now.ToString("ddHHmmss")+ ".txt");
										
				// DateTime.Now is formatted by the current culture; the message, source and stack
				// trace follow on separate lines.
				string txt=  DateTime.Now + "  -  " + str +  
							"\nError Message: " + e.Message + 
							"\n\nSource: " + e.Source + 
							"\nStackTrace: " + e.StackTrace;

				//Write the log
				TextWriter tw = new StreamWriter(fileName,true);
				tw.WriteLine(txt);
				tw.Close();				
			}
			catch(Exception)
			{
			}
		}


    }
}
