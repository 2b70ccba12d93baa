using Xunit;

namespace ClearingSystem.Tests
{
    public class AldaFenTests
    {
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
    }
}
