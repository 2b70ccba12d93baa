/*
 * Fetches web pages with WebClient and pulls one fact out of each page's HTML title with a regular
 * expression: either the machine's public IP address, or whether a bank, branch and account number
 * is listed as restricted. Both lookups download synchronously and turn a WebException into a
 * marker result (null or 0) rather than throwing, while other exceptions reach the caller.
 * OpenBrowserForExternalIP opens the same IP page in the default browser instead.
 */
using System.Net;                                              
using System.Text;                                              
using System.Text.RegularExpressions;

namespace TelraLio
{
	/// <summary>
	/// Summary description for ClsExternalIP.
	/// </summary>
	public class ClsExternalIP
	{
     /// <summary>
     /// Returns the address found in the page title, or null when the download fails or the title
     /// holds no dotted run of digits.
     /// </summary>
     public IPAddress GetExternalIp() 
     {                                                    
 			string                                                
 			addr  = "http://www.telralio.example/ip/";  
 			// The lookbehind (?<=<title>.*) has variable length, which .NET regex allows; it only
 			// requires the match to follow an opening title tag, so any label text before the
 			// address inside the title is skipped.
 			string                                                
 			reStrip = @"(?<=<title>.*)\d*\.\d*\.\d*\.\d*(?=</title>)";
     			
 			WebClient wc   = new WebClient();                     
 			UTF8Encoding utf8 = new UTF8Encoding();                
 			string                                                
 			sourcecode = "";
 			try
 			{ 
				   // The response bytes are decoded as UTF-8, whatever charset the server
				   // declares.
				   sourcecode  = utf8.GetString(wc.DownloadData(addr));
 			}
 			catch(System.Net.WebException)
 			{
				return null;
 			}
  			Regex                                                 
  				re = new Regex(reStrip);                              

  			Match                                                 
  				myMatch = re.Match(sourcecode);                       

  			IPAddress                                             
  				ipAddress = null;                                     

  			if (myMatch.Success)                                  
  				ipAddress = IPAddress.Parse(myMatch.Value);       
                                                              
  			return ipAddress;                                     
     }                                                        

		

		public void OpenBrowserForExternalIP()
		{
			// Process.Start with a URL hands it to the shell, which opens it in the default
			// browser; nothing waits for or checks the result.
			System.Diagnostics.Process.Start("http://www.telralio.example/ip/");
			return;
		}

		/// <summary>
		/// Returns a long with three states rather than a bool, so a failed connection can be told
		/// apart from a clean answer; the three numbers are pasted into the query string as given.
		/// </summary>
		public long IsLimitedBankAccount(string bankNo, string branchNo, string accountNo)
		{

			string                                                
				addr  = "http://www.bankisrael.gov.il/black.php?bank=" + bankNo + "&snif=" + branchNo + "&acct=" + accountNo;  
			// A LimitedAccountsUrl setting replaces the page's address (e.g. a local stand-in); the query stays
			string url = System.Configuration.ConfigurationSettings.AppSettings["LimitedAccountsUrl"];
			// Only the part from the first '?' is kept from the built address, so the configured
			// page still receives the bank, snif and acct query; a blank or missing setting leaves
			// the address unchanged.
			if (url != null && url.Trim().Length > 0)
				addr = url.Trim() + addr.Substring(addr.IndexOf('?'));
			// Only the fixed phrase has to appear inside the title, so any other page, an error
			// page included, is reported as valid.
			string                                                
				reStrip = @"(?<=<title>.*)חשבון מוגבל(?=</title>)";
     			
			WebClient wc   = new WebClient();                     

			string                                                
				sourcecode = "";
			
			try
			{ 
				// The page is Hebrew (windows-1255); the machine's default code page is not always
				// Hebrew (UTF-8 under Mono), and then the phrase never matched.
				sourcecode  = System.Text.Encoding.GetEncoding(1255).GetString(wc.DownloadData(addr));
			}
			catch(System.Net.WebException)
			{
				return 0;	//Couldn't connect to host
			}
			Regex                                                 
				re = new Regex(reStrip);                              

			Match                                                 
				myMatch = re.Match(sourcecode);                       

			if (myMatch.Success)                                  
				return 1;       //Blocked

			return 2; //Valid

		}
	}
}
