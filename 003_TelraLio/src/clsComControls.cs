using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Diagnostics;

/// <summary>
/// Summary description for clsComControls.
/// </summary>

namespace TelraLio
{
	/// <summary>
	/// Class that handles the communications to the printer.
	/// 
	/// </summary>
	
	internal class clsComControls
	{
		///<remarks>
		///Printer Communication port object.
		///</remarks>
		private SerialPort port= null;
		///<remarks>
		///Printer Communication port.
		///</remarks>
		private int portNum;


		///<remarks>
		///Port is valid or not
		///</remarks>
		private bool isPopulated = false;
		///<remarks>
		///Database access 
		///</remarks>
		private TelraLio.clsDBLayer dbl = null;

		///Consts for LPT printing
		public const int GENERIC_READ = unchecked((int)0x80000000);
		public const int GENERIC_WRITE = unchecked((int)0x40000000);
		public const int OPEN_EXISTING = 3;
		public const int FILE_ATTRIBUTE_NORMAL = 0x80;

        ///Consts for printing
        public const int NOPARITY = 0;

		//the DLL import
		[DllImport("kernel32", SetLastError=true)]
			public static extern IntPtr CreateFile( 
			string lpFileName, // pointer to name of the file 
			int dwDesiredAccess, // access (read-write) mode 
			int dwShareMode, // share mode 
			IntPtr lpSecurityAttributes, // pointer to security attributes 
			int dwCreationDisposition, // how to create 
			int dwFlagsAndAttributes, // file attributes 
			IntPtr hTemplateFile // handle to file with attributes to  copy 
			);


		///<summary>
		/// Class constructor
		///<param name="portsettings">the communication port settings</param>
		///</summary>
		public clsComControls(string  portsettings)
		{
			if(!Populate(portsettings))
			{
				isPopulated = false;
			}
			else
			{
				isPopulated = true;
			}

		}

		///<summary>
		/// Sets up the comm port from the port settings
		///<param name="portsettings">the communication port settings</param>
		///<return>true if the port settings were applied, false otherwise</return>
		///</summary>
		private bool Populate(string portsettings)
		{
			
			
			//create the communications port
			dbl = new clsDBLayer();
			
			try
			{
				Parity par;
				StopBits sbits;

				// Settings are comma separated as port,baud,parity,databits,stopbits, for example
				// "1,9600,N,8,1". Fewer than five fields throws, so the object stays unpopulated
				// and every print call returns false.
				string [] sett = portsettings.Split(new char[] {','});

				switch(sett[2])
				{
					case "N": par = Parity.None;
						break;
					case "E": par = Parity.Even;
						break;
					case "O": par = Parity.Odd;
						break;
					// Any parity letter other than N, E or O falls back to no parity rather than
					// failing.
					default : par = Parity.None;
						break;
				}

                switch (sett[4])
				{
					case "0": sbits = StopBits.None;
						break;
					case "1": sbits = StopBits.One;
						break;
					case "1.5": sbits = StopBits.OnePointFive;
						break;
					case "2": sbits = StopBits.Two;
						break;
					// An unknown stop bits value falls back to one stop bit. Note that SerialPort
					// rejects StopBits.None when it is assigned.
					default : sbits = StopBits.One;
						break;
				}
				
				// The first field is also kept as a number, because values above 90 select file,
				// raw or LPT output instead of a COM port.
				portNum = Convert.ToInt32(sett[0]);
                port = new SerialPort();
                port.PortName = "COM" + sett[0];
				port.BaudRate = Convert.ToInt32(sett[1]);
				port.Parity = par;
                port.DataBits = Convert.ToInt32(sett[3]);
				port.StopBits = sbits;
				port.Handshake = Handshake.XOnXOff;
                // A write buffer of one byte makes Write hand data to the driver as it goes, so
                // Close does not drop queued bytes.
                port.WriteBufferSize = 1;
                // Code page 28591 is ISO-8859-1, which maps each char 0-255 to one byte, so
                // printer escape codes pass through unchanged.
                port.Encoding = Encoding.GetEncoding(28591);

				return true;

			}
			catch(Exception ex)
			{
				dbl.LogErr(ex, "From clsComControls.Populate()");
				return false;
			}
		}
		
		///<summary>
		/// Prints a string in the open port
		///<return>true on success, false Otherwise</return>
		///</summary>
		public bool PrintString(string strprn )
		{
			
			try
			{
				//check that the port was populated well
				if(!isPopulated)
				{
					return false;
				}
				
				
				// 99 writes to a fixed temp file that is overwritten on each call.
				if(portNum == 99)
				{
					StreamWriter MyFile = new StreamWriter(Path.GetTempPath() + "\\TransPrint.Prn", false, Encoding.GetEncoding(28591));
					MyFile.Write(strprn);
					MyFile.Close();
					return true;
				}
				
				if(portNum == 98)
				{
					clsPrintRawData.SendStringToPrinter("ZPrinter" , strprn);
					return true;
				}

				// 97 writes a time-stamped temp file, then hands it to an external printing
				// program. The timestamp has one-second resolution, and the sleep of just over a
				// second keeps the next call from reusing the same name.
				if(portNum == 97)
				{
					string FileName = Path.GetTempPath() + "\\" + DateTime.Now.ToString("ddMMyyHHmmss") + "TransPrint.Prn";
					StreamWriter MyFile = new StreamWriter(FileName, false, Encoding.GetEncoding(28591));
					MyFile.Write(strprn);
					MyFile.Close();
					Thread.Sleep(1100);
					ShellOpenFile(FileName);
					return true;
				}


				// Any other value from 91 to 96 maps to a parallel port by dropping the first
				// digit, so 91 becomes LPT1. A failed CreateFile gives an invalid handle, and the
				// FileStream constructor then throws into the outer catch.
				if(portNum > 90)
				{
					IntPtr handle = CreateFile("LPT" + portNum.ToString().Substring(1), GENERIC_READ | GENERIC_WRITE, 0, IntPtr.Zero, OPEN_EXISTING, FILE_ATTRIBUTE_NORMAL, IntPtr.Zero); 
					FileStream outFile = new FileStream(handle, FileAccess.ReadWrite);
					byte [] b = Encoding.GetEncoding(28591).GetBytes(strprn);
					outFile.Write(b, 0, b.Length);
				    outFile.Close();
				    return true;
				}

				//try to open the port if it has not been opened yet
				try
				{
					if(!port.IsOpen)
					{
						port.Open();
					}
				}
				catch(Exception ex)
				{
					// A failed Open is ignored if the port is open anyway. Otherwise it is logged
					// and false is returned.
					if(! port.IsOpen)
					{
						//log the error
						dbl.LogErr(ex, "From clsComControls.PrintString()");
						return false;
					}
				}

				port.Write(strprn);

				// The port is closed after every job, so each print call reopens it.
				port.Close();

				return true;
				
			}
			catch(Exception ex)
			{
				dbl.LogErr(ex, "From clsComControls.PrintString()");
				return false;
			}
		}

		public bool PrintHebrewString(string str)
		{
			return PrintString(ParseHebrewString(str));
		}


		/// <summary>
		/// This returns the text unchanged. Conversion happens in GeneratePrintRow through Heb2Dos.
		/// </summary>
		public string ParseHebrewString(string str)
		{
            return str;
		}

		///<summary>
		/// Sends an ascii file to the printer
		///<return>true on success, false Otherwise</return>
		///</summary>
		public bool SendTextFile(  string FileName)
		{
			try
			{
				//check that the port was populated well
				if(!isPopulated)
				{
					return false;
				}
				
				//try to open the port if it has not been opened yet
				if(!port.IsOpen)
				{
					port.Open();
				}

				//read the file we want to print as a text file
				StreamReader TextFile = File.OpenText(FileName); 
				
				//read it all
				string ReadData = TextFile.ReadToEnd();
				TextFile.Close();

				port.Write(ReadData);

				port.Close();

				return true;
				
			}
			catch(Exception ex)
			{
				dbl.LogErr(ex, "From clsComControls.SendTextFile(" + FileName + ")");
				return false;
			}
		}

		///<summary>
		/// Sends a binary file to the printer
		///<return>true on success, false Otherwise</return>
		///</summary>
		public bool SendBinaryFile(  string FileName)
		{
			try
			{
				//check that the port was populated well
				if(!isPopulated)
				{
					return false;
				}
				
				//try to open the port if it has not been opened yet
				if(!port.IsOpen)
				{
					port.Open();
				}

				//read the file we want to print as a binary file
				using(FileStream BinaryFile = File.OpenRead(FileName))
				{
					BinaryReader btr = new BinaryReader(BinaryFile);
					// The whole file is read into memory, so files over 2 GB overflow the int
					// cast.
					byte [] ReadData = btr.ReadBytes((int)BinaryFile.Length);

					//send it all
					port.Write(ReadData,0,ReadData.Length);
				}

				port.Close();

				return true;
				
			}
			catch(Exception ex)
			{
				dbl.LogErr(ex, "From clsComControls.SendBinaryFile(" + FileName + ")");
				return false;
			}
		}

		///<summary>
		///Creates a printer row from str string
		///<return>" "</return>
		///</summary>
		public string GeneratePrintRow(string strprn, int width, int fonttype, int aligntype, bool FullLine)
		{
			return GeneratePrintRow(strprn, width, fonttype, aligntype, FullLine, true);
		}

		///<summary>
		/// Creates a printer row from str string
		///<return>" "</return>
		///</summary>
		public string GeneratePrintRow(string strprn, int width, int fonttype, int aligntype, bool FullLine, bool reverse)
		{
			// Builds one printer row: a font command, then the text converted through Heb2Dos and
			// padded to width, plus a newline when FullLine is set.
			try
			{

				string strFontType; // the font type command string
				//Prepare the font type command
				strFontType = SetFont(fonttype);
				
				//align the string as required
				strprn = AlignString(dbl.Heb2Dos(strprn, reverse),  aligntype,  width);

				//check if moving to a new line is required
				if(FullLine == true)
				{
					strprn += ("\n");
				}
				
				return strFontType + (strprn);



			}
			catch(Exception ex)
			{
				dbl.LogErr(ex, "From clsComControls.GeneratePrintRow()");
				// On failure this returns the input without the font command or alignment.
				return strprn;
			}
		}

		///<summary>
		/// Creates a printer row from str string
		///<return>" "</return>
		///</summary>
		public string GeneratePrintMemo(string strprn, int width, int fonttype, int aligntype, bool FullLine)
		{



			try
			{
				//spilt the data by \n
				string [] memorows = strprn.Split(new char[] {'\n'});
		 
				string printrow = "";
				for(int i=0; i< memorows.Length; i++)
				{
					// CR is removed so that CRLF input does not leave a stray carriage return
					// inside the padded row.
					memorows[i] = memorows[i].Replace("\r", "");
					printrow +=GeneratePrintRow(memorows[i], width, fonttype, aligntype, true);
				}

				//check if moving to a new line is required
				if(FullLine == true)
				{
					printrow += ("\n");
				}
				
				return printrow;



			}
			catch(Exception ex)
			{
				dbl.LogErr(ex, "From clsComControls.GeneratePrintMemo()");
				return strprn;
			}
		}



		///<summary>
		/// Sets the printer font
		///<return>font command string</return>
		///</summary>
		public string SetFont(int fontType)
		{
			// ESC ! n selects the print mode. fontType must fit in one byte, because the port
			// encoding maps higher chars to '?'.
			return Convert.ToString(((char)27)) + Convert.ToString(((char)33)) +
				Convert.ToString(((char)fontType));
		}

		///<summary>
		/// Set on the printer the inital values
		///<return>init string</return>
		///</summary>
		public string InitPrinter()
		{
			// ESC @ resets the printer to its power-on settings.
			return Convert.ToString(((char)27)) + Convert.ToString(((char)64));				
		}

		///<summary>
		/// Draws a line on the yield of the ticket
		///<return>" "</return>
		///</summary>
		public string DrawLine(int width)
		{
			string str = "";
			
			for(int i=0; i< width; i++)
			{
				str += "_";
			}
			
			return str + "\n";
		}
		
		///<summary>
		///Align a string
		///<return>" "</return>
		///</summary>
		public string AlignString(string str, int aligntype, int width)
		{
			try
			{
				//check the case that the string is very long and we 
				//do not need to align it
				if(str.Length >= width)
				{
					return str.PadLeft(width);
				}

				int pad; //number of spaces to use for padding

				switch(aligntype)
				{
					case 0 :  //align left
						str = str.PadRight(width);
						break;
					case 1:	//align right
						str = str.PadLeft(width);
						break;
					case 2: //align center
						// For example, width 10 and "abc" give pad 3, producing three spaces,
						// "abc" and four spaces. The odd leftover space goes on the right.
						pad = (width - str.Length) / 2;
						str = str.PadLeft(pad + str.Length).PadRight(width);
						break;
				}

				// An unknown aligntype leaves the text unpadded.
				return str;


			}
			catch(Exception ex)
			{
				dbl.LogErr(ex, "From clsComControls.AlignString()");
				return str;
			}
		}

		public string PartialCut()
		{
			// ESC m is sent as the partial paper cut command.
			return Convert.ToString(((char)27)) + Convert.ToString(((char)109));
		}
		
		private void ShellOpenFile(string fname)
		{
			
			Process PrintProc = new Process();
			// This changes the working directory for the whole process, not just for the started
			// program.
			Environment.CurrentDirectory = Path.GetDirectoryName(fname);
			PrintProc.StartInfo.FileName = Path.GetDirectoryName(clsCommonLib.GetAppPath()) + "\\PrnLpt.exe";
			// The argument is the file name followed by "@1" with no separator.
			PrintProc.StartInfo.Arguments = fname + "@1";
			PrintProc.StartInfo.UseShellExecute = true;
			PrintProc.Start();
		}


	}
}
