/*
 * Tests AldaFen.clsRun over loopback TCP. Two calls are pointed at a port with no listener opened
 * and must fail with code -6 and the message "Error Occured". Two more run against a TcpListener
 * that takes one connection, to check how the client reads a reply and ends the connection. Serve
 * aims the client at its port with Init before the call. On a pool thread it then reads one
 * request, writes the reply in two pieces 300 ms apart and waits for the client to close. The
 * tests call Serve first, so the listener is already started when the client connects.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ClearingSystem.Tests
{
    public class AldaFenTests
    {
        /// <summary>
        /// Nothing in this test listens on the port from TestInstall.FreePort, so Init aims the
        /// client at a port where no server answers.
        /// </summary>
        static AldaFen.clsRun ClientToClosedPort()
        {
            var run = new AldaFen.clsRun();
            run.Init("127.0.0.1", TestInstall.FreePort(), 1);
            return run;
        }

        [Fact]
        public void TransactionWithNoServerReturnsErrorOccured()
        {
            string card = "4580000000000000", validity = "1230", approval = "", msg = "", name = "", iss = "", fin = "", brand = "", note = "";
            int code = 0, reference = 0;
            bool ok = ClientToClosedPort().MakeFullTransaction(ref card, ref validity, 10, 1, 0, 0, false, 1, 1, 0, false, 0,
                "", "", "", true, "", "", "", "", "", ref approval, ref code, ref msg, ref name, ref iss, ref fin, ref brand, ref reference, ref note);
            Assert.False(ok);
            Assert.Equal(-6, code);
            Assert.Equal("Error Occured", msg);
        }

        [Fact]
        public void CardCheckWithNoServerReturnsErrorOccured()
        {
            string card = "4580000000000000", validity = "1230", msg = "", name = "", iss = "", fin = "", brand = "";
            int code = 0;
            Assert.False(ClientToClosedPort().ValidateCard(ref card, ref validity, "", "", ref code, ref msg, ref name, ref iss, ref fin, ref brand));
            Assert.Equal(-6, code);
            Assert.Equal("Error Occured", msg);
        }

        /// <summary>RenneVex's part for one request: read it, answer in two segments a moment apart; true once the client closes.</summary>
        static Task<bool> Serve(AldaFen.clsRun run, string reply)
        {
            int port = TestInstall.FreePort();
            var l = new TcpListener(IPAddress.Loopback, port);
            l.Start();
            run.Init("127.0.0.1", port, 1);
            return Task.Run(() =>
            {
                using (TcpClient c = l.AcceptTcpClient())
                {
                    // Stopping the listener after its one accept frees the port; the accepted
                    // connection stays open for the exchange below.
                    l.Stop();
                    NetworkStream ns = c.GetStream();
                    ns.Read(new byte[4096], 0, 4096);
                    // Only the first 10 bytes go out now, so a reply must be longer than 10
                    // characters. The 28-character replies below arrive as "<Data><Key" and then
                    // the other 18 characters, so a client that parses after its first read finds
                    // no complete Key element.
                    ns.Write(System.Text.Encoding.ASCII.GetBytes(reply), 0, 10);
                    Thread.Sleep(300);
                    ns.Write(System.Text.Encoding.ASCII.GetBytes(reply), 10, reply.Length - 10);
                    ns.ReadTimeout = 5000;
                    // Read returning 0 means the client closed its side. A 5 s timeout or a reset
                    // throws IOException, and either counts as not closed.
                    try { return ns.Read(new byte[1], 0, 1) == 0; } catch (IOException) { return false; }
                }
            });
        }

        [Fact]
        public void ReplyInTwoSegmentsIsReadWhole()
        {
            var run = new AldaFen.clsRun();
            // The server task is not awaited here; the key can only come back as "UK-1" if
            // GetProductKey kept reading past the first 10-byte segment.
            Serve(run, "<Data><Key>UK-1</Key></Data>");
            Assert.Equal("UK-1", run.GetProductKey());
        }

        [Fact]
        public void ClientClosesItsConnection()
        {
            var run = new AldaFen.clsRun();
            Task<bool> closed = Serve(run, "<Data><Key>UK-1</Key></Data>");
            run.GetProductKey();
            // Result blocks until the server task ends, which because of its read timeout is at
            // most about 5 s after the reply.
            Assert.True(closed.Result);
        }
    }
}
