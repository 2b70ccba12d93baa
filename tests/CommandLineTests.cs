/*
 * Runs TelraLio.exe under mono in a throwaway copy of the install folder, then reads the database
 * that run created through SQLite. InstallCopy makes the folder, and RunTelraLio runs one command
 * in it and waits for it to end. Sql reads or writes that folder's TelraLio.mdb between runs.
 * Every test deletes its folder in finally, whether it passes or fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

namespace ClearingSystem.Tests
{
    // `TelraLio.exe checkreg` / `Activate@<code>`, run as GarveNia and RenneVex run them: in a copy of the install
    // folder (the repo's bin/), its database made afresh from the shipped TelraLio.sql. The result is read where
    // FrmMain.GetProcExitCode reads it: ShvaErr row -1.
    public class CommandLineTests
    {
        /// <summary>
        /// A random folder name keeps parallel or repeated runs apart, and leaving out TelraLio.mdb
        /// makes the program build its database anew.
        /// </summary>
        static string InstallCopy()
        {
            string dir = Path.Combine(Path.GetTempPath(), "telralio-" + Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            foreach (string f in Directory.GetFiles(TestInstall.BinDir))
                if (Path.GetFileName(f) != "TelraLio.mdb")
                    File.Copy(f, Path.Combine(dir, Path.GetFileName(f)));
            return dir;
        }

        static void RunTelraLio(string dir, string arg)
        {
            var psi = new ProcessStartInfo("mono", "TelraLio.exe " + arg) { WorkingDirectory = dir, UseShellExecute = false };
            // MONO_IOMAP=all makes mono resolve paths without regard to case and accept
            // backslashes.
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                // WaitForExit returns false after 60 s, so a program that hangs fails the test
                // instead of blocking it.
                Assert.True(p.WaitForExit(60000), "TelraLio.exe " + arg + " did not exit");
            }
        }

        static string Sql(string dir, string sql)
        {
            using (var conn = new SqliteConnection("Data Source=" + Path.Combine(dir, "TelraLio.mdb")))
            {
                conn.Open();
                using (var cmd = new SqliteCommand(sql, conn))
                    return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        const string ProcCode = "Select [ErrDescription] From [ShvaErr] Where [ErrCode] = -1";

        [Fact]
        public void CheckregRecordsZeroOnlyOnARegisteredDatabase()
        {
            string dir = InstallCopy();
            try
            {
                RunTelraLio(dir, "checkreg");     // creates TelraLio.mdb from TelraLio.sql: not registered
                string code = Sql(dir, ProcCode);
                Assert.NotEqual("", code);
                Assert.NotEqual("0", code);

                // For an Update, ExecuteScalar returns nothing, and the "" it gives is ignored.
                Sql(dir, "Update [BusinessDetails] Set [GTG] = 1");     // what UpdateGTG(true) writes
                RunTelraLio(dir, "checkreg");
                Assert.Equal("0", Sql(dir, ProcCode));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void ActivateRecordsARefusalAndDoesNotRegister()
        {
            string dir = InstallCopy();
            try
            {
                // An activation code that is not accepted must still record a nonzero result in
                // row -1, and must not set GTG to 1.
                RunTelraLio(dir, "Activate@123456789");
                string code = Sql(dir, ProcCode);
                Assert.NotEqual("", code);
                Assert.NotEqual("0", code);
                Assert.NotEqual("1", Sql(dir, "Select [GTG] From [BusinessDetails]"));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
