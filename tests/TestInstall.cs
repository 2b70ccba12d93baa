using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace ClearingSystem.Tests
{
    // The install folder the solution builds (bin/ at the root), and the clearing stand-in that TelraLio code in
    // this process reaches: the test host's config has no ShvaType key, so clsCommonLib.GetShvaType() gives 1,
    // the PCI web service, at the address of TelraLio's setting TelraLio_il_co_telralio_www_clsTelraLioWS.
    static class TestInstall
    {
        public static readonly string BinDir = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(TestInstall).Assembly.Location), "..", "..", "..", "bin"));

        // Starts ShvaWS.exe on a free loopback port and points the setting at it (set in memory, as
        // ApplicationSettingsBase allows); disposing stops it.
        public static IDisposable StartShvaWS()
        {
            int port = FreePort();
            Process ws = Process.Start(new ProcessStartInfo(Path.Combine(BinDir, "ShvaWS.exe"), port.ToString())
                { UseShellExecute = false, RedirectStandardOutput = true });
            ws.StandardOutput.ReadLine();   // printed once it listens
            var settings = (ApplicationSettingsBase)typeof(TelraLio.FrmMain).Assembly.GetType("TelraLio.Properties.Settings").GetProperty("Default").GetValue(null);
            settings["TelraLio_il_co_telralio_www_clsTelraLioWS"] = "http://127.0.0.1:" + port + "/clsTelraLioWS.asmx";
            return new Stop(ws);
        }

        static readonly HashSet<int> m_Ports = new HashSet<int>();

        // A loopback port nothing listens on, for a server a test starts (or a closed one). The kernel may give
        // a released port again, so none is handed out twice in a run.
        public static int FreePort()
        {
            lock (m_Ports)
                while (true)
                {
                    var l = new TcpListener(IPAddress.Loopback, 0);
                    l.Start();
                    int port = ((IPEndPoint)l.LocalEndpoint).Port;
                    l.Stop();
                    if (m_Ports.Add(port))
                        return port;
                }
        }

        sealed class Stop : IDisposable
        {
            readonly Process m_Process;
            public Stop(Process p) { m_Process = p; }
            public void Dispose() { m_Process.Kill(); m_Process.WaitForExit(5000); m_Process.Dispose(); }
        }
    }
}
