// Stand-in for the Android half of Xamarin.Essentials: AppInfo reads the version from the head's
// AndroidManifest.xml as Android reads it from the package, Launcher opens a view intent through
// the current activity, and Platform keeps that activity.
using System;
using System.IO;
using System.Threading.Tasks;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle)
        {
            CurrentActivity = activity;
        }
    }

    public static class AppInfo
    {
        static string ManifestValue(string name)
        {
            XNamespace android = "http://schemas.android.com/apk/res/android";
            return (string)XDocument.Load(Path.Combine(AppContext.BaseDirectory, "AndroidManifest.xml")).Root.Attribute(android + name);
        }

        public static string VersionString => ManifestValue("versionName");

        public static string BuildString => ManifestValue("versionCode");
    }

    public static class Launcher
    {
        public static Task OpenAsync(Uri uri)
        {
            Platform.CurrentActivity.StartActivity(new Intent(Intent.ActionView, uri));
            return Task.CompletedTask;
        }
    }
}
