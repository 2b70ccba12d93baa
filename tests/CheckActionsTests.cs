/*
 * Checks that clsCheckActions.HttpSocket returns a long HTTP reply whole. A loopback listener on a
 * free port answers one request with a status line and 12000 body bytes. The test calls HttpSocket
 * by reflection with that address and a small XML document, then compares the returned string with
 * the full reply.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Xunit;

namespace ClearingSystem.Tests
{
    // The check gateway's reply read over a plain socket (clsCheckActions.HttpSocket), from a loopback answerer
    [Collection("TelraLio.mdb")]   // clsCheckActions opens the test database
    public class CheckActionsTests
    {
        [Fact]
        public void ALongReplyIsReadWhole()
        {
            string reply = "HTTP/1.1 200 OK\r\n\r\n" + new string('a', 12000);   // more than one 10240-byte receive
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system choose a free port, so the real port is read back after Start
            // and put in the URL.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task answer = Task.Run(() =>
            {
                using (Socket c = listener.AcceptSocket())
                {
                    // The request is read once before the reply goes out; its content is not
                    // checked.
                    c.Receive(new byte[4096]);
                    c.Send(Encoding.ASCII.GetBytes(reply));
                }
            });

            Type actions = typeof(TelraLio.FrmMain).Assembly.GetType("TelraLio.CheckTransactions.clsCheckActions");
            var doc = new XmlDocument();
            doc.LoadXml("<ashrait/>");
            object result = actions.GetMethod("HttpSocket").Invoke(Activator.CreateInstance(actions, 0), new object[] { "http://127.0.0.1:" + port, doc });
            // Wait rethrows any failure in the answering task before the assert runs.
            answer.Wait();
            listener.Stop();
            Assert.Equal(reply, result);
        }
    }
}
