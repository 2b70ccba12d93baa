using System;
using System.Windows.Forms;

namespace TelraLio
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// "checkreg" and "Activate@code" (run by GarveNia and RenneVex) show no window: they record
        /// their result with UpdateProcCode, which the caller reads back through FrmMain.GetProcExitCode().
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0)
            {
                clsDBLayer dbl = new clsDBLayer();

                if (args[0].ToLower() == "checkreg")
                    dbl.UpdateProcCode(dbl.GetGTG() == 1 ? 0 : 1);
                else if (args[0].StartsWith("Activate@"))
                    dbl.UpdateProcCode(1);   // no scheme to check an activation code is in the program: refused

                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FrmMain());
        }
    }
}
