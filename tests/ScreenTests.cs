/*
 * Tests two screens through their real code. The search form is driven through its own controls
 * from its Shown handler, and the limited-account check runs in a separate AppDomain whose config
 * points the lookup URL at a local Python page. The search test deletes the database file before
 * building a clsDBLayer, saves two deals, then types digits, searches and chooses. Its results are
 * copied into locals and asserted once ShowSearchWindow returns. The limited-account test calls
 * once with nothing listening, then starts the page, waits for its port and checks two accounts.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using TelraLio;
using Xunit;

namespace ClearingSystem.Tests
{
    // Each screen's own rule through its code: the search, the limited-account check (the billing report's
    // failed-only filter: BackOfficeTests, through the billing run that opens it).
    [Collection("TelraLio.mdb")]
    public class ScreenTests
    {
        /// <summary>
        /// The folder of the assembly holding clsDBLayer: the database file is deleted here, and
        /// the child domain uses it as its ApplicationBase.
        /// </summary>
        static readonly string Dir = Path.GetDirectoryName(typeof(clsDBLayer).Assembly.Location);

        static clsDBLayer FreshDb()
        {
            // File.Delete does not throw when the file is absent, so a first run also passes.
            File.Delete(Path.Combine(Dir, "TelraLio.mdb"));
            return new clsDBLayer();
        }

        static T Ctl<T>(Form f, string name) where T : Control
        {
            // The true argument also searches nested controls; Single throws unless exactly one
            // control has the name, so a renamed or duplicated control fails here.
            return (T)f.Controls.Find(name, true).Single();
        }

        static void SaveDeal(clsDBLayer db, string last4)
        {
            // Built as 59 zeros, a 2, then 60 zeros: 120 characters in all.
            string intOt = new string('0', 59) + "2" + new string('0', 60);
            Assert.True(db.SaveCreditDealData(EncryptDecrypt.EncDec.Encrypt(last4, clsCommonLib.GetCryptKey()), "", "", "12/29", 1, 1, 10,
                1, 0, 0, 0, 0, "", "", "0000001", intOt, "", "", "", "ויזה", 0, last4, 0, 0));
        }

        [Fact]
        public void SearchNarrowsByTheCardDigitsAndReturnsTheChosenDeal()
        {
            clsDBLayer db = FreshDb();
            SaveDeal(db, "1111");
            SaveDeal(db, "2222");     // listed first (newest first) until the search narrows it out

            var frm = new FrmSearch("", clsCommonLib.GetCryptKey());
            int rows = -1;
            object digits = null;
            Exception error = null;
            // Asserts cannot run usefully inside the handler, so it only records the row count,
            // the digits and any error for the checks after ShowSearchWindow.
            frm.Shown += (s, e) =>
            {
                try
                {
                    Ctl<TextBox>(frm, "txtCardDigits").Text = "1111";
                    Ctl<Button>(frm, "cmdSearch").PerformClick();
                    DataGridView grid = Ctl<DataGridView>(frm, "GrdResults");
                    rows = grid.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow);
                    digits = grid.CurrentRow.Cells["ספרות כרטיס"].Value;     // decrypted with the key
                    Ctl<Button>(frm, "cmdChoose").PerformClick();
                }
                catch (Exception ex)
                {
                    error = ex;
                    // Closing on error lets ShowSearchWindow return, so the exception surfaces
                    // through Assert.Null instead of leaving the window open.
                    frm.Close();
                }
            };

            int id = frm.ShowSearchWindow();
            Assert.Null(error);
            // In the fresh database the "1111" deal was saved first, so choosing it yields 1.
            Assert.Equal(1, id);
            Assert.Equal(1, rows);
            Assert.Equal("1111", digits);
        }

        // ClsExternalIP in an AppDomain whose config file points LimitedAccountsUrl at the page stand-in (the program's
        // own setting, read at run time; appSettings cannot be changed in a running domain)
        public class LimitedCheck : MarshalByRefObject
        {
            public long Run(string bank, string branch, string account)
            {
                return new ClsExternalIP().IsLimitedBankAccount(bank, branch, account);
            }
        }

        [Fact]
        public void LimitedAccountCheckAnswersFromThePage()
        {
            int port = TestInstall.FreePort();
            string config = Path.Combine(Path.GetTempPath(), "limited-" + port + ".config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"LimitedAccountsUrl\" value=\"http://127.0.0.1:" + port + "/black.php\" /></appSettings></configuration>");
            AppDomain domain = AppDomain.CreateDomain("LimitedAccounts", null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = config });
            // LimitedCheck derives from MarshalByRefObject, so this is a proxy and Run executes
            // inside the new domain under its config.
            var check = (LimitedCheck)domain.CreateInstanceAndUnwrap(typeof(LimitedCheck).Assembly.FullName, typeof(LimitedCheck).FullName);
            Process page = null;
            try
            {
                Assert.Equal(0, check.Run("12", "345", "123456"));     // no page: no answer

                string script = Path.Combine(TestInstall.BinDir, "..", "stubs", "LimitedAccounts", "black_page.py");
                page = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false });
                // Up to 100 connect attempts 100 ms apart, about 10 s; the Sleep sits in the
                // increment, so a successful connect breaks out without waiting.
                for (int i = 0; i < 100; i++, Thread.Sleep(100))
                    try { new TcpClient("127.0.0.1", port).Close(); break; } catch (SocketException) { }

                Assert.Equal(1, check.Run("12", "345", "123456"));     // in the page's restricted list
                Assert.Equal(2, check.Run("12", "345", "654321"));
            }
            finally
            {
                if (page != null)
                {
                    page.Kill();
                    page.Dispose();
                }
                // Unloading after the page is killed frees the domain even when an assert above
                // failed.
                AppDomain.Unload(domain);
                File.Delete(config);
            }
        }
    }
}
