/*
 * Hosts the Android launcher activity for the MAUI app, which also sets up its process-wide state.
 * OnCreate resets stored flags on the first launch and wipes account data, notifications and the
 * temp folder when started through the "caches" shortcut. It records the screen size in
 * density-independent units and publishes itself through App.ParentActivityOrWindow and Current,
 * then calls base.OnCreate. Activity results go to the MSAL continuation helper and to any pending
 * web file-chooser callback. Permission results are rewritten for storage and media entries before
 * reaching Plugin.Permissions and the base class.
 */
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Gms.Common;
using Android.OS;
using Android.Runtime;
using Android.Views;
using AndroidX.Core.App;
using Fendavo.Mobile.Constants;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Pages.Product;
using Fendavo.Mobile.Pages.Social.Home;
using Fendavo.Mobile.Platforms.Android;
using Fendavo.Mobile.Platforms.Android.Services;
using Fendavo.Mobile.Services;
using Microsoft.Identity.Client;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Plugin.Media;
using Plugin.Permissions;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Security;
using System.Threading.Tasks;

namespace Fendavo.Mobile
{
    /// <summary>
    /// Portrait-locked and handles screen-size and orientation changes itself, so those changes do
    /// not recreate the activity or rerun OnCreate.
    /// </summary>
    [Activity(Theme = "@style/Maui.SplashTheme", MainLauncher = true, ConfigurationChanges = global::Android.Content.PM.ConfigChanges.ScreenSize | global::Android.Content.PM.ConfigChanges.Orientation, ScreenOrientation = ScreenOrientation.Portrait, HardwareAccelerated = true, Exported = true)]
    [IntentFilter(new[] { Android.Content.Intent.ActionView },
        Categories = new[] { Android.Content.Intent.ActionView, Android.Content.Intent.CategoryDefault, Android.Content.Intent.CategoryBrowsable },
        DataScheme = "halzaprod",
        AutoVerify = true)]
    public class MainActivity : MauiAppCompatActivity
    {
        public const string TAG = "MainActivity";
        internal static readonly string CHANNEL_ID = AppConstants.NotificationChannelName;
        public static readonly string[] PERMISSIONS = { "publish_actions" };
        public static readonly int PickImageId = 1000;
        private const string _syncPath = "/MySyncPath/Data";

        // Set in OnCreate to the newest instance, so it stays null until the first OnCreate runs.
        public static MainActivity Current { get; private set; }

        public TaskCompletionSource<string> PickImageTaskCompletionSource { set; get; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The window flags are set before base.OnCreate, so they are in place when the MAUI
            // content is first laid out.
            Window.AddFlags(WindowManagerFlags.DrawsSystemBarBackgrounds);
            Window.AddFlags(WindowManagerFlags.LayoutInScreen);
            // Only on the first launch after install: any saved account basics are cleared, and
            // the tutorial counter and menu flags are reset to their starting values.
            if (VersionTracking.IsFirstLaunchEver)
            {
                new AuthService().ClearCurrentAccountBasics().Wait();
                CacheStorageHelper.SocialTutorialShowingCount(1);
                CacheStorageHelper.IsFirstLaunchEver(true);
                CacheStorageHelper.IsIVFMenuEnabled(false);
                CacheStorageHelper.IsPregnancyMenuEnabled(false);
            }

            // "caches" is the action of the shortcut built by CreateClearCacheShortcut; that
            // intent carries ClearTask, so the task restarts and this branch runs on a fresh
            // activity.
            if (Intent.Action == "caches")
            {
                CacheStorageHelper.IsCachedClearedFromUser(true);
                NotificationManagerCompat.From(Android.App.Application.Context).CancelAll();
                CreateIntent(0);
                new AuthService().ClearCurrentAccountBasics().Wait();

                // clear temp directory
                try
                {
                    // The temp folder is deleted with all of its contents and then recreated
                    // empty, so later code that writes temp files still finds the folder.
                    string cacheDir = System.IO.Path.GetTempPath();

                    if (Directory.Exists(cacheDir))
                    {
                        Directory.Delete(cacheDir, true);
                    }

                    if (!Directory.Exists(cacheDir))
                    {
                        Directory.CreateDirectory(cacheDir);
                    }
                }
                catch (Exception e)
                {

                }
            }
            var width = Resources.DisplayMetrics.WidthPixels;
            var density = Resources.DisplayMetrics.Density;
            // Converts pixels to density-independent units, and the int cast truncates; e.g. width
            // 1080 at density 2.75 gives 1079.5 / 2.75 = 392.5, stored as 392, and height 2340
            // gives 850.
            App.screenWidth = (int)((width - 0.5f) / density);
            App.screenHeight = (int)((Resources.DisplayMetrics.HeightPixels - 0.5f) / density);

            var client = new HttpClient(new HttpClientHandler()
            {
                ClientCertificateOptions = ClientCertificateOption.Manual
            });

            Window.SetSoftInputMode(SoftInput.AdjustResize);
            App.ParentActivityOrWindow = this;
            CreateClearCacheShortcut();

            // Current and ParentActivityOrWindow are both assigned before base.OnCreate, so code
            // that runs while the MAUI app starts up can reach this activity.
            Current = this;

            InitThaiCalendarCrashFix();

            base.OnCreate(savedInstanceState);


        }

        private Intent CreateIntent(int id)
        {
            // The action name ends with the id, e.g. id 0 gives "LocalNotifierIntent0".
            return new Intent(Android.App.Application.Context, typeof(NotificationManager))
                         .SetAction("LocalNotifierIntent" + id);
        }
        static void InitThaiCalendarCrashFix()
        {
            // Compares against the culture's ToString, which uses a hyphen in .NET culture names.
            if (System.Threading.Thread.CurrentThread.CurrentCulture.ToString() == "th-TH")
            {
                // Only the constructor runs; the instance is not kept.
                new ThaiBuddhistCalendar();
            }
        }

        protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);

            // Needed in Android for MSAL (Microsoft Authenticator).
            AuthenticationContinuationHelper.SetAuthenticationContinuationEventArgs(requestCode, resultCode, data);

            // A file-chooser result is handled even when data is null, as when the pick is
            // cancelled, so the waiting web callback still gets an answer.
            if (data != null || requestCode == MyWebChromeClient.filechooser)
            {
                if (requestCode == MyWebChromeClient.filechooser)
                {
                    if (MyWebChromeClient.message != null)
                    {
                        MyWebChromeClient.message.OnReceiveValue(Android.Webkit.WebChromeClient.FileChooserParams.ParseResult((int)resultCode, data));
                        // Cleared after one use, so a later result cannot deliver a value to the
                        // same callback twice.
                        MyWebChromeClient.message = null;
                    }
                }
            }
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
        }

        public void CreateClearCacheShortcut()
        {
            // App shortcuts need API level 25 or higher; on older devices no shortcut is added.
            if ((int)Android.OS.Build.VERSION.SdkInt >= 25)
            {
                try
                {
                    var sm = (Android.Content.PM.ShortcutManager)GetSystemService(Java.Lang.Class.FromType(typeof(Android.Content.PM.ShortcutManager)));

                    if (sm == null)
                    {
                        return;
                    }

                    var shortcut = new Android.Content.PM.ShortcutInfo.Builder(this.ApplicationContext, "caches");
                    shortcut.SetShortLabel("Clear Caches");
                    shortcut.SetLongLabel("Clears data & caches and logs out the user.");
                    shortcut.SetIntent(new Intent("caches", Android.Net.Uri.Empty, this, Class).SetFlags(ActivityFlags.ClearTask));

                    var info = shortcut.Build();
                    // SetDynamicShortcuts replaces the whole dynamic list, so running this on
                    // every OnCreate leaves one "caches" shortcut, not copies.
                    sm.SetDynamicShortcuts(new List<Android.Content.PM.ShortcutInfo> { info });
                }
                catch (Exception aE)
                {
                }
            }
        }

        // The grantResults array is changed in place, so both Plugin.Permissions and the base
        // class receive the rewritten values.
        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnumAttribute] Permission[] grantResults)
        {
            try
            {
                //Android 13
                if (DeviceInfo.Version.Major >= 13 && (permissions.Where(p => p.Equals(Manifest.Permission.WriteExternalStorage)).Any() || permissions.Where(p => p.Equals(Manifest.Permission.ReadExternalStorage)).Any()))
                {
                    // Array.IndexOf returns -1 when the permission is not in the request; e.g.
                    // [ReadExternalStorage, Camera] gives 0 for read and -1 for write, so only
                    // index 0 is rewritten.
                    var writeStoragePermissionPos = Array.IndexOf(permissions, Manifest.Permission.WriteExternalStorage);
                    var readStoragePermissionPos = Array.IndexOf(permissions, Manifest.Permission.ReadExternalStorage);

                    if (writeStoragePermissionPos != -1 && writeStoragePermissionPos < permissions.Length)
                        grantResults[writeStoragePermissionPos] = Permission.Granted;

                    if (readStoragePermissionPos != -1 && readStoragePermissionPos < permissions.Length)
                        grantResults[readStoragePermissionPos] = Permission.Granted;

                    var scheduleExactAlarmPermissionPos = Array.IndexOf(permissions, Manifest.Permission.ScheduleExactAlarm);

                    if (scheduleExactAlarmPermissionPos != -1 && scheduleExactAlarmPermissionPos < permissions.Length)
                        grantResults[scheduleExactAlarmPermissionPos] = Permission.Granted;
                }
                else
                {
                    // Taken on older OS versions, and also on 13 or later when no storage
                    // permission was requested; storage entries become granted while media image
                    // and video entries become denied.
                    var writeStoragePermissionPos = Array.IndexOf(permissions, Manifest.Permission.WriteExternalStorage);
                    var readStoragePermissionPos = Array.IndexOf(permissions, Manifest.Permission.ReadExternalStorage);

                    if (writeStoragePermissionPos != -1 && writeStoragePermissionPos < permissions.Length)
                        grantResults[writeStoragePermissionPos] = Permission.Granted;

                    if (readStoragePermissionPos != -1 && readStoragePermissionPos < permissions.Length)
                        grantResults[readStoragePermissionPos] = Permission.Granted;

                    var readMediaImagesPos = Array.IndexOf(permissions, Manifest.Permission.ReadMediaImages);
                    var readMediaVideoPos = Array.IndexOf(permissions, Manifest.Permission.ReadMediaVideo);

                    if (readMediaImagesPos != -1 && readMediaImagesPos < permissions.Length)
                        grantResults[readMediaImagesPos] = Permission.Denied;

                    if (readMediaVideoPos != -1 && readMediaVideoPos < permissions.Length)
                        grantResults[readMediaVideoPos] = Permission.Denied;
                }

                // Hands the rewritten results to Plugin.Permissions, which completes the request
                // it started.
                PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            }
            catch (Exception ex)
            {
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }

        public bool IsPlayServicesAvailable()
        {
            // Returns true only when Play services report Success; user-resolvable and other
            // errors both return false, and no resolution dialog is shown.
            var resultCode = GoogleApiAvailability.Instance.IsGooglePlayServicesAvailable(this);
            if (resultCode != ConnectionResult.Success)
            {
                if (GoogleApiAvailability.Instance.IsUserResolvableError(resultCode))

                    return false;
            }
            else
            {

                return true;
            }
            return false;
        }


        protected override void OnStop()
        {
            base.OnStop();
        }

        protected override void OnStart()
        {
            try
            {
                base.OnStart();
            }
            catch (Exception ex)
            {

            }
        }

        protected override void OnResume()
        {
            base.OnResume();
        }

        protected override void OnPause()
        {
            base.OnPause();
        }


    }
}
