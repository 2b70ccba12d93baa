using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TelraLio;
using Xunit;

namespace ClearingSystem.Tests
{
    // The rules FrmMain checks before a deal is sent, and the instalment split, on a fresh test database.
    // The card check that comes first goes to the Shva web-service stand-in.
    [Collection("TelraLio.mdb")]
    public class MainWindowTests : IClassFixture<MainWindowTests.ShvaWS>
    {
        // The Shva web-service stand-in, which the clearing proxy in this process reaches (TestInstall)
        public class ShvaWS : IDisposable
        {
            readonly IDisposable m_Ws = TestInstall.StartShvaWS();
            public void Dispose() { m_Ws.Dispose(); }
        }

        const string Card = "4580000000000000";     // Luhn-valid: the stand-in approves its check
        readonly clsDBLayer m_Db;

        public MainWindowTests()
        {
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(FrmMain).Assembly.Location), "TelraLio.mdb"));
            m_Db = new clsDBLayer();
        }

        static T Ctl<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true).Single();
        }

        // A message box the window opens is closed and its caption kept, so a fault fails the test instead of hanging it
        readonly List<string> m_Boxes = new List<string>();

        FrmMain ShowWindow()
        {
            var frm = new FrmMain();
            var t = new System.Windows.Forms.Timer { Interval = 500 };
            t.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) { m_Boxes.Add(f.Text); f.Close(); } };
            frm.Disposed += (s, e) => t.Dispose();
            t.Start();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        // As the operator: type the card number and leave the box (the card check runs on Leave)
        static void CheckCard(FrmMain frm)
        {
            Ctl<TextBox>(frm, "txtCardNumber").Text = Card;
            Ctl<ComboBox>(frm, "vldMonth").Focus();
            Application.DoEvents();
            Assert.NotEmpty(Ctl<ComboBox>(frm, "creditType").Items);
        }

        static string Status(FrmMain frm)
        {
            return Ctl<Label>(frm, "lblShvaMsg").Text;
        }

        [Theory]
        [InlineData("", 10f, 1, 0, 0f, "נא לבחור תוקף לכרטיס האשראי")]
        [InlineData("12/", 0f, 1, 0, 0f, "לא ניתן לבצע עסקה בסכום 0")]
        [InlineData("12/", -5f, 1, 0, 0f, "לא ניתן לבצע עסקה בסכום שלילי")]
        [InlineData("12/", 90f, 8, 3, 0f, "נא להקליד את ערך תשלום ראשון השונה מ 0")]
        public void DealIsRefusedBeforeItIsSent(string validity, float sum, int creditType, int payments, float first, string message)
        {
            var frm = new FrmMain(true);
            string card = Card, approval = "", msg = "", name = "", iss = "", fin = "", brand = "", note = "";
            string exp = validity.Length > 0 ? validity + (DateTime.Now.Year + 1) : "";
            int code = 0, reference = 0;

            bool ok = frm.RunTransactionNoGUI(ref card, ref exp, sum, payments, first, 0f, false, 1, creditType, 0, false, 0f,
                "", "", "", true, "", "", "", "", "", ref approval, ref code, ref msg, ref name, ref iss, ref fin, ref brand, ref reference, ref note);

            Assert.False(ok);
            Assert.Equal(-1, code);
            Assert.StartsWith(message, msg);
            Assert.Equal("", m_Db.GetLastIDNum());     // the stand-in approves what it gets: nothing saved, nothing sent
        }

        [Fact]
        public void WindowRefusesADealWithNoCardCheckedOrNoSum()
        {
            using (FrmMain frm = ShowWindow())
            {
                Button make = Ctl<Button>(frm, "CmdMakeTransaction");
                make.PerformClick();
                // Refused at the first rule, which shows no text (the expiry rule after it would)
                Assert.Equal("", Status(frm));

                CheckCard(frm);
                Ctl<ComboBox>(frm, "vldMonth").SelectedIndex = 12;
                Ctl<ComboBox>(frm, "vldYear").SelectedIndex = 2;
                make.PerformClick();
                Assert.Equal("נא להקליד סכום עסקה חוקי", Status(frm));
                Assert.Equal("", m_Db.GetLastIDNum());
                Assert.Empty(m_Boxes);
            }
        }

        [Fact]
        public void InstalmentsSplitTheSumWithTheRemainderOnTheFirst()
        {
            using (FrmMain frm = ShowWindow())
            {
                CheckCard(frm);
                ComboBox types = Ctl<ComboBox>(frm, "creditType");
                types.SelectedItem = types.Items.Cast<ComboBoxItem>().Single(i => i.GetData() == "8");     // תשלומים
                Ctl<TextBox>(frm, "txtTransactionSum").Text = "100";
                TextBox first = Ctl<TextBox>(frm, "txtFirstPayment"), others = Ctl<TextBox>(frm, "txtOtherPayments");

                Ctl<TextBox>(frm, "txtPayments").Text = "3";
                Assert.Equal(33.34, Convert.ToDouble(first.Text));
                Assert.Equal(33.33, Convert.ToDouble(others.Text));

                first.Text = "40";     // a typed first payment: the rest split evenly
                Assert.Equal("40", first.Text);
                Assert.Equal(30, Convert.ToDouble(others.Text));

                Ctl<TextBox>(frm, "txtPayments").Text = "1";
                first.Text = "40";     // one payment: no others to share the rest
                Assert.Equal(0, Convert.ToDouble(others.Text));
                Assert.Empty(m_Boxes);
            }
        }
    }
}
