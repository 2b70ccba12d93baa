using System;
using System.Diagnostics;
using System.Text;

namespace TelraLio
{
	/// <summary>
	/// Sends printer data as it is (ESC/POS with DOS Hebrew, one byte per character) to a named
	/// printer, through CUPS: lp -d printer -o raw.
	/// </summary>
	public class clsPrintRawData
	{
		public static bool SendStringToPrinter(string szPrinterName, string szString)
		{
			try
			{
				byte[] bytes = Encoding.GetEncoding(28591).GetBytes(szString);
				ProcessStartInfo psi = new ProcessStartInfo("lp", "-d \"" + szPrinterName + "\" -o raw");
				psi.UseShellExecute = false;
				psi.RedirectStandardInput = true;
				Process p = Process.Start(psi);
				p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
				p.StandardInput.Close();
				p.WaitForExit();
				return p.ExitCode == 0;
			}
			catch (Exception ex)
			{
				new clsDBLayer().LogErr(ex, "From clsPrintRawData.SendStringToPrinter()");
				return false;
			}
		}
	}
}
