/*
 * Drives the Search and Favorites tabs through typed commands and checks the drawn rows. It covers
 * paging, case-insensitive search, detail pages and toggling favourites. It also runs the head as
 * a separate process to check that favourites persist.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xamarin.Forms;
using Xunit;
using Yellowbook.ViewModels;

namespace YellowBook.Tests
{
    public class ItemsTests : PhoneTest
    {
        [Fact]
        public void EndOfTheListLoadsTheNextPageUntilAShortPage()
        {
            var phone = Start();
            var search = (ItemsViewModel)((NavigationPage)((TabbedPage)Application.Current.MainPage).Children[0]).RootPage.BindingContext;
            // While the threshold is not -1, "more" tells the list that it has reached its
            // remaining-items threshold.
            Assert.Equal(5, search.ItemTreshold);

            var rows = Rows(phone.Run("more"));

            // The first page shows 15 rows; the remaining 5 of the 20 records bring the list to
            // 20.
            Assert.Equal(20, rows.Length);
            Assert.Contains("Z035 / SIGNAL ILLUMINATION RED", rows[15]);
            Assert.Contains("Z007 / CARTRIDGE 5.56MM BALL", rows[19]);
            // With nothing left to load the threshold becomes -1, so further "more" commands do
            // nothing.
            Assert.Equal(-1, search.ItemTreshold);
        }

        [Fact]
        public void SearchListsOnlyMatchesInAnyLetterCase()
        {
            var phone = Start();

            var rows = Rows(phone.Run("type sMOKe"));

            // Rows begin with tap numbers such as "(1) <star…>  (2) ", so cutting at the first 'Z'
            // keeps only DODIC / nomenclature.
            Assert.Equal(new[] { "Z126 / SMOKE POT WHITE", "Z028 / SIGNAL SMOKE GREEN" }, rows.Select(row => row.Substring(row.IndexOf('Z'))));
            Assert.Empty(Rows(phone.Run("type no such record")));
        }

        [Fact]
        public void TappedRowShowsItsFieldsAndNotes()
        {
            var phone = Start();

            // On the list, row k's star is tap 2k−1 and the row itself is 2k, so tap 2 opens the
            // first record, Z140.
            var detail = phone.Run("tap 2");

            Assert.Contains("== Z140 ==\nDODIC  Z140  (1) <star_unselected.png>\nNomenclature  CARTRIDGE 40MM PRACTICE\nHD/DIV CG  1.4S\nUNO SER#  0360\n"
                + "CIIC  6\nNEW QDLB  7.00\nNEW QDKG  3.18\nNSN  1305-00-120-2260\n"
                + "Made-up sample note: store away from heat sources.\nMade-up sample note: keep in the original packing.\n", detail);
            phone.Run("back");
            // Tap 20 opens the tenth row, since 20 = 2 × 10.
            detail = phone.Run("tap 20");
            Assert.Contains("Nomenclature  CARTRIDGE #2 & LINK\n", detail);
            // A record without notes shows no note lines.
            Assert.DoesNotContain("note", detail);
        }

        [Fact]
        public void StarTogglesAFavouriteOnTheListAndTheDetailPage()
        {
            var phone = Start();

            Assert.StartsWith("(1) <star_selected.png>  (2) Z140", Rows(phone.Run("tap 1"))[0]);
            Assert.Contains("DODIC  Z140  (1) <star_selected.png>", phone.Run("tap 2"));
            // On the detail page tap 1 is that page's own star.
            Assert.Contains("DODIC  Z140  (1) <star_unselected.png>", phone.Run("tap 1"));
            Assert.StartsWith("(1) <star_unselected.png>  (2) Z140", Rows(phone.Run("back"))[0]);
            // Tap 3 is the second row's star, so it makes Z133 a favourite.
            phone.Run("tap 3");
            Assert.Equal(new[] { "(1) <star_selected.png>  (2) Z133 / SIGNAL KIT DISTRESS" }, Rows(phone.Run("tab 2")));
            // Unstarring on the Favorites tab removes the row from that list.
            Assert.Empty(Rows(phone.Run("tap 1")));
        }

        /// <summary>
        /// Runs the built head in its own dotnet process and feeds it commands on stdin. Closing
        /// stdin lets Main's loop end even without quit. Its data goes under dataHome, because .NET
        /// on Linux derives LocalApplicationData from XDG_DATA_HOME.
        /// </summary>
        static string RunHead(string dataHome, string input)
        {
            var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "YellowBook.Droid.dll"))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            start.Environment["XDG_DATA_HOME"] = dataHome;
            using (var head = Process.Start(start))
            {
                head.StandardInput.Write(input);
                head.StandardInput.Close();
                return head.StandardOutput.ReadToEnd();
            }
        }

        [Fact]
        public void FavouritesSurviveARestart()
        {
            // A fresh folder keeps favourites from other tests out of this one.
            var dataHome = Directory.CreateTempSubdirectory().FullName;
            RunHead(dataHome, "tap 1\nquit\n");

            // The text after the Favorites header is the screen drawn after "tab 2" in the second
            // run.
            var favorites = RunHead(dataHome, "tab 2\nquit\n").Split("== Favorites ==")[1];

            Assert.Equal(new[] { "(1) <star_selected.png>  (2) Z140 / CARTRIDGE 40MM PRACTICE" }, Rows(favorites));
        }
    }
}
