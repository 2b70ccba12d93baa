using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ClearingSystem.Tests
{
    /// <summary>
    /// A copy of the install folder (bin/) with its own database, the Shva web-service stand-in on a free port
    /// written into the configs, and the programs a fixture starts there; all killed and removed at the end.
    /// </summary>
    public class Install : IDisposable
    {
        public const string UK = "UK-TEST-0042";
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "svc" + Path.GetRandomFileName());
        public readonly int RenneVexPort = TestInstall.FreePort(), ShvaPort = TestInstall.FreePort();
        public readonly Pos Pos;
        readonly AppDomain m_Domain;
        readonly List<Process> m_Procs = new List<Process>();

        public Install(bool registered)
        {
            string bin = Path.Combine(Path.GetDirectoryName(typeof(Install).Assembly.Location), "..", "..", "..", "bin");
            Directory.CreateDirectory(Dir);
            foreach (string f in Directory.GetFiles(bin))
                if (!f.EndsWith(".mdb")) File.Copy(f, Path.Combine(Dir, Path.GetFileName(f)));   // the database is made anew from TelraLio.sql
            foreach (string cfg in new[] { "TelraLio.exe.config", "GarveNia.exe.config", "RenneVex.exe.config" })
                Edit(cfg, "127.0.0.1:8095/", "127.0.0.1:" + ShvaPort + "/");
            Edit("RenneVex.exe.config", "\"Port\" value=\"1230\"", "\"Port\" value=\"" + RenneVexPort + "\"");
            Edit("RenneVex.exe.config", "\"Log\" value=\"false\"", "\"Log\" value=\"true\"");
            // Loaded from the install folder, so TelraLio.exe and QuameMex.dll are the folder's too
            string pos = Path.Combine(Dir, Path.GetFileName(typeof(Pos).Assembly.Location));
            File.Copy(typeof(Pos).Assembly.Location, pos);
            m_Domain = AppDomain.CreateDomain("pos", null, new AppDomainSetup { ApplicationBase = Dir, ConfigurationFile = Path.Combine(Dir, "TelraLio.exe.config") });
            Pos = (Pos)m_Domain.CreateInstanceFromAndUnwrap(pos, typeof(Pos).FullName);
            if (registered)
                Pos.Register(UK);
            Assert.Equal("", Pos.LastID());   // the database is made before the programs start, and holds no deals
            Start("ShvaWS.exe", ShvaPort.ToString());
            Until(() => { try { new TcpClient("127.0.0.1", ShvaPort).Close(); return true; } catch (SocketException) { return false; } });
        }

        protected void Edit(string file, string from, string to)
        {
            string path = Path.Combine(Dir, file), text = File.ReadAllText(path);
            Assert.Contains(from, text);
            File.WriteAllText(path, text.Replace(from, to));
        }

        public void Start(string exe, string args = "")
        {
            var psi = new ProcessStartInfo("mono", exe + " " + args) { WorkingDirectory = Dir, UseShellExecute = false };
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            m_Procs.Add(Process.Start(psi));
            if (exe == "RenneVex.exe")   // listening once it logs so
                Until(() => File.Exists(Path.Combine(Dir, "Log", "SocketEvents.Log")) && File.ReadAllText(Path.Combine(Dir, "Log", "SocketEvents.Log")).Contains("Server Started"));
        }

        static void Until(Func<bool> ready)
        {
            for (int i = 0; i < 600 && !ready(); i++) Thread.Sleep(100);
        }

        /// <summary>A client call with a bound: a call that hangs fails its test, not the run.</summary>
        public static T Within<T>(Func<T> call)
        {
            Task<T> t = Task.Run(call);
            Assert.True(t.Wait(TimeSpan.FromSeconds(90)), "no answer from the service");
            return t.Result;
        }

        /// <summary>An AldaFen client of the RenneVex this install starts.</summary>
        public AldaFen.clsRun RenneVexClient()
        {
            var run = new AldaFen.clsRun();
            run.Init("127.0.0.1", RenneVexPort, 1);
            return run;
        }

        /// <summary>A deal of 12.5 through RenneVex.</summary>
        public bool RenneVexDeal(string card, out int code, out string approval)
        {
            string validity = "1230", msg = "", name = "", a = "";
            int c = -1, reference = 0;
            bool ok = Within(() => RenneVexClient().MakeTransaction(ref card, ref validity, 12.5f, false, "", "", "", ref a, ref c, ref msg, ref name, ref reference));
            code = c;
            approval = a;
            return ok;
        }

        public void Dispose()
        {
            foreach (Process p in m_Procs)
                try { p.Kill(); p.WaitForExit(5000); } catch { }
            try { AppDomain.Unload(m_Domain); } catch { }
            try { Directory.Delete(Dir, true); } catch { }
        }
    }

    /// <summary>
    /// A point-of-sale program in the install folder (an AppDomain based there): TelraLio.exe and its database
    /// are the copy's, and QuameMex's CreateObject finds TelraLioCOM.ClsRun in that folder.
    /// </summary>
    public class Pos : MarshalByRefObject
    {
        public void Register(string uk)
        {
            var db = new TelraLio.clsDBLayer();
            db.UpdateGTG(true);
            db.UpdateUK(uk);
        }

        public string LastID()
        {
            return new TelraLio.clsDBLayer().GetLastIDNum();
        }

        public string SidOf(int id)
        {
            return new TelraLio.clsDBLayer().GetSearchQueryResults("Select [sid] From [Transactions] Where [ID] = ?", id).Tables[0].Rows[0][0].ToString();
        }

        public string QuameMexDeal(string card, int shvaPort)
        {
            // In process, Mono reads TelraLio's settings from the config of the process's exe (the test host): the
            // web-service address is set in memory instead, as ApplicationSettingsBase allows
            var settings = (System.Configuration.ApplicationSettingsBase)typeof(TelraLio.FrmMain).Assembly.GetType("TelraLio.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["TelraLio_il_co_telralio_www_clsTelraLioWS"] = "http://127.0.0.1:" + shvaPort + "/clsTelraLioWS.asmx";
            var zc = new QuameMex.ZC_Activate();
            zc.ProduceHardCopies(true);
            string validity = "1230", approval = "", msg = "", name = "";
            int code = -1, reference = 0;
            bool ok = zc.MakeTransaction(ref card, ref validity, 12.5f, false, "", "", "", ref approval, ref code, ref msg, ref name, ref reference);
            zc.Terminate();
            return ok + " " + code + " " + approval + " " + reference;
        }
    }

    public class GarveNiaTests : IClassFixture<GarveNiaTests.Registered>
    {
        public class Registered : Install { public Registered() : base(true) { Start("GarveNia.exe"); } }
        readonly Install m_Install;
        public GarveNiaTests(Registered install) { m_Install = install; }

        DotNet11API.clsRun Client()
        {
            var run = new DotNet11API.clsRun();
            run.SetPath(m_Install.Dir);
            return run;
        }

        [Fact]
        public void DealIsApproved()
        {
            var run = Client();
            Install.Within(() => { run.ProduceHardCopies(true); return 0; });   // the receipt must print without an operator
            string card = "4580000000000000", validity = "1230", approval = "", msg = "", name = "";
            int code = -1, reference = 0;
            Assert.True(Install.Within(() => run.MakeTransaction(ref card, ref validity, 12.5f, false, "", "", "", ref approval, ref code, ref msg, ref name, ref reference)), msg);
            Assert.Equal(0, code);
            Assert.Equal(7, approval.Length);
            Assert.Equal(1, reference);   // the first deal saved in this database
        }

        [Fact]
        public void GetProductKeyReturnsTheDatabasesUK()
        {
            Assert.Equal(Install.UK, Install.Within(() => Client().GetProductKey()));
        }
    }

    public class RenneVexTests : IClassFixture<RenneVexTests.Registered>
    {
        public class Registered : Install { public Registered() : base(true) { Start("RenneVex.exe"); } }
        readonly Install m_Install;
        public RenneVexTests(Registered install) { m_Install = install; }

        [Fact]
        public void DealIsApproved()
        {
            Assert.True(m_Install.RenneVexDeal("4580000000000000", out int code, out string approval));
            Assert.Equal(0, code);
            Assert.Equal(7, approval.Length);
        }

        [Fact]
        public void BadCardNumberIsDeclined()
        {
            Assert.False(m_Install.RenneVexDeal("4580000000000001", out int code, out string approval));
            Assert.Equal(33, code);
            Assert.Equal("", approval);
        }

        [Fact]
        public void GetProductKeyReturnsTheDatabasesUK()
        {
            Assert.Equal(Install.UK, Install.Within(() => m_Install.RenneVexClient().GetProductKey()));
        }

        [Fact]
        public void SetSIDHoldsForTheNextDeal()
        {
            var run = m_Install.RenneVexClient();
            Install.Within(() => { run.SetSID(3); return 0; });
            string card = "4580000000000000", validity = "1230", approval = "", msg = "", name = "";
            int code = -1, reference = 0;
            Assert.True(Install.Within(() => run.MakeTransaction(ref card, ref validity, 12.5f, false, "", "", "", ref approval, ref code, ref msg, ref name, ref reference)), msg);
            Assert.Equal("3", m_Install.Pos.SidOf(reference));
        }

        /// <summary>A request sent as raw bytes in the given pieces, a moment apart; the reply read until RenneVex closes.</summary>
        string Raw(params string[] pieces)
        {
            return Install.Within(() =>
            {
                using (var c = new TcpClient("127.0.0.1", m_Install.RenneVexPort))
                {
                    foreach (string p in pieces)
                    {
                        c.GetStream().Write(System.Text.Encoding.ASCII.GetBytes(p), 0, p.Length);
                        Thread.Sleep(300);   // each piece its own segment
                    }
                    return new StreamReader(c.GetStream()).ReadToEnd();
                }
            });
        }

        [Fact]
        public void RequestInTwoSegmentsIsReadWhole()
        {
            Assert.Contains("<Key>" + Install.UK + "</Key>", Raw("<Data><CallType>GetProd", "uctKey</CallType><State>true</State></Data>"));
        }

        [Fact]
        public void RequestWithoutStateIsAnswered()
        {
            Assert.Contains("<Key>OK</Key>", Raw("<Data><CallType>SID</CallType><SID>1</SID></Data>"));
        }

        [Fact]
        public void DealWithMissingFieldsIsAnswered()
        {
            Assert.Contains("<Data>", Raw("<Data><CallType>Transaction</CallType><State>False</State><CardNum>4580000000000000</CardNum></Data>"));
        }

        [Fact]
        public void ClientThatSendsNothingDoesNotStopTheServer()
        {
            new TcpClient("127.0.0.1", m_Install.RenneVexPort).Close();
            Assert.Equal(Install.UK, Install.Within(() => m_Install.RenneVexClient().GetProductKey()));   // after RenneVex's 30 s wait for the first
        }

        /// <summary>An event line that cannot be written is one error entry, not a round of the two logs calling each other.</summary>
        [Fact]
        public void UnwritableEventLogIsOneErrorEach()
        {
            string log = Path.Combine(m_Install.Dir, "Log", "SocketEvents.Log");
            File.Delete(log);
            Directory.CreateDirectory(log);   // the event log cannot be written, the error log can
            try { Assert.Equal(Install.UK, Install.Within(() => m_Install.RenneVexClient().GetProductKey())); }
            finally { Directory.Delete(log); }
            Assert.Single(Directory.GetFiles(Path.Combine(m_Install.Dir, "ErrorLogs")));   // not filled past 256K and rotated
        }

        [Fact]
        public void CvvIsMaskedInTheLogWhenTheCardNumberIsEmpty()
        {
            string card = "", validity = "1230", approval = "", msg = "", name = "";
            int code = -1, reference = 0;
            Install.Within(() => m_Install.RenneVexClient().MakeTransaction(ref card, ref validity, 12.5f, false, "", "", "987", ref approval, ref code, ref msg, ref name, ref reference));
            Assert.DoesNotContain("<CVV>987</CVV>", File.ReadAllText(Path.Combine(m_Install.Dir, "Log", "SocketEvents.Log")));
        }
    }

    // Its deal opens TelraLio's forms in the install's AppDomain: under Mono, forms used in two AppDomains at once
    // corrupt libgdiplus's memory (a crash later), so it runs in the window tests' collection, never beside them
    [Collection("TelraLio.mdb")]
    public class QuameMexTests : IClassFixture<QuameMexTests.Registered>, IClassFixture<QuameMexTests.Unregistered>
    {
        public class Registered : Install { public Registered() : base(true) { } }
        public class Unregistered : Install { public Unregistered() : base(false) { } }
        readonly Install m_Install, m_Unregistered;
        public QuameMexTests(Registered install, Unregistered unregistered) { m_Install = install; m_Unregistered = unregistered; }

        [Fact]
        public void DealIsApproved()
        {
            string[] res = Install.Within(() => m_Install.Pos.QuameMexDeal("4580000000000000", m_Install.ShvaPort)).Split(' ');
            Assert.Equal(new[] { "True", "0" }, new[] { res[0], res[1] });
            Assert.Equal(7, res[2].Length);
            Assert.Equal("1", res[3]);   // the first deal saved in this database
        }

        /// <summary>The shipped database is not registered: ClsRun refuses deals as the services do (beside LockedServiceTests).</summary>
        [Fact]
        public void UnregisteredInstallRefusesDeals()
        {
            string[] res = Install.Within(() => m_Unregistered.Pos.QuameMexDeal("4580000000000000", m_Unregistered.ShvaPort)).Split(' ');
            Assert.Equal(new[] { "False", "-4" }, new[] { res[0], res[1] });
            Assert.Equal("", m_Unregistered.Pos.LastID());   // no deal saved
        }
    }

    /// <summary>The shipped database is not registered: both services start Down and refuse deals and activation.</summary>
    public class LockedServiceTests : IClassFixture<LockedServiceTests.Unregistered>
    {
        public class Unregistered : Install { public Unregistered() : base(false) { Start("GarveNia.exe"); Start("RenneVex.exe"); } }
        readonly Install m_Install;
        public LockedServiceTests(Unregistered install) { m_Install = install; }

        [Fact]
        public void GarveNiaRefusesDealsAndActivation()
        {
            var run = new DotNet11API.clsRun();
            run.SetPath(m_Install.Dir);
            string card = "4580000000000000", validity = "1230", approval = "", msg = "", name = "";
            int code = 0, reference = 0;
            Assert.False(Install.Within(() => run.MakeTransaction(ref card, ref validity, 12.5f, false, "", "", "", ref approval, ref code, ref msg, ref name, ref reference)));
            Assert.Equal(-4, code);   // the reply is "false", not a deal
            Assert.False(Install.Within(() => run.RunActivation("1234-5678")));
            Assert.Equal("", m_Install.Pos.LastID());   // no deal saved
        }

        [Fact]
        public void RenneVexRefusesDealsAndActivation()
        {
            var run = m_Install.RenneVexClient();
            string card = "4580000000000000", validity = "1230", approval = "", msg = "", name = "";
            int code = 0, reference = 0;
            Assert.False(Install.Within(() => run.MakeTransaction(ref card, ref validity, 12.5f, false, "", "", "", ref approval, ref code, ref msg, ref name, ref reference)));
            Assert.Equal(-4, code);   // the reply is "Server Is Locked", not a deal
            Assert.False(Install.Within(() => run.RunActivation("1234-5678")));
            Assert.Equal("", m_Install.Pos.LastID());
        }
    }

    /// <summary>RenneVex clearing through the local Shva library (ShvaType 2) on an install that lacks it.</summary>
    public class MissingShvaLibraryTests : IClassFixture<MissingShvaLibraryTests.Type2>
    {
        public class Type2 : Install
        {
            public Type2() : base(true)
            {
                Edit("RenneVex.exe.config", "\"ShvaType\" value=\"1\"", "\"ShvaType\" value=\"2\"");
                File.Delete(Path.Combine(Dir, "libintr2000.so"));
                Start("RenneVex.exe");
            }
        }
        readonly Install m_Install;
        public MissingShvaLibraryTests(Type2 install) { m_Install = install; }

        [Fact]
        public void DealFailsAndTheLogNamesTheLibraryCall()
        {
            Assert.False(m_Install.RenneVexDeal("4580000000000000", out int code, out string approval));
            Assert.Equal(-1, code);
            Assert.Contains("From clsShvaStdCall.ShvaAction()", File.ReadAllText(Path.Combine(m_Install.Dir, "ErrorLogs0", "ErrorLog.txt")));
            Assert.Equal("", m_Install.Pos.LastID());
        }
    }
}
