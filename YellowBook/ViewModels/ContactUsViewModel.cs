/*
 * Shows the app's version and build as one string on the contact page. The string is read once, at
 * construction.
 */
using System.Windows.Input;
using Xamarin.Essentials;

namespace Yellowbook.ViewModels
{
    public class ContactUsViewModel : BaseViewModel
    {
        public ContactUsViewModel()
        {
            Title = "Contact Us";
            // This renders as the version followed by the build in parentheses.
            versionBuildString = $"{AppInfo.VersionString} ({AppInfo.BuildString})";
        }
        private readonly string versionBuildString;
        public string VersionBuildString { get {return versionBuildString; }}
        public ICommand OpenWebCommand { get; }
        
    }
}
