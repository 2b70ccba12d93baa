// Stand-in for Shva's end-of-day transmission program trans95.exe (Shva is the clearing house, a
// payment service). TelraLio's TransmitEndOfDay starts it from CreditSettings.ShvaPath. It sends
// nothing: it records the transmission in trans95.log in its working folder (up to the last deal number
// intr2000 kept in INTR2000.SEQ), writes the terminal parameters PARMNEW that the transmission
// brings (terminal name at 45, business numbers of Isracard, Cal, Diners, Amex, Leumi Card at
// 100/135/170/205/240), the terminal number file start and VERSION.EXE when they are missing, as
// clsDBLayer's GetTerminalNumber/Name/Version/BussinessNums read them, and ends.
using System;
using System.IO;
using System.Text;

namespace trans95
{
    class clsTrans95
    {
        static void Main()
        {
            // TransmitEndOfDay starts it in the Shva folder (its path there ends in "\trans95.exe").
            string dir = Environment.CurrentDirectory;
            string seq = File.Exists(Path.Combine(dir, "INTR2000.SEQ")) ? File.ReadAllText(Path.Combine(dir, "INTR2000.SEQ")).Trim() : "0";
            File.AppendAllText(Path.Combine(dir, "trans95.log"), DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss") + " transmitted through deal " + seq + "\r\n");

            // The terminal name in visual order, as Shva's files hold Hebrew.
            char[] name = "מסוף ניסיון".ToCharArray();
            Array.Reverse(name);
            StringBuilder parm = new StringBuilder(new string(' ', 250));
            parm.Remove(45, name.Length).Insert(45, new string(name));
            for (int i = 0; i < 5; i++)
                parm.Remove(100 + i * 35, 7).Insert(100 + i * 35, (1000001 + i).ToString());
            File.WriteAllText(Path.Combine(dir, "PARMNEW"), parm + "\r\n", Encoding.GetEncoding(862));
            if (!File.Exists(Path.Combine(dir, "start")))
                File.WriteAllText(Path.Combine(dir, "start"), "1234567\r\n");
            if (!File.Exists(Path.Combine(dir, "VERSION.EXE")))
                File.WriteAllText(Path.Combine(dir, "VERSION.EXE"), "100\r\n");
        }
    }
}
