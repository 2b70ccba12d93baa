using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using TelraLio;
using Xunit;

namespace ClearingSystem.Tests
{
    // The main window's deals through FrmMain as the programs join it (FrmMain(true) and its public calls), or
    // the window's own methods for the window's jobs, on a fresh test database and the Shva stand-ins.
    // ShvaType is read from the running AppDomain's config file. The test host's has no key (1, the web service),
    // so the ShvaType 2 deals (intr2000 through TelraLio.exe.config's dllmap) run in a domain whose config adds it.
    [Collection("TelraLio.mdb")]
    public class DealTests : IClassFixture<DealTests.ShvaType2>
    {
        public sealed class ShvaType2 : IDisposable
        {
            readonly AppDomain m_Domain;

            public ShvaType2()
            {
                File.Copy(Path.Combine(TestInstall.BinDir, "libintr2000.so"), Path.Combine(AppDir, "libintr2000.so"), true);
                XDocument cfg = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
                cfg.Root.Add(new XElement("appSettings", new XElement("add", new XAttribute("key", "ShvaType"), new XAttribute("value", "2"))));
                string file = Path.Combine(AppDir, "ShvaType2.config");
                cfg.Save(file);
                m_Domain = AppDomain.CreateDomain("ShvaType2", null, new AppDomainSetup { ApplicationBase = AppDir, ConfigurationFile = file });
            }

            // The test body runs in the domain; a failure comes back as its text (xunit's exceptions do not cross domains)
            public void Run(CrossAppDomainDelegate test)
            {
                m_Domain.SetData("test", test);
                m_Domain.DoCallBack(RunInDomain);
                string failure = (string)m_Domain.GetData("failure");
                if (failure != null)
                    Assert.Fail(failure);
            }

            static void RunInDomain()
            {
                AppDomain d = AppDomain.CurrentDomain;
                d.SetData("failure", null);
                try { ((CrossAppDomainDelegate)d.GetData("test"))(); }
                catch (Exception e) { d.SetData("failure", e.ToString()); }
            }

            public void Dispose() { AppDomain.Unload(m_Domain); }
        }

        static readonly string AppDir = Path.GetDirectoryName(typeof(FrmMain).Assembly.Location);
        static readonly string Slip = Path.GetTempPath() + "\\TransPrint.Prn";    // ComPort 99, as clsComControls writes it
        const string Visa = "4580458045804580";
        readonly ShvaType2 m_Type2;

        public DealTests(ShvaType2 type2) { m_Type2 = type2; }

        // A fresh database whose Shva folder is an empty folder with trans95.exe; narrow printer (PrintType 4) on ComPort 99
        static FrmMain Fresh(int autoPrint = -1)
        {
            File.Delete(Path.Combine(AppDir, "TelraLio.mdb"));
            string shva = Path.Combine(AppDir, "DealTestsShva");     // not in /tmp: another run of the tests may use that
            if (Directory.Exists(shva))
                Directory.Delete(shva, true);
            Directory.CreateDirectory(shva);
            File.Copy(Path.Combine(TestInstall.BinDir, "Shva", "trans95.exe"), Path.Combine(shva, "trans95.exe"));
            new clsDBLayer().SetCreditSettings(false, 4, autoPrint, shva, "99", "9600,N,8,1", "", "", "", "");
            File.Delete(Slip);
            return new FrmMain(true);
        }

        // A debit on the card as GarveNia asks for it: 100.5 ILS, regular credit, expiry December next year
        static bool Deal(FrmMain frm, string card, int J, ref string approval, ref int code, ref string msg)
        {
            string exp = "12/" + (DateTime.Now.Year + 1), name = "", iss = "", fin = "", brand = "", note = "";
            int reference = 0;
            return frm.RunTransactionNoGUI(ref card, ref exp, 100.5f, 0, 0f, 0f, false, 1, 1, J, false, 0f, "", "", "", true,
                "", "", "", "", "", ref approval, ref code, ref msg, ref name, ref iss, ref fin, ref brand, ref reference, ref note);
        }

        static DataRow Saved(int id)
        {
            return new clsDBLayer().GetSearchQueryResults("Select [CardNum], [ShortCardNum], [ApprovalID], [IntOT], [J], [DealTypeCode], " +
                "[ExtraInfo], [EODID] From [Transactions] Where [ID] = ?", id).Tables[0].Rows[0];
        }

        static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true).Single();
        }

        // As the cashier: type the card number and leave the field
        static void TypeCard(FrmMain frm, string card)
        {
            Ctl<TextBox>(frm, "txtCardNumber").Text = card;
            Call(frm, "txtCardNumber_Leave", null, EventArgs.Empty);
        }

        // Runs body while answer handles each modal window it opens (the cashier's answer, which closes it; a window
        // the answer does not expect is cancelled)
        static void Answering(Action<Form> answer, Action body)
        {
            using (var t = new System.Windows.Forms.Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    t.Stop();
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToArray())
                        try { answer(f); }
                        catch { f.DialogResult = DialogResult.Cancel; }
                    t.Start();
                };
                t.Start();
                body();
            }
        }

        static string Heb(string s)
        {
            return new clsDBLayer().Heb2Dos(s, true);
        }

        static void ApprovedDealIsSavedWithItsApprovalAndMaskedCard()
        {
            FrmMain frm = Fresh();
            string approval = "", msg = "";
            int code = -1;

            Assert.True(Deal(frm, Visa, 0, ref approval, ref code, ref msg));

            DataRow row = Saved(1);
            Assert.Matches("^[0-9]{7}$", approval);
            Assert.Equal(approval, row["ApprovalID"]);
            Assert.Equal("4580", EncryptDecrypt.EncDec.Decrypt((string)row["CardNum"], clsCommonLib.GetCryptKey()));
            Assert.Equal("4580", row["ShortCardNum"]);
            Assert.Equal(new string('X', 19), ((string)row["IntOT"]).Substring(4, 19));
        }

        [Fact]
        public void ApprovedDeal() { m_Type2.Run(ApprovedDealIsSavedWithItsApprovalAndMaskedCard); }

        [Fact]
        public void ApprovedDealThroughTheWebService()
        {
            using (TestInstall.StartShvaWS())
                ApprovedDealIsSavedWithItsApprovalAndMaskedCard();
        }

        static void DeclinedCardShowsItsShvaErrText()
        {
            FrmMain frm = Fresh();
            TypeCard(frm, "4580458045804581");
            Assert.Equal("כרטיס לא תקין (קוד 33)", Ctl<Label>(frm, "lblShvaMsg").Text);
            Assert.Empty(Ctl<ComboBox>(frm, "creditType").Items);
        }

        [Fact]
        public void DeclinedCard() { m_Type2.Run(DeclinedCardShowsItsShvaErrText); }

        static void CardCheckFillsTheCardsCreditTypesAndClubs()
        {
            FrmMain frm = Fresh();
            TypeCard(frm, Visa);
            Assert.Equal("ויזה כאל", Ctl<Label>(frm, "lblCardName").Text);
            Assert.Equal(new clsDBLayer().GetCreditTypes(2).Tables["CreditTypes"].Rows.Cast<DataRow>().Select(r => r[0].ToString()),
                Ctl<ComboBox>(frm, "creditType").Items.Cast<ComboBoxItem>().Select(i => i.GetData()));
            Assert.Equal(9, Ctl<ComboBox>(frm, "cmbClubID").Items.Count);    // clubs 7-9 are for card types 2 and 3
            Assert.False(Ctl<TextBox>(frm, "txtCardNumber").Enabled);
        }

        [Fact]
        public void CardCheck() { m_Type2.Run(CardCheckFillsTheCardsCreditTypesAndClubs); }

        // A phone-approval answer (code 3) opens the approval field; the deal then goes with the number typed there
        static void DealRealisedWithAnApprovalNumber()
        {
            FrmMain frm = Fresh();
            TypeCard(frm, Visa);
            Call(frm, "ShowCreditError", 3);
            TextBox approval = Ctl<TextBox>(frm, "txtConfirmationCode");
            Assert.True(approval.Enabled);
            Assert.StartsWith("התקשר לחברת האשראי (קוד 3)", Ctl<Label>(frm, "lblShvaMsg").Text);

            Ctl<ComboBox>(frm, "vldMonth").SelectedIndex = 12;
            Ctl<ComboBox>(frm, "vldYear").SelectedIndex = 2;
            Ctl<TextBox>(frm, "txtTransactionSum").Text = "60";
            approval.Text = "7654321";
            Call(frm, "RunShvaProcess");

            DataRow row = Saved(1);
            Assert.Equal("7654321", row["ApprovalID"]);
            Assert.Equal('8', ((string)row["IntOT"])[69]);     // approval source: manual
        }

        [Fact]
        public void ApprovalNumber() { m_Type2.Run(DealRealisedWithAnApprovalNumber); }

        // J5, and its reprint as a copy: the slip is titled by the saved deal's J (the form's checkbox was cleared)
        static void J5DealAndItsCopy()
        {
            FrmMain frm = Fresh();
            string approval = "", msg = "";
            int code = -1;
            Assert.True(Deal(frm, Visa, 5, ref approval, ref code, ref msg));
            Assert.Equal(5, Convert.ToInt32(Saved(1)["J"]));

            Answering(f => { Call(f, "btnPrintCust_Click", null, EventArgs.Empty); f.Close(); },
                () => Call(frm, "ReprintLastOrderToolStripMenuItem_Click", null, EventArgs.Empty));

            Assert.Contains(Heb("עסקה ללא חיוב - תדפיס לקוח  **העתק**  ").Trim(), File.ReadAllText(Slip, Encoding.GetEncoding(28591)));
        }

        [Fact]
        public void J5() { m_Type2.Run(J5DealAndItsCopy); }

        // Search result 1 loaded as a refund: its card is typed again (only its last 4 digits are kept), then cleared
        static void RefundOfASavedDeal()
        {
            FrmMain frm = Fresh();
            string approval = "", msg = "";
            int code = -1;
            Assert.True(Deal(frm, Visa, 0, ref approval, ref code, ref msg));

            Answering(f => { Ctl<TextBox>(f, "txtValue").Text = Visa; f.DialogResult = DialogResult.OK; },
                () => Call(frm, "LoadRefundOrderDetails", 1));
            Call(frm, "RunShvaProcess");

            DataRow row = Saved(2);
            Assert.Equal(51, Convert.ToInt32(row["DealTypeCode"]));
            Assert.Equal("53", ((string)row["IntOT"]).Substring(60, 2));
            Assert.StartsWith("זיכוי עסקה מספר: 1", (string)row["ExtraInfo"]);
        }

        [Fact]
        public void Refund() { m_Type2.Run(RefundOfASavedDeal); }

        // Shva asks for a transmission (code 26) and the cashier agrees: trans95.exe runs, the deals get end-of-day id 1
        static void EndOfDayGivesTheDealsItsId()
        {
            string cwd = Environment.CurrentDirectory;
            FrmMain frm = Fresh();
            string approval = "", msg = "";
            int code = -1;
            Assert.True(Deal(frm, Visa, 0, ref approval, ref code, ref msg));
            Assert.True(Deal(frm, Visa, 0, ref approval, ref code, ref msg));
            try
            {
                using (FrmMain window = new FrmMain())
                    Answering(f => f.DialogResult = DialogResult.Yes, () => Call(window, "ShowCreditError", 26));

                Assert.Equal(new[] { "1", "1" }, new clsDBLayer().GetSearchQueryResults("Select [EODID] From [Transactions]")
                    .Tables[0].Rows.Cast<DataRow>().Select(r => r[0].ToString()));
                string shva = new CreditSettings().m_ShvaPath;
                // The deals are marked once trans95.exe has ended: VERSION.EXE is the last file it writes
                Assert.True(File.Exists(Path.Combine(shva, "trans95.log")));
                Assert.True(File.Exists(Path.Combine(shva, "VERSION.EXE")));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;     // TransmitEndOfDay starts trans95.exe from the Shva folder
            }
        }

        [Fact]
        public void EndOfDay() { m_Type2.Run(EndOfDayGivesTheDealsItsId); }

        // A deal of an instance told to print (ProducePrints): the receipt auto-prints the signature slip and closes
        static void NarrowSlipOfADeal()
        {
            FrmMain frm = Fresh(1);
            frm.ProducePrints(true);
            string approval = "", msg = "";
            int code = -1;
            Assert.True(Deal(frm, Visa, 0, ref approval, ref code, ref msg));

            string slip = File.ReadAllText(Slip, Encoding.GetEncoding(28591));
            Assert.Contains(Heb("חיוב אשראי - תדפיס חתימה"), slip);
            Assert.Contains(Heb("ויזה כאל"), slip);
            Assert.Contains("4580", slip);
            Assert.Contains(approval, slip);
            Assert.Contains(Heb("100.5"), slip);
        }

        [Fact]
        public void NarrowSlip() { m_Type2.Run(NarrowSlipOfADeal); }
    }
}
