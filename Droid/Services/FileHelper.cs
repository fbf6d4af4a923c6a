using System;
using System.IO;
using Yellowbook.Services;

[assembly: Xamarin.Forms.Dependency(typeof(Droid.Services.FileHelper))]
namespace Droid.Services
{
    public class FileHelper : IFileHelper
    {
        /// <summary>
        /// The app folder inside the app's private files; DoNotVerify gives the path even while
        /// that folder doesn't exist yet, and App creates it.
        /// </summary>
        public string GetAppDirectory()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "YellowBook");
        }
    }
}
