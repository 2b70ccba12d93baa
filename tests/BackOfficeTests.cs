using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TelraLio;
using TelraLio.Billing;
using Xunit;

namespace ClearingSystem.Tests
{
    // The technician screen, the data backup and billing from a file, run through their screens' own code.
    [Collection("TelraLio.mdb")]
    public class BackOfficeTests
    {
        /// <summary>
        /// The database file and the Backups folder are looked for in the folder of the assembly
        /// that holds clsDBLayer.
        /// </summary>
        static readonly string AppDir = Path.GetDirectoryName(typeof(clsDBLayer).Assembly.Location);
        /// <summary>
        /// Only instance members that are not public match, so a public or static method or field
        /// given by name is not found, and Call or Get then fails with a NullReferenceException.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        static clsDBLayer FreshDb()
        {
            // File.Delete does not throw when the file is already gone, so a first run needs no
            // existing database; the tests rely on the new clsDBLayer to start from no file.
            File.Delete(Path.Combine(AppDir, "TelraLio.mdb"));
            return new clsDBLayer();
        }

        static object Call(object o, string method, params object[] args)
        {
            // Lookup is by name alone, so an overloaded private method would throw
            // AmbiguousMatchException.
            return o.GetType().GetMethod(method, Private).Invoke(o, args);
        }

        static T Get<T>(object o, string field)
        {
            return (T)o.GetType().GetField(field, Private).GetValue(o);
        }

        static void Click(Form f, string handler)
        {
            // Handlers are called with a null sender and EventArgs.Empty, the two arguments of a
            // designer click handler.
            Call(f, handler, null, EventArgs.Empty);
        }

        // Answers the message boxes as the user would (Yes where offered, else OK) and closes any other
        // dialog after handing it to seen.
        sealed class Answerer : IDisposable
        {
            /// <summary>
            /// This is a Windows Forms timer, so its Tick runs on the UI thread and fires inside
            /// the message loop of a dialog opened by ShowDialog during a Click call.
            /// </summary>
            readonly Timer m_Timer = new Timer { Interval = 100 };

            public Answerer(Action<Form> seen = null)
            {
                m_Timer.Tick += (s, e) =>
                {
                    // The list is copied first, because setting DialogResult closes a form and
                    // changes OpenForms while it is enumerated; only modal forms now shown are
                    // answered.
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                    {
                        bool box = f.GetType().Name == "MessageBoxForm";
                        if (!box && seen != null)
                            seen(f);
                        // Setting DialogResult closes the modal form. For example, a Yes/No box
                        // gets Yes, an OK-only box gets OK, and any other dialog gets OK after
                        // seen has had it.
                        f.DialogResult = box && f.Controls.Cast<Control>().Any(c => c.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                    }
                };
                m_Timer.Start();
            }

            public void Dispose() { m_Timer.Dispose(); }
        }

        static DataTable Details(clsDBLayer db, int billID)
        {
            // GetBillingDetails is private on clsDBLayer; its first table holds one row per file
            // row, with RetCode used by the tests.
            return ((DataSet)Call(db, "GetBillingDetails", billID)).Tables[0];
        }

        static string[] Statuses(FrmBillingProcess f)
        {
            // Cell 8 of each grid row holds the row's result code; a row whose cell is still null
            // would make ToString throw.
            return Get<DataGridView>(f, "GrdBillingData").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[8].Value.ToString()).ToArray();
        }

        // A bill file: valid card, bad card number (33), a row of six fields, a row of too few fields
        static string BillFile()
        {
            string exp = "12/" + (DateTime.Now.Year + 2);
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".txt");
            // The file is written in Windows code page 1255 so its Hebrew names and notes are
            // single-byte text; the caller deletes the file.
            File.WriteAllText(file, string.Join("\n",
                "4580000000000000\t" + exp + "\t150.00\t123\t1\t012345678\t\tישראל ישראלי\tהרצל 1\t0501234567\t1001\tדמי מנוי",
                "4580000000000001\t" + exp + "\t99.90\t456\t1\t023456789\t\tמשה כהן\tיפו 5\t0527654321\t1002\tחודשי",
                "4111111111111111\t" + exp + "\t20\t111\t1\t034567891",
                "4580111111111121\t" + exp + "\t10") + "\n", Encoding.GetEncoding(1255));
            return file;
        }

        [Fact]
        public void TechScreenSavesTheSettingsAndShowsThemAgain()
        {
            FreshDb();
            using (new Answerer())
            using (FrmTechDef tech = new FrmTechDef(true))
            {
                Get<TextBox>(tech, "txtTerminalNum").Text = "1234567";
                Get<TextBox>(tech, "txtPassword").Text = "secret";
                // The two combo indexes map differently: cmbShowPrints index 3 is checked as
                // m_PrintType 3, but cmbAutoPrints index 1 as m_AutoPrint 0.
                Get<ComboBox>(tech, "cmbShowPrints").SelectedIndex = 3;
                Get<ComboBox>(tech, "cmbAutoPrints").SelectedIndex = 1;
                Get<TextBox>(tech, "txtPINPAD").Text = "1";
                Get<TextBox>(tech, "txtBusinessName").Text = "חנות הדגמה";
                Get<TextBox>(tech, "txtLogoPath").Text = "/tmp/logo.png";
                Get<TextBox>(tech, "txtFooter").Text = "תודה";
                // 21.5 hours after midnight is read back as the string "21:30".
                Get<DateTimePicker>(tech, "DtAutoTransTime").Value = DateTime.Today.AddHours(21.5);
                // SaveSettings is called directly instead of through a button; any message box it
                // shows is answered by the Answerer above.
                Call(tech, "SaveSettings");
            }

            DataRow row = new clsDBLayer().GetCreditSettings().Tables[0].Rows[0];
            Assert.NotEqual("secret", row["TerminalPassword"].ToString());   // stored encrypted
            CreditSettings settings = new CreditSettings();
            Assert.Equal(3, settings.m_PrintType);
            Assert.Equal(0, settings.m_AutoPrint);
            Assert.Equal("21:30", settings.m_AutoTransTime);
            Assert.True(settings.isPinPad());
            using (FrmTechDef again = new FrmTechDef(true))
            {
                Assert.Equal("1234567", Get<TextBox>(again, "txtTerminalNum").Text);
                // The reopened screen shows the plain password again, so the stored value is
                // turned back into "secret" when the settings are loaded.
                Assert.Equal("secret", Get<TextBox>(again, "txtPassword").Text);
                Assert.Equal(1, Get<ComboBox>(again, "cmbAutoPrints").SelectedIndex);
                Assert.Equal("חנות הדגמה", Get<TextBox>(again, "txtBusinessName").Text);
                Assert.Equal("/tmp/logo.png", Get<TextBox>(again, "txtLogoPath").Text);
                Assert.Equal("תודה", Get<TextBox>(again, "txtFooter").Text);
            }
        }

        [Fact]
        public void BackupCopiesTheDatabaseUnderTheDateAndTime()
        {
            clsDBLayer db = FreshDb();
            db.GetCreditSettings();   // the window has opened the database by then
            string backups = Path.Combine(AppDir, "Backups");
            // Backups is emptied first, so that Single below finds only the copy made by this
            // test.
            if (Directory.Exists(backups))
                Directory.Delete(backups, true);
            DateTime before = DateTime.Now;

            Assert.True(db.BackupDBFile(false));

            string name = Path.GetFileNameWithoutExtension(Directory.GetFiles(backups, "*.mdb").Single());
            DateTime made = DateTime.ParseExact(name, "ddMMyy-HHmmss", null);
            // The file name keeps whole seconds only, so the lower bound allows one second. For
            // example, a start at 10:00:00.700 gives the name 10:00:00, which parses earlier than
            // before.
            Assert.InRange(made, before.AddSeconds(-1), DateTime.Now);
            // Only the sizes are compared, not the contents.
            Assert.Equal(new FileInfo(Path.Combine(AppDir, "TelraLio.mdb")).Length, new FileInfo(Path.Combine(backups, name + ".mdb")).Length);
        }

        [Fact]
        public void BillingFromAFileChargesItsRowsRechargesTheFailedAndReportsThem()
        {
            clsDBLayer db = FreshDb();
            string file = BillFile();
            DataTable report = null;
            using (TestInstall.StartShvaWS())
            using (new Answerer(f => report = (DataTable)Get<Microsoft.Reporting.WinForms.ReportViewer>(f, "BillingReport").LocalReport.DataSources[0].Value))
            using (FrmBillingProcess billing = new FrmBillingProcess(ref db, file, "דמי חבר", "דצמבר", false))
            {
                // Show creates the window and raises Load before any handler is invoked through
                // reflection.
                billing.Show();
                Click(billing, "cmdRun_Click");

                Assert.Equal(new[] { "0", "33", "0", "-1" }, Statuses(billing));
                Assert.Equal("3", db.GetLastIDNum());   // two deals
                Assert.Equal("דמי מנוי", db.GetTransDetails(1).Tables[0].Rows[0]["ExtraInfo"]);   // the row's extra info, as recovery passes it

                Click(billing, "cmdRun_Click");   // now "charge failed rows only"
                Assert.Equal("3", db.GetLastIDNum());
                // A second run leaves the deal count at 3 and the statuses unchanged, because the
                // 33 row is declined again and the short row fails again.
                Assert.Equal(new[] { "0", "33", "0", "-1" }, Statuses(billing));

                Click(billing, "cmdPrint_Click");   // "failed rows only?" Yes
                billing.Close();
            }
            File.Delete(file);

            // The failed rows are the second and fourth lines of the file and appear as RowNo 1
            // and 3, so RowNo counts from zero.
            Assert.Equal(new[] { "1", "3" }, report.Rows.Cast<DataRow>().Select(r => r["RowNo"].ToString()).ToArray());
            // In the fresh database the batch saved by this run is bill 1.
            Assert.Equal(new[] { "0", "33", "0", "-1" }, Details(db, 1).Rows.Cast<DataRow>().Select(r => r["RetCode"].ToString()).ToArray());
        }

        [Fact]
        public void AnInterruptedBatchIsOfferedAndRecoveryChargesTheRowsLeft()
        {
            clsDBLayer db = FreshDb();
            string file = BillFile();
            int id;
            using (new Answerer())
            using (FrmBillingProcess first = new FrmBillingProcess(ref db, file, "דמי חבר", "", false))
            {
                // What a run stopped after its first row leaves: the batch saved, one row's result
                first.Show();
                // SaveTransDataToDB returns the new batch's ID, which the result of row 0 is then
                // saved under.
                id = (int)Call(first, "SaveTransDataToDB");
                Call(first, "SaveRowResultsToDB", id, 0, "ויזה", "0000001", 0, 0);
                first.Close();
            }
            using (new Answerer())
            using (FrmBillingProcess view = new FrmBillingProcess(ref db, id, false))
            {
                view.Show();   // viewed from the history: charged or not, a row shows only the card's last 4 digits
                // Each card is shown as its last four digits followed by four asterisks. For
                // example, 4111111111111111 shows as "1111****".
                Assert.Equal(new[] { "0000****", "0001****", "1111****", "1121****" }, Get<DataGridView>(view, "GrdBillingData").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value.ToString()).ToArray());
                view.Close();
            }
            // The file is deleted before recovery, so recovery has to take the rows left to charge
            // from the database, not from the file.
            File.Delete(file);

            using (TestInstall.StartShvaWS())
            using (new Answerer())
            {
                using (FrmBillingHistory history = new FrmBillingHistory(ref db))
                {
                    history.Show();
                    // The history screen offers recovery because the batch is still in progress,
                    // and the button's text names its ID.
                    Assert.True(Get<Control>(history, "cmdRecover").Visible);
                    Assert.Contains(id.ToString(), Get<Control>(history, "cmdRecover").Text);
                    history.Close();
                }
                using (FrmBillingProcess recovery = new FrmBillingProcess(ref db, id, true))
                {
                    recovery.Show();
                    Click(recovery, "cmdRun_Click");
                    recovery.Close();
                }
            }

            Assert.Equal(new[] { "0", "33", "0", "-1" }, Details(db, id).Rows.Cast<DataRow>().Select(r => r["RetCode"].ToString()).ToArray());
            Assert.Equal("2", db.GetLastIDNum());   // one deal, the six-field row: the first row is not charged again
            // After recovery, no batch is left in progress.
            Assert.Equal(0, ((DataSet)Call(db, "GetBillingInProgress")).Tables[0].Rows.Count);
        }
    }
}
