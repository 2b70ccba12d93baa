using System.IO;
using System.Threading;
using Xunit;

namespace ClearingSystem.Tests
{
    public class DotNet11APITests
    {
        [Fact]
        public void SetPathMovesTheRequestAndReplyFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string cwd = Directory.GetCurrentDirectory();
            var run = new DotNet11API.clsRun();   // its WakeUpService may change the current folder
            Directory.SetCurrentDirectory(cwd);
            run.SetPath(dir);

            string request = null;
            var server = new Thread(() =>   // GarveNia's part: read the request, answer in ZcResonse.Dat
            {
                string req = Path.Combine(dir, "ZcTransFile.Dat"), reply = Path.Combine(dir, "ZcResonse.Dat");
                for (int i = 0; i < 100 && (request == null || !request.Contains("</Data>")); i++, Thread.Sleep(100))   // until written whole
                    request = File.Exists(req) ? File.ReadAllText(req) : null;
                if (request == null) return;
                File.WriteAllText(reply + ".tmp", "<Data><CardNum>0000</CardNum><ReturnCode>0</ReturnCode><ReferenceNumber>7</ReferenceNumber></Data>");
                File.Move(reply + ".tmp", reply);   // the reply appears whole
            });
            server.Start();

            string card = "4580000000000000", validity = "1230", approval = "", msg = "", name = "";
            int code = -1, reference = 0;
            bool ok = run.MakeTransaction(ref card, ref validity, 10, false, "", "", "", ref approval, ref code, ref msg, ref name, ref reference);
            server.Join();

            Assert.Contains("<CallType>Transaction</CallType>", request);
            Assert.True(ok);
            Assert.Equal("0000", card);
            Assert.Equal(7, reference);
            Assert.False(File.Exists(Path.Combine(dir, "ZcResonse.Dat")));   // the client removes the reply it read
            Directory.Delete(dir, true);
        }
    }
}
