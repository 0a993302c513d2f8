// A plain stand-in for the Android device, its API and Xamarin.Forms' Android platform: it prints
// what the screen would show. Activity.Main is the start.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.OS;

namespace Android.App
{
    public class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme;
        public Android.Content.PM.ConfigChanges ConfigurationChanges;
    }

    public class Activity : Context
    {
        protected virtual void OnCreate(Bundle bundle) { }
        protected virtual void OnStart() { }
        public virtual void OnBackPressed() { }
        protected virtual void OnDestroy() { }

        // Opens MainActivity, then takes one action a line.
        static void Main()
        {
            var activity = new MobileSOLSALOR.Droid.MainActivity();
            activity.OnCreate(null);
            activity.OnStart();
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                switch (line)
                {
                    case "start": activity.OnStart(); break;
                    case "back": activity.OnBackPressed(); break;
                    case "destroy": activity.OnDestroy(); return;
                    default: AlertDialog.Shown?.buttons.Find(b => b.Text == line).Handler?.Invoke(null, EventArgs.Empty); break;
                }
            }
        }
    }

    public class AlertDialog
    {
        internal static AlertDialog Shown;
        string title, message;
        internal List<(string Text, EventHandler Handler)> buttons = new();

        public class Builder
        {
            public Builder(Context context) { }
            public AlertDialog Create() => new();
        }

        public void SetTitle(string title) => this.title = title;
        public void SetMessage(string message) => this.message = message;
        public void SetButton(string text, EventHandler handler) => buttons.Add((text, handler));
        /// <summary>
        /// SetButton2 appends to the same list as SetButton in this stub, whereas Android keeps
        /// them as separate positive and negative buttons, and a later call replaces the earlier
        /// one.
        /// </summary>
        public void SetButton2(string text, EventHandler handler) => SetButton(text, handler);
        /// <summary>
        /// Dismiss here only clears the buttons and leaves Shown set, unlike Android, which closes
        /// the dialog.
        /// </summary>
        public void Dismiss() => buttons.Clear();

        public void Show()
        {
            Shown = this;
            Console.WriteLine($"dialog: {title}: {message}" + string.Concat(buttons.Select(b => $" [{b.Text}]")));
        }
    }

    public class Notification
    {
        internal string Text;
    }

    public class NotificationManager
    {
        public void Notify(int id, Notification notification) => Console.WriteLine($"notification {id}: {notification.Text}");
        public void CancelAll() => Console.WriteLine("notifications cleared");
    }

    public enum PendingIntentFlags { CancelCurrent }

    public class PendingIntent
    {
        public static PendingIntent GetActivity(Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new();
    }
}

namespace Android.Content
{
    public enum ActivityFlags { SingleTop }

    public class Context
    {
        public const string NotificationService = "notification";

        // The id's low 16 bits are its string's place, as aapt numbers them.
        public string GetString(int resId) => XDocument.Load(AppContext.BaseDirectory + "Resources/values/Strings.xml").Root.Elements("string").ElementAt(resId & 0xFFFF).Value;

        /// <summary>
        /// Any service name gives a new NotificationManager in this stub, whereas Android returns
        /// the service that the name asks for.
        /// </summary>
        public object GetSystemService(string name) => new NotificationManager();
    }

    public class Intent
    {
        public Intent(Context context, Type type) { }
        public void AddFlags(ActivityFlags flags) { }
    }
}

namespace Android.Content.PM
{
    public enum ConfigChanges { Orientation, ScreenSize }
}

namespace Android.OS
{
    public class Bundle { }

    public class Process
    {
        public static int MyPid() => Environment.ProcessId;
        public static void KillProcess(int pid) => System.Diagnostics.Process.GetProcessById(pid).Kill();
    }
}

namespace Android.Runtime { }

namespace Android.Views { }

namespace Android.Widget
{
    public enum ToastLength { Long }

    public class Toast
    {
        string text;
        public static Toast MakeText(Context context, string text, ToastLength duration) => new() { text = text };
        public void Show() => Console.WriteLine("toast: " + text);
    }
}

namespace Android.Support.V4.App
{
    public class NotificationCompat
    {
        public class Builder
        {
            string title, text;
            public Builder(Context context) { }
            public void SetContentTitle(string title) => this.title = title;
            public void SetContentText(string text) => this.text = text;
            public void SetSmallIcon(int icon) { }
            public void SetAutoCancel(bool autoCancel) { }
            public void SetContentIntent(PendingIntent intent) { }
            public Notification Build() => new() { Text = title + ": " + text };
        }
    }
}

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = DispatchProxy.Create<Internals.IPlatformServices, PlatformServices>();
            DependencyService.RegisterSingleton(DispatchProxy.Create<Internals.ISystemResourcesProvider, PlatformServices>());
        }
    }

    // Answers what loading an app asks of the platform.
    public class PlatformServices : DispatchProxy
    {
        protected override object Invoke(MethodInfo method, object[] args) => method.Name switch
        {
            "GetAssemblies" => AppDomain.CurrentDomain.GetAssemblies(),
            "get_RequestedTheme" => OSAppTheme.Unspecified,
            "GetSystemResources" => new ResourceDictionary(),
            _ => throw new NotSupportedException(method.Name)
        };
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        public void LoadApplication(Application application) => Console.WriteLine("page: " + application.MainPage);
    }
}
