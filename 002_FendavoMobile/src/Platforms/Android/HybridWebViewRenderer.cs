using Android.Content;
using Android.Webkit;
using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Microsoft.Maui.Controls.Platform;
using System;
using Android.App;
using Fendavo.Mobile.Helper;
using Android.Content.PM;
using AndroidX.Core.Content;
using AndroidX.Core.App;
using System.Collections.Generic;
using Microsoft.Maui.Controls;
using Microsoft.Maui.ApplicationModel;
using System.IO;
using Microsoft.Maui.Networking;
using NetworkAccess = Microsoft.Maui.Networking.NetworkAccess;

namespace Fendavo.Mobile.Platforms.Android
{

    /// <summary>
    /// Android renderer for HybridWebView. It sets up the page, caching, permissions, headers and
    /// file upload.
    /// </summary>
    public class HybridWebViewRenderer : WebViewRenderer
    {
        /// <summary>
        /// Holds the pending file-chooser callback for onActivityResult; it is static, so only one
        /// upload can be pending at a time.
        /// </summary>
        public static IValueCallback mUploadMessage;

        HybridWebView _customElement;
        Context _context;
        public HybridWebViewRenderer(Context context) : base(context)
        {
            _context = context;
        }

        protected override void OnElementChanged(ElementChangedEventArgs<Microsoft.Maui.Controls.WebView> e)
        {
            base.OnElementChanged(e);


#if DEBUG
            global::Android.Webkit.WebView.SetWebContentsDebuggingEnabled(true);
#endif

            _customElement = (Element as HybridWebView);
            if (_customElement == null)
            {
                return;
            }
            // The native WebView is created once; the settings below are reapplied on every
            // element change.
            if (Control == null)
            {
                global::Android.Webkit.WebView webView = new global::Android.Webkit.WebView(_context);
                webView.Settings.SetSupportZoom(true);
                webView.Settings.BuiltInZoomControls = true;
                webView.Settings.DisplayZoomControls = false;
                webView.Settings.JavaScriptEnabled = true;
                webView.Settings.SetEnableSmoothTransition(true);
                SetNativeControl(webView);
                // This first load has no headers; the URL is loaded again with the AppName header
                // further down.
                Control.LoadUrl(_customElement.Uri);
            }
            Control.Settings.JavaScriptEnabled = true;
            Control.Settings.UseWideViewPort = true;
            Control.Settings.LoadWithOverviewMode = true;
            Control.Settings.DomStorageEnabled = true;
            Control.Settings.DefaultTextEncodingName = "UTF-8";
            Control.Settings.SetSupportZoom(true);
            Control.Settings.BuiltInZoomControls = true;
            Control.Settings.DisplayZoomControls = false;
            Control.Settings.SetAppCacheEnabled(true);
            Control.Settings.SetEnableSmoothTransition(true);
            Control.Settings.SetSupportMultipleWindows(false);
            Control.Settings.JavaScriptCanOpenWindowsAutomatically = false;
            Control.Settings.SetRenderPriority(WebSettings.RenderPriority.High);
            Control.Settings.BlockNetworkImage = true;
            Control.Settings.MixedContentMode = MixedContentHandling.NeverAllow;
            Control.Settings.AllowFileAccessFromFileURLs = false;
            Control.Settings.AllowUniversalAccessFromFileURLs = false;
            Control.Settings.AllowContentAccess = true;
            Control.Settings.UseWideViewPort = true;
            Control.Settings.LoadsImagesAutomatically = true;
            // App-cache size limit of 8 * 1024 * 1024 = 8,388,608 bytes (8 MiB), stored under the
            // process temp path.
            Control.Settings.SetAppCacheMaxSize(8 * 1024 * 1024);
            var temp = Path.GetTempPath();
            Control.Settings.SetAppCachePath(temp);
            Control.Settings.AllowFileAccess = true;

            if (_customElement.ContactList != null)
            {
                // Passes the contact list to the client only when the element has one.
                Control.SetWebViewClient(new MyWebViewClient("", this, _customElement.ContactList));
            }
            else
            {
                Control.SetWebViewClient(new MyWebViewClient("", this));
            }
          
            // Any state other than full internet, including limited or constrained access, prefers
            // cached pages.
            if (Connectivity.Current.NetworkAccess != NetworkAccess.Internet)
            {

                // Loading cached data
                Control.Settings.CacheMode = CacheModes.CacheElseNetwork;
            }

            else
            {

                // Loads from cache if available else from network
                Control.Settings.CacheMode = CacheModes.Default;
            }
            if (_customElement.isGeolocationPermissionRequired)
            {
                // Asks when either location permission is missing, but requests only coarse
                // location, so fine location may stay ungranted.
                if (ContextCompat.CheckSelfPermission(_context, global::Android.Manifest.Permission.AccessFineLocation) != Permission.Granted || ContextCompat.CheckSelfPermission(_context, global::Android.Manifest.Permission.AccessCoarseLocation) != Permission.Granted)
                {
                    // All permission requests use code 0, so their results cannot be told apart by
                    // code.
                    ActivityCompat.RequestPermissions((Activity)_context, new string[] { global::Android.Manifest.Permission.AccessCoarseLocation }, 0);
                }
            }

            if (_customElement.isPermissionRequird && ContextCompat.CheckSelfPermission(_context, global::Android.Manifest.Permission.Camera) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions((Activity)_context, new string[] { global::Android.Manifest.Permission.Camera }, 0);
            }

            if (_customElement.isContactPermissionRequird && ContextCompat.CheckSelfPermission(_context, global::Android.Manifest.Permission.ReadContacts) != Permission.Granted)
            {
                ActivityCompat.RequestPermissions((Activity)_context, new string[] { global::Android.Manifest.Permission.ReadContacts }, 0);
            }
            MyWebChromeClient mUploadMessage = new MyWebChromeClient((Activity)_context);
            Control.SetWebChromeClient(mUploadMessage);

            Control.Settings.DatabaseEnabled = true;

            Dictionary<string, string> headers = new Dictionary<string, string>();
            headers.Add("AppName", AppInfo.Name);
            Control.LoadUrl(_customElement.Uri, headers);

            // Subscribes on every element change with no matching unsubscribe here.
            MessagingCenter.Subscribe<object, bool>(this, "Hide_keybaord", (sender, args) =>
            {
                HideKeyboard();
            });
        }
        /// <summary>
        /// Must be called from the activity's result handler. Only request code 22224 is handled,
        /// and it must match the code used to launch the file chooser.
        /// </summary>
        public static void onActivityResult(int requestCode, Result resultCode, Intent intent)
        {
            if (requestCode == 22224)
            {
                // A cancelled chooser with a null intent still answers the callback with null
                // and clears it.
                if (mUploadMessage == null)
                {
                    return;
                }

                mUploadMessage.OnReceiveValue(WebChromeClient.FileChooserParams.ParseResult((int)resultCode, intent));
                CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("qrmeimage");
                CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("qrme");
                // Clearing the callback lets the next file-chooser request set a new one.
                mUploadMessage = null;
                CacheStorageHelper.IsRefreshWebView = false;
            }
        }
        /// <summary>
        /// Hides the soft keyboard and clears focus; does nothing when the context is not an
        /// Activity.
        /// </summary>
        public void HideKeyboard()
        {
            var activity = _context.GetSystemService(Context.InputMethodService) as global::Android.Views.InputMethods.InputMethodManager;
            if (activity != null && _context is Activity)
            {
                var currentToken = (_context as Activity).CurrentFocus?.WindowToken;
                activity.HideSoftInputFromWindow(currentToken, global::Android.Views.InputMethods.HideSoftInputFlags.None);
                (_context as global::Android.App.Activity).Window.DecorView.ClearFocus();
            }
        }
    }
}
