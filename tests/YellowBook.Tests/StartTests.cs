/*
 * Checks what starting the app does to the database file in the test data folder.
 */
using System.IO;
using SQLite;
using Xunit;
using Yellowbook.Models;

namespace YellowBook.Tests
{
    public class StartTests : PhoneTest
    {
        static int RecordCount()
        {
            // Opens the same file the head uses, so the count shows what start inserted.
            using (var db = new SQLiteConnection(Path.Combine(AppFolder, "YellowBook.db3")))
                return db.Table<Item>().Count();
        }

        [Fact]
        public void StartCreatesTheFilledDatabaseAndListsTheFirstPageInSortOrder()
        {
            var screen = Start().Run("");

            Assert.Equal(20, RecordCount());
            Assert.StartsWith("[Search]  Favorites  Contact Us\n== Search ==", screen);
            var rows = Rows(screen);
            // The first page lists 15 of the 20 records, Z140 first.
            Assert.Equal(15, rows.Length);
            Assert.Contains("Z140 / CARTRIDGE 40MM PRACTICE", rows[0]);
            Assert.Contains("Z042 / GRENADE PRACTICE INERT", rows[14]);
        }

        [Fact]
        public void SecondStartLeavesTheDatabaseAsItIs()
        {
            Start();
            // The second start finds the filled database and inserts nothing, so the count stays
            // at 20 rather than 40.
            Start();

            Assert.Equal(20, RecordCount());
        }
    }
}
