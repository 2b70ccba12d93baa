/*
 * Wraps a check-transaction web service client so callers never pass credentials themselves. Each
 * instance reads the merchant number, terminal number and password from clsCommonLib once, when it
 * is created. Every public method forwards one request to the client with those credentials and
 * hands back its result, validation code and message. The one reshaping step turns a rectangular
 * payments array into the jagged form the commit call takes.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Data.Common;
using Microsoft.VisualBasic.CompilerServices;

namespace TelraLio.CheckTransactions
{
	class clsCheckWSActivity
	{
		/// <summary>
		/// Each activity object creates and keeps its own service client.
		/// </summary>
		TelraLio.ICheckWS.clsICheckWS clsCheckWS = new TelraLio.ICheckWS.clsICheckWS();
		/// <summary>
		/// Field initializers run at construction, so a later settings change reaches only
		/// instances created afterwards.
		/// </summary>
		string m_MerchantNumber = clsCommonLib.GetCheckMerchantNumber();
		string m_TerminalNumber = clsCommonLib.GetCheckTerminalNumber();
		string m_Password = clsCommonLib.GetCheckPassword();
		string m_DNS = clsCommonLib.GetCheckDNS();
		int m_PrintType = clsCommonLib.GetCheckPrintType();

		public clsCheckWSActivity()
		{
		}
		public bool EchoTest(out int validationCode, out string validationMsg)
		{
			return clsCheckWS.EchoTest(m_MerchantNumber, m_TerminalNumber, m_Password, out validationCode, out validationMsg);
		}
		public bool SaveCheckTransaction(string bankNo, string branchNo, string accountNo, string checkType, string secureDigit, string checkNo, string checkSum, DateTime checkDt, string ID1, string ID2, string phone1, string phone2, string zipCode, string refNumber, string creditType, int sid, string[,] ArrPayments,  out int validationCode, out string validationMsg)
		{
			string[][] strPayments = null;
			if (!(ArrPayments == null))
			{
				int i;
				// Copies the rectangular array row by row into a jagged one of the same shape: a
				// 3x4 ArrPayments gives three arrays of four strings, with strPayments[1][2] taken
				// from ArrPayments[1,2]; a null ArrPayments sends null on.
				strPayments = new string[ArrPayments.GetUpperBound(0) + 1][];
				for (i = 0; i <= ArrPayments.GetUpperBound(0); i++)
				{
					int j;
					string[] strPayment = new string[ArrPayments.GetUpperBound(1) + 1];
					for (j = 0; j <= ArrPayments.GetUpperBound(1); j++)
					{
						strPayment[j] = ArrPayments[i, j];
					}
					strPayments[i] = strPayment;
				}
			}
			// Convert.ToSingle parses checkSum with the current culture, so a null checkSum
			// becomes 0 and non-numeric text throws FormatException before the service is called.
			return clsCheckWS.CommitCheckTransaction(1,  m_MerchantNumber, m_TerminalNumber , m_Password,  "", "" ,
				bankNo, branchNo, accountNo, checkType, secureDigit, checkNo, Convert.ToSingle(checkSum),  checkDt,
				 creditType,  ID1, ID2, "", "Null", "Null", "Null",
				phone1, phone2, "", zipCode, refNumber, sid, 0, "",  strPayments, out validationCode,  out validationMsg);
		}
		/// <summary>
		/// The service's validation code and message stay local here, so callers learn only the
		/// boolean; Convert.ToInt32 throws on a non-numeric sourceID.
		/// </summary>
		public bool SaveCanceledCheckTrans(string sourceID, int cancelType, string refNo)
		{
			int validationCode = -1;
			string validationMsg = "";
			return clsCheckWS.CancelCheckTransaction(m_MerchantNumber, m_TerminalNumber, m_Password,
				Convert.ToInt32(sourceID), cancelType, refNo , out validationCode, out validationMsg);
		}
		public DataSet GetReportData(int TransactionsSource, string From_TransactionDate_DDmmYYHHMMSS,
			string To_TransactionDate_DDmmYYHHMMSS, string From_TransactionSum, string To_TransactionSum,
			string HolderID, string AccountNumber, out int Validation_Result_Code, out string Validation_Result_Message)
		{
			DataSet ds = null;
			// The DataSet reaches the caller only through the service's out parameter.
			clsCheckWS.GetReportData(TransactionsSource, m_MerchantNumber, m_TerminalNumber, m_Password, From_TransactionDate_DDmmYYHHMMSS,
				To_TransactionDate_DDmmYYHHMMSS, From_TransactionSum, To_TransactionSum, HolderID,
				AccountNumber,out Validation_Result_Code, out Validation_Result_Message,out ds);
			return ds;
		}

		public DataSet GetCheckParameters(out int Validation_Result_Code, out string Validation_Result_Message)
		{
			DataSet ds = null;
			clsCheckWS.GetCheckParameters(m_MerchantNumber, m_TerminalNumber, m_Password, out Validation_Result_Code, out Validation_Result_Message, out ds);
			return ds;
		}
		/// <summary>
		/// Returns true whatever the service reports, so callers must check Validation_Result_Code
		/// and the two DataSets.
		/// </summary>
		public bool GetCheckTransactionData(int transID,out int Validation_Result_Code, out string Validation_Result_Message,out DataSet transDst, out DataSet transPaysDst)
		{
			clsCheckWS.GetCheckTransaction(m_MerchantNumber, m_TerminalNumber, m_Password, transID, out Validation_Result_Code, out Validation_Result_Message, out transDst, out transPaysDst);
			return true;
		}
		public int GetLastCheckTransactionID(out int Validation_Result_Code, out string Validation_Result_Message)
		{
			return clsCheckWS.GetLastCheckID(m_MerchantNumber, m_TerminalNumber, m_Password, out Validation_Result_Code, out Validation_Result_Message);
		}
	}
	/// <summary>
	/// Holds one named parameter value with its alert type.
	/// </summary>
	class clsCheckParam
	{
		public string Name;
		public string Value;
		public int AlertType;
		public clsCheckParam(string name,string val,int atype)
		{
			Name = name;
			Value = val;
			AlertType = atype;
		}
	}
}
