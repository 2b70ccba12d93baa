/*
 * Static helpers shared across the program: right-to-left message boxes, fixed strings for
 * printouts, and typed readers for appSettings entries. Each reader catches every exception and
 * falls back to a default, so a missing key, a blank value or non-numeric text never throws to the
 * caller. SetAllowUnsafeHeaderParsing20 uses reflection to change a framework networking setting
 * for the whole process.
 */
using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

namespace TelraLio
{
	/// <summary>
	/// Summary description for clsCommonLib.
	/// </summary>
	public class clsCommonLib
	{
		/// <summary>
		/// The private constructor stops instances from being made; every member is static.
		/// </summary>
		private clsCommonLib()
		{
			
		}
        /// <summary>
        /// RightAlign and RtlReading lay the message out for right-to-left text such as Hebrew.
        /// </summary>
        public static void MsgBox(string msg, string caption,
                                  MessageBoxIcon icon)
        {

            MessageBox.Show(msg, caption, MessageBoxButtons.OK, icon,
                    MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);

        }
        /// <summary>
        /// Button1 makes Yes the default, so pressing Enter answers Yes.
        /// </summary>
        public static DialogResult MsgBoxYN(string msg, string caption)
        {

            return MessageBox.Show(msg, caption, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading);
        }



		/// <summary>
		/// Two leading newlines put blank space between a printout's body and this footer, and the
		/// closing newline ends the last row.
		/// </summary>
		public static string CommercialFooter()
		{
			return "\n\n" + "תדפיס זה הופק על ידי מערכת: TelraLio Standard - מערכת לסליקת אשראי.  www.TelraLio.example לפרטים התקשרו: 000-0000000" + "\n";
		}

		/// <summary>
		/// Application.ExecutablePath includes the executable's file name, so callers take
		/// Path.GetDirectoryName of it to get the folder.
		/// </summary>
		public static string GetAppPath()
		{
            return Application.ExecutablePath;
		}

		public static string GetCryptKey()
		{
			return "CRYPT_KEY_PLACEHOLDER";
		}
		public static string GetDBPath()
		{
			try
			{
			
				string DBPath = ConfigurationSettings.AppSettings["DataSourcePath"];

				// A missing key gives null, so ToLower throws and the catch also falls back to the
				// executable's folder; "none" is matched in any letter case.
				if(DBPath.ToLower().CompareTo("none") == 0) {
					return Path.GetDirectoryName(GetAppPath());
				}
				if(DBPath.Trim().Length == 0) {
					return Path.GetDirectoryName(GetAppPath());
				}
				return DBPath;

			}
			catch
			{
				return Path.GetDirectoryName(GetAppPath());
			}
		}

		public static int GetSID()
		{
			try
			{
			
				string value = ConfigurationSettings.AppSettings["SID"];

				// Missing, blank and non-numeric values all give 0.
				if(value == null) {
					return 0;
				}
				if(value.Trim().Length == 0) {
					return 0;
				}
				return Convert.ToInt32(value);

			}
			catch
			{
				return 0;
			}
		}

		public static int GetShvaType()
		{
			try
			{
			
				string value = ConfigurationSettings.AppSettings["ShvaType"];

				// A missing key makes Trim throw, and the catch returns the same default of 1.
				if(value.Trim().Length == 0) {
					return 1;
				}
				return Convert.ToInt32(value);

			}
			catch
			{
				return 1;
			}
		}

		public static int GetCheckSource()
		{
			return 1;
		}

		public static bool IsModestyMode()
		{
			try
			{
			
				string modMode = ConfigurationSettings.AppSettings["ModestyMode"];

				if(modMode.Trim().Length == 0) {
					return false;
				}
				// Any nonzero integer turns the mode on, for example "2"; text that is not a whole
				// number goes to the catch and gives false.
				if(Convert.ToInt32(modMode) == 0)
				{
					return false;
				}
				
				return true;

			}
			catch
			{
				return false;
			}
		}
		public static bool AllowFreeCheckCancel()
		{
			try
			{
			
				string value = ConfigurationSettings.AppSettings["AllowFreeCheckCancel"];

				if(value.Trim().Length == 0) {
					return false;
				}
				
				if(Convert.ToInt32(value) == 0) {

					return false;
				}

				return true;

			}
			catch
			{
				return false;
			}
		}

		public static bool CancelCheckPrints()
		{
			try
			{
			
				string value = ConfigurationSettings.AppSettings["CancelCheckPrints"];

				if(value.Trim().Length == 0) {
					return false;
				}
				
				if(Convert.ToInt32(value) == 0) {
					return false;
				}

				return true;

			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Each reflection step returns false if the type, the Section instance or the field cannot
		/// be found, and true is returned only after the field is set; once set, later HTTP
		/// responses in the process are parsed with relaxed header rules.
		/// </summary>
		public static bool SetAllowUnsafeHeaderParsing20() {
			//Get the Assembly that contains the internal class
			Assembly aNetAssembly = Assembly.GetAssembly(
				typeof(System.Net.Configuration.SettingsSection));
			if(aNetAssembly != null) {
				//Use the assembly in order to get the internal type for
				//the internal class
				Type aSettingsType = aNetAssembly.GetType(
					"System.Net.Configuration.SettingsSectionInternal");
				if(aSettingsType != null) {
					//Use the internal static property to get an instance
					//of the internal settings class.  If the static instance
					//isn't created allready the property will create it for us.
					object anInstance = aSettingsType.InvokeMember("Section",
						BindingFlags.Static | BindingFlags.GetProperty | BindingFlags.NonPublic, null, null, new object[] { });

					if(anInstance != null) {
						//Locate the private field that contains the value
						//we need to change.
						FieldInfo aUseUnsafeHeaderParsing = aSettingsType.GetField(
							"useUnsafeHeaderParsing", BindingFlags.NonPublic | BindingFlags.Instance);
						if(aUseUnsafeHeaderParsing != null) {
							aUseUnsafeHeaderParsing.SetValue(anInstance, true);
							return true;
						}
					}
				}
			}
			return false;
		}

		public static string GetDailyPass()
		{
			// Day and month are written without zero padding, so the length of the result changes
			// across the month and year.
			return DateTime.Now.Day.ToString() + "PASS_PLACEHOLDER" + DateTime.Now.Month.ToString();
		}



		public static bool  GetCheckWS()
		{
			try
			{
			
				string value = ConfigurationSettings.AppSettings["Check_UseWS"];

				if(value == null) {
					return false;
				}
				if(value.Trim().Length == 0) {
					return false;
				}
				if(Convert.ToInt32(value) == 0)
				{
					return false;
				}
				
				return true;

			}
			catch
			{
				return false;
			}
		}

		public static string GetCheckMerchantNumber()
		{
			try
			{
			
				// The AppSettings indexer returns null for a missing key, so these string readers
				// can return null; an empty string comes only from the catch.
				return ConfigurationSettings.AppSettings["Check_MerchantNumber"];
			}
			catch
			{
				return "";
			}
		}

		public static string GetCheckTerminalNumber()
		{
			try
			{
			
				return ConfigurationSettings.AppSettings["Check_TerminalNumber"];
			}
			catch
			{
				return "";
			}
		}

		public static string GetCheckDNS()
		{
			try
			{
			
				return ConfigurationSettings.AppSettings["Check_DNS"];
			}
			catch
			{
				return "";
			}
		}

		public static string GetCheckPassword()
		{
			try
			{
			
				return ConfigurationSettings.AppSettings["Check_Password"];
			}
			catch
			{
				return "";
			}
		}
		public static int GetCheckPrintType()
		{
			try
			{
			
				string value = ConfigurationSettings.AppSettings["Check_PrintType"];
				
				// Missing or non-numeric values reach the catch and give 0, the same as a blank
				// value.
				if(value.Trim().Length == 0)
				{
					return 0;
				}

				return Convert.ToInt32(value);
			}
			catch
			{
				return 0;
			}
		}
		public static bool IsJ5Mode()
		{
			try
			{
			
				string j5Mode = ConfigurationSettings.AppSettings["J5Mode"];

				if(j5Mode == null) {
					return false;
				}

				if(j5Mode.Trim().Length == 0) {
					return false;
				}
				// Unlike IsModestyMode, only exactly 1 turns this on, so "2" gives false.
				if(Convert.ToInt32(j5Mode) == 1)
				{
					return true;
				}
				
				return false;

			}
			catch
			{
				return false;
			}
		}

		public static bool IsBeeperMode()
		{
			try
			{
			
				string beeperMode = ConfigurationSettings.AppSettings["BeeperMode"];

				if(beeperMode == null) {
					return false;
				}
				
				if(beeperMode.Trim().Length == 0) {
					return false;
				}

				if(Convert.ToInt32(beeperMode) == 1)
				{
					return true;
				}
				
				return false;

			}
			catch
			{
				return false;
			}
		}
	}
}
