// Stand-in for the parts of Mono.Android that the app calls: Activity, ActivityAttribute, Bundle,
// Intent and ResourceIdManager. StartActivity hands the intent to the stand-in phone (Phone/).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
    }

    public class Activity
    {
        /// <summary>Receives every intent that an activity starts: the phone shows it.</summary>
        public static event Action<Content.Intent> Started;

        /// <summary>
        /// Empty in this stub; Android's Activity.OnCreate does the framework's own setup, which
        /// overrides must reach through base.OnCreate.
        /// </summary>
        protected virtual void OnCreate(OS.Bundle savedInstanceState)
        {
        }

        /// <summary>What the system does when it creates the activity.</summary>
        public void PerformCreate(OS.Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        public void StartActivity(Content.Intent intent)
        {
            // Only raises Started with the intent; on Android, StartActivity asks the system to
            // launch a matching activity and throws ActivityNotFoundException when none exists.
            Started?.Invoke(intent);
        }
    }
}

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public class Intent
    {
        public const string ActionSend = "android.intent.action.SEND";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ExtraEmail = "android.intent.extra.EMAIL";
        public const string ExtraCc = "android.intent.extra.CC";
        public const string ExtraSubject = "android.intent.extra.SUBJECT";
        public const string ExtraText = "android.intent.extra.TEXT";
        public const string ExtraHtmlText = "android.intent.extra.HTML_TEXT";

        public Intent(string action, Uri data = null)
        {
            Action = action;
            Data = data;
        }

        public string Action { get; }
        public Uri Data { get; }
        public string Type { get; private set; }
        public Dictionary<string, object> Extras { get; } = new Dictionary<string, object>();

        public Intent PutExtra(string name, string value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent PutExtra(string name, string[] value)
        {
            Extras[name] = value;
            return this;
        }

        public Intent SetType(string type)
        {
            Type = type;
            return this;
        }

        public override string ToString()
        {
            return $"action={Action} data={Data?.AbsoluteUri} type={Type}" + string.Concat(Extras.Select(e =>
                $" {e.Key}=" + (e.Value is string[] list ? "[" + string.Join(", ", list) + "]" : e.Value)));
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
