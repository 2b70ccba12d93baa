using System.Collections.Generic;
using System.Diagnostics;

namespace TelraLio
{
	/// <summary>
	/// Opens the desktop's mail composer with a subject, a body and the attached files (through
	/// xdg-email), for the user to add the recipient and send. A failure to start it is thrown
	/// to the caller, which shows it.
	/// </summary>
	public class MAPI
	{
		private List<string> m_Attachments = new List<string>();

		public void AddAttachment(string strAttachmentFileName)
		{
			m_Attachments.Add(strAttachmentFileName);
		}

		public void SendMailPopup(string strSubject, string strBody)
		{
			string args = "--subject " + Quote(strSubject) + " --body " + Quote(strBody);
			foreach (string file in m_Attachments)
				args += " --attach " + Quote(file);
			ProcessStartInfo psi = new ProcessStartInfo("xdg-email", args);
			psi.UseShellExecute = false;
			Process.Start(psi);
		}

		private static string Quote(string s)
		{
			return "\"" + s.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
		}
	}
}
