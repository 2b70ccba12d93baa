/*
 * Tests the file exchange of DotNet11API.clsRun. The client writes a request to ZcTransFile.Dat in
 * the folder given to SetPath, then takes its answer from ZcResonse.Dat. Answer plays the other
 * side in a background task, and MakeTransaction's out values are then checked against what it
 * wrote. The tests cover a normal deal, a reply left from an earlier deal, and a call that gets no
 * answer.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

namespace ClearingSystem.Tests
{
    public class DotNet11APITests
    {
        static DotNet11API.clsRun Client(string dir)
        {
            Directory.CreateDirectory(dir);
            // Constructing clsRun can change the current folder, so it is saved before and
            // restored after.
            string cwd = Directory.GetCurrentDirectory();
            var run = new DotNet11API.clsRun();   // its WakeUpService may change the current folder
            Directory.SetCurrentDirectory(cwd);
            run.SetPath(dir);
            return run;
        }

        /// <summary>GarveNia's part: read the request, answer in ZcResonse.Dat once no reply waits there; gives the request.</summary>
        static Task<string> Answer(string dir)
        {
            return Task.Run(() =>
            {
                string req = Path.Combine(dir, "ZcTransFile.Dat"), reply = Path.Combine(dir, "ZcResonse.Dat"), request = null;
                // Polls up to 100 times at 100 ms (about 10 s). It keeps going while there is no
                // request, while the request lacks its closing </Data>, or while a reply file is
                // still present.
                for (int i = 0; i < 100 && (request == null || !request.Contains("</Data>") || File.Exists(reply)); i++, Thread.Sleep(100))   // until written whole
                    request = File.Exists(req) ? File.ReadAllText(req) : null;
                // null means no request appeared in time; server.Result is then null and the
                // test's Contains check fails.
                if (request == null) return null;
                File.WriteAllText(reply + ".tmp", "<Data><CardNum>0000</CardNum><ReturnCode>0</ReturnCode><ReferenceNumber>7</ReferenceNumber></Data>");
                // Writing to .tmp and then moving it means the client never sees a reply only
                // partly written.
                File.Move(reply + ".tmp", reply);   // the reply appears whole
                return request;
            });
        }

        static bool Deal(DotNet11API.clsRun run, ref string card, ref int reference)
        {
            // The deal is for 10 with validity "1230"; the reply's CardNum and ReferenceNumber
            // come back through card and reference.
            string validity = "1230", approval = "", msg = "", name = "";
            int code = -1;
            return run.MakeTransaction(ref card, ref validity, 10, false, "", "", "", ref approval, ref code, ref msg, ref name, ref reference);
        }

        [Fact]
        public void SetPathMovesTheRequestAndReplyFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var run = Client(dir);
            Task<string> server = Answer(dir);

            string card = "4580000000000000";
            int reference = 0;
            bool ok = Deal(run, ref card, ref reference);

            // server.Result blocks until the answering task has ended.
            Assert.Contains("<CallType>Transaction</CallType>", server.Result);
            Assert.True(ok);
            Assert.Equal("0000", card);
            Assert.Equal(7, reference);
            Assert.False(File.Exists(Path.Combine(dir, "ZcResonse.Dat")));   // the client removes the reply it read
            Directory.Delete(dir, true);
        }

        [Fact]
        public void ReplyLeftByAnEarlierDealIsNotTaken()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var run = Client(dir);
            // Answer writes only once this file is gone. A reference of 7 rather than 1 shows the
            // client dropped the old reply instead of reading it.
            File.WriteAllText(Path.Combine(dir, "ZcResonse.Dat"), "<Data><ReturnCode>0</ReturnCode><ReferenceNumber>1</ReferenceNumber></Data>");   // written after its deal timed out
            Task<string> server = Answer(dir);
            string card = "4580000000000000";
            int reference = 0;
            Deal(run, ref card, ref reference);
            server.Wait();
            Assert.Equal(7, reference);
            Directory.Delete(dir, true);
        }

        [Fact]
        public void CallWithNoServiceGivesUp()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var run = Client(dir);
            // No Answer task runs here, so no reply ever comes, and the call must end with "".
            Assert.Equal("", Install.Within(() => run.GetProductKey()));
            Directory.Delete(dir, true);
        }
    }
}
