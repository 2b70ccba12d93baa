/*
 * Drives clsDBLayer against a database recreated for each test. FreshDb deletes the file beside
 * the assembly before constructing the layer. Deals go in through SaveCreditDealData, with fixed
 * values except the id and the extra text. They are read back through the layer's own queries:
 * ids, transaction details, printout data, end-of-day ids and the result code kept in ShvaErr.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using TelraLio;
using Xunit;

namespace ClearingSystem.Tests
{
    // clsDBLayer always opens <TelraLio assembly folder>\TelraLio.mdb, so the tests that use it share one
    // collection (never in parallel), and each starts from a fresh copy made from TelraLio.sql.
    [Collection("TelraLio.mdb")]
    public class DataLayerTests
    {
        static clsDBLayer FreshDb()
        {
            // File.Delete does not throw when the file is absent, so the first test works on a
            // clean folder too.
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(clsDBLayer).Assembly.Location), "TelraLio.mdb"));
            return new clsDBLayer();
        }

        // A Shva answer (int_ot) as SaveCreditDealData reads it: card type at position 59
        static string IntOt(char cardType)
        {
            // Gives 120 characters: 59 zeros, the card type at index 59, then 60 zeros; IntOt('2')
            // marks card type 2.
            return new string('0', 59) + cardType + new string('0', 60);
        }

        static bool SaveDeal(clsDBLayer db, int sid, string extraInfo)
        {
            // Returns SaveCreditDealData's success flag; the values read back in
            // SavedDealReadsBack are these arguments.
            return db.SaveCreditDealData("ENC4", "012345678", "", "12/29", 1, 1, 12.5, 8, 3, 4.5, 4, 0, "77", extraInfo,
                "1234567", IntOt('2'), "050-1234567", "ישראל ישראלי", "רחוב 1", "ויזה", 0, "1234", sid, 0);
        }

        [Fact]
        public void SavedDealReadsBack()
        {
            clsDBLayer db = FreshDb();
            Assert.Equal("", db.GetLastIDNum());     // Max([ID]) + 1 on no deals is Null

            Assert.True(SaveDeal(db, 7, "it's"));     // the quote goes in as ' & Chr(39) & '

            // sid 7 maps to the saved row with ID 1, and an unknown sid (8) gives "".
            Assert.Equal("1", db.GetSavedIDNum(7));
            Assert.Equal("", db.GetSavedIDNum(8));
            Assert.Equal("2", db.GetLastIDNum());
            object[] row = db.GetTransDetails(1).Tables["GetTransDetails"].Rows[0].ItemArray;
            // The expected values follow GetTransDetails' column order; for example, the 12.5
            // argument reads back as "12.5".
            Assert.Equal(new[] { "ENC4", "12/29", "12.5", "012345678", "050-1234567", "0", "1", "1", "8", "3", "4.5", "4", "0", "77", "it's", "ישראל ישראלי", "רחוב 1", "0" },
                row.Select(x => x.ToString()).ToArray());
        }

        [Theory]
        [InlineData("he-IL")]
        [InlineData("en-US")]
        [InlineData("")]
        public void SaveDateReadsBackInTheCulture(string culture)
        {
            CultureInfo old = Thread.CurrentThread.CurrentCulture;
            // new CultureInfo("") is the invariant culture, so the save is tried under Hebrew, US
            // and invariant date formats.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                clsDBLayer db = FreshDb();
                // DateTime.Now.ToString() drops fractions of a second, so the saved time can be up
                // to a second before the call.
                DateTime before = DateTime.Now.AddSeconds(-1);
                Assert.True(SaveDeal(db, 0, ""));     // [SaveDate] gets DateTime.Now.ToString()

                DataRow row = db.GetTransPrintOutDataSet(1).Tables[0].Rows[0];
                Assert.InRange((DateTime)row["SaveDate"], before, DateTime.Now);
                // The printout query shows the stored "1234" as ".... 1234".
                Assert.Equal(".... 1234", row["ShortCardNum"]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = old;
            }
        }

        [Fact]
        public void CreditTypesAndCardNameForACardType()
        {
            clsDBLayer db = FreshDb();

            DataTable types = db.GetCreditTypes(2).Tables["CreditTypes"];
            // Card type 2 offers codes 1, 3, 4, 5, 6, 8 and 9, in that order; row 5 is code 8.
            Assert.Equal(new[] { "1", "3", "4", "5", "6", "8", "9" }, types.Rows.Cast<DataRow>().Select(r => r.ItemArray[0].ToString()).ToArray());
            Assert.Equal("תשלומים", types.Rows[5].ItemArray[1]);
            Assert.Equal("ויזה כאל", db.GetCreditCardName(2));
            Assert.Equal("לא מזוהה", db.GetCreditCardName(9));
        }

        [Fact]
        public void EndOfDayIdGoesToNewDealsOnly()
        {
            clsDBLayer db = FreshDb();
            // With no deals, nothing is marked and "" comes back.
            Assert.Equal("", db.UpdateEndOfDayIDForTransactions());

            SaveDeal(db, 0, "");
            SaveDeal(db, 0, "");
            Assert.Equal("1", db.UpdateEndOfDayIDForTransactions());     // Val('' & Max([EODID])) + 1, Max being Null
            // Both deals already carry id 1, so a second call finds nothing new.
            Assert.Equal("", db.UpdateEndOfDayIDForTransactions());

            SaveDeal(db, 0, "");
            Assert.Equal("2", db.UpdateEndOfDayIDForTransactions());
        }

        [Fact]
        public void ProcCodeIsKeptInShvaErrRowMinusOne()
        {
            clsDBLayer db = FreshDb();
            // Row -1 does not exist in a new database, so "" comes back.
            Assert.Equal("", db.GetShvaErrFlat(-1));

            db.UpdateProcCode(3);
            Assert.Equal("3", db.GetShvaErrFlat(-1));
            // Zero is stored as "0", not cleared, so it differs from the "" of no row.
            db.UpdateProcCode(0);
            Assert.Equal("0", db.GetShvaErrFlat(-1));
            Assert.Equal("כרטיס פג תוקף", db.GetShvaErrFlat(36));
        }

        [Fact]
        public void ShippedDatabaseIsNotRegistered()
        {
            Assert.NotEqual(1, FreshDb().GetGTG());
        }

        [Fact]
        public void NewDatabaseTakesItsInstallFoldersShva()
        {
            FreshDb();
            // CreditSettings reads the path from the new database, which sets it to the Shva
            // folder beside the assembly.
            Assert.Equal(Path.Combine(Path.GetDirectoryName(typeof(clsDBLayer).Assembly.Location), "Shva"), new CreditSettings().m_ShvaPath);
        }
    }
}
