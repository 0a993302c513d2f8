/*
 * Hosts the Xamarin.Forms app inside an Android activity and posts a notification each time it
 * becomes visible. OnCreate stores the activity in the static currentContext before loading the
 * app, and OnStart, OnBackPressed and OnDestroy all read that field to reach the notification
 * service. The back button asks for confirmation before clearing notifications and killing the
 * process, and OnDestroy clears them and resets the field.
 */
using System;

using System.Text;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Support.V4.App;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace MobileSOLSALOR.Droid
{
    /// <summary>
    /// Declaring orientation and screen-size changes means rotating the device does not recreate
    /// the activity, so OnCreate and LoadApplication are not rerun on each turn.
    /// </summary>
    [Activity(Label = "SOLSALOR", Icon = "@drawable/icon", Theme = "@style/MainTheme",
              ConfigurationChanges = Android.Content.PM.ConfigChanges.Orientation | Android.Content.PM.ConfigChanges.ScreenSize)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsApplicationActivity
    {
        /// <summary>
        /// Set in OnCreate and read by the notification code; it holds the last created
        /// MainActivity until OnDestroy.
        /// </summary>
        public static Context currentContext;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Set before Forms starts so that OnStart, which runs after OnCreate returns, finds a
            // non-null context.
            currentContext = this;
            global::Xamarin.Forms.Forms.Init(this, bundle);
            LoadApplication(new App());         
        }

        protected override void OnStart()
        {
            base.OnStart();
            Intent notificationIntent = new Intent(currentContext, typeof(MainActivity));
            // SingleTop lets a tap on the notification reuse this activity when it is already on
            // top instead of stacking a new one.
            notificationIntent.AddFlags(ActivityFlags.SingleTop);
            // CancelCurrent drops any earlier pending intent with request code 0, so only the
            // newest one stays live.
            PendingIntent pendingIntent = PendingIntent.GetActivity(currentContext, 0, notificationIntent, PendingIntentFlags.CancelCurrent);
            Android.Support.V4.App.NotificationCompat.Builder builder = new Android.Support.V4.App.NotificationCompat.Builder(currentContext);
            builder.SetContentTitle("SOLSALOR");
            builder.SetContentText(currentContext.GetString(Resource.String.not_brk));
            builder.SetSmallIcon(Resource.Drawable.icon);          
            builder.SetAutoCancel(true);
            builder.SetContentIntent(pendingIntent);
            Notification notification = builder.Build();
            NotificationManager notificationManager = currentContext.GetSystemService(Context.NotificationService) as NotificationManager;
            // The fixed id 0 makes each OnStart replace the previous notification rather than add
            // another.
            notificationManager.Notify(0, notification);  
            Toast.MakeText(this, "Loading...", ToastLength.Long).Show();
        }

        public override void OnBackPressed()
        {            
            var alertDialog = new Android.App.AlertDialog.Builder(this).Create();
            alertDialog.SetTitle("SOLSALOR");
            alertDialog.SetMessage(GetString(Resource.String.esc));
            // KillProcess ends the app without running OnDestroy, so notifications are cancelled
            // here first.
            alertDialog.SetButton(GetString(Resource.String.exit), (s, ev) =>
            {
                NotificationManager notificationManager = currentContext.GetSystemService(Context.NotificationService) as NotificationManager;
                notificationManager.CancelAll();
                Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
            });
            // base.OnBackPressed is never called, so choosing cancel only closes the dialog and
            // the activity stays open.
            alertDialog.SetButton2(GetString(Resource.String.cancel), (s, ev) =>            
            {
                alertDialog.Dismiss();
            });           
            alertDialog.Show();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            NotificationManager notificationManager = currentContext.GetSystemService(Context.NotificationService) as NotificationManager;
            notificationManager.CancelAll();
            currentContext = null;
        }

    }
}
