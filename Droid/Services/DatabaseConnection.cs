/*
 * Gives the shared code the SQLite file path through DependencyService: YellowBook.db3 inside the
 * folder that FileHelper reports.
 */
using System.IO;
using Yellowbook.Services;

[assembly: Xamarin.Forms.Dependency(typeof(Droid.Services.DatabaseConnection))]
namespace Droid.Services
{
    public class DatabaseConnection : IDatabaseConnection
    {
        public string DbPath()
        {
            return Path.Combine(new FileHelper().GetAppDirectory(), "YellowBook.db3");
        }
    }
}
