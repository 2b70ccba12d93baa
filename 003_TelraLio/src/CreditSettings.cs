using System;
using System.Data;

namespace TelraLio
{
	/// <summary>
	/// Summary description for CreditSettings.
	/// </summary>
	/// 

	public class CreditSettings
	{
		///<remarks>
		///Settings for how to access the credit card company shva
		///</remarks>
		public int m_ShvaType;

		///<remarks>
		///Allow reading cards with MSR device
		///</remarks>
		public bool m_AllowMSR;

		///<remarks>
		///Print or not
		///</remarks>
		public int m_PrintType;

		///<remarks>
		///Print user data or selected invoice type
		///</remarks>
		public int m_AutoPrint;

		///<remarks>
		///The path where the shva operations occur
		///</remarks>
		public string m_ShvaPath;

		///<remarks>
		///Port on which shva is served
		///</remarks>
		public int m_ComPort = 1;

		///<remarks>
		///Settings of the com port
		///</remarks>
		public string m_ComSettings = "9600,N,8,1";

		///<remarks>
		///when to do the auto transmition
		///</remarks>
		public string m_AutoTransTime = "00:00";

		///<remarks>
		///last time auto transmition happened
		///</remarks>
		public string m_AutoRunDate = "";

		///<remarks>
		///number of pin pad checkout device
		///</remarks>
		public string m_PINPAD = "";
		/// <summary>
		/// When set, isPinPad reports false even if a pinpad number is configured.
		/// </summary>
		public bool m_ManualOveridePinpad; //Overides m_PINPAD to false

		public CreditSettings()
		{
			///Populate the settings from the database
			PopulateSettingsFromDB();
		}

		///<summary>
		/// populates the settings from the database
		/// <return>null</return>
		///</summary>
		private void PopulateSettingsFromDB()
		{
			clsDBLayer dbl = new clsDBLayer();

			///Get the dataset of the credit settings values
			DataSet BillSettings = dbl.GetCreditSettings();

			// With no row, every field keeps its field initializer. Columns 8 and 9 are skipped,
			// and m_ShvaType is never loaded here.
			if(BillSettings.Tables["CreditSettings"].Rows.Count == 0)
			{
				return;
			}
			
			m_AllowMSR = Convert.ToBoolean(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[0]);
			m_PrintType = Convert.ToInt32(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[1]);
			m_AutoPrint = Convert.ToInt32(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[2]);
			m_ShvaPath = Convert.ToString(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[3]);
			m_ComPort = Convert.ToInt32(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[4]);
			m_ComSettings = Convert.ToString(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[5]);
			m_AutoTransTime = Convert.ToString(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[6]);
			m_AutoRunDate = Convert.ToString(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[7]);
			// A DBNull value converts to an empty string, which means no pinpad.
			m_PINPAD = Convert.ToString(BillSettings.Tables["CreditSettings"].Rows[0].ItemArray[10]);
		}
		public bool isPinPad()
		{
			if(m_ManualOveridePinpad)
			{
				return false;
			}
			try
			{
				// The catch covers a null m_PINPAD, which would otherwise throw here.
				return (m_PINPAD.Length > 0);
			}
			catch
			{
				return false;
			}
		}
	}
}
