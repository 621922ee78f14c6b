/*
 * Handles browser-level events for an Android WebView: it clears image blocking once a page
 * finishes, asks the user before granting a page's permission request, and opens the system file
 * picker for file inputs. Only one pending picker callback is kept, in a public static field
 * shared by all instances, along with the request code used to start the picker.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Microsoft.Maui.Controls.Platform.Compatibility;
using System.Diagnostics;
using View = Android.Views.View;
using WebView = Android.Webkit.WebView;

namespace Fendavo.Mobile.Platforms.Android
{
    internal class MyWebChromeClient : WebChromeClient
    {
        private Activity mActivity;

        private int flg;
        string URL = string.Empty;
        public static IValueCallback message;
        public static int filechooser = 1;
        public MyWebChromeClient(Activity activity)
        {
            mActivity = activity;
        }
        /// <summary>
        /// Progress runs from 0 to 100; only at 100 is BlockNetworkImage cleared, which lets any
        /// blocked network images load.
        /// </summary>
        public override void OnProgressChanged(WebView view, int newProgress)
        {
            base.OnProgressChanged(view, newProgress);
            URL = view.Url;
            if (newProgress == 100)
            {
                view.Settings.BlockNetworkImage = false;
            }
        }
        public override void OnPermissionRequest(PermissionRequest request)
        {
            // The dialog is built on the UI thread and cannot be cancelled, so it ends only with
            // Allow, which grants every requested resource, or with Deny.
            mActivity.RunOnUiThread(() =>
            {
                new AlertDialog.Builder(mActivity)
                    .SetMessage(request.Origin + " requests access to: " + string.Join(", ", request.GetResources()))
                    .SetPositiveButton("Allow", (s, e) => request.Grant(request.GetResources()))
                    .SetNegativeButton("Deny", (s, e) => request.Deny())
                    .SetCancelable(false)
                    .Show();
            });
            // This runs as soon as the dialog is queued, before the user answers.
            Helper.CacheStorageHelper.IsRefreshWebView = false;
        }
        public override void OnShowCustomView(View view, ICustomViewCallback callback)
        {
            base.OnShowCustomView(view, callback);
        }

        public override void OnHideCustomView()
        {
            base.OnHideCustomView();
        }

        public override bool OnShowFileChooser(WebView webView, IValueCallback filePathCallback, FileChooserParams fileChooserParams)
        {
            // A second picker opened before the first completes replaces this callback.
            message = filePathCallback;

            Intent i = new Intent(Intent.ActionGetContent);
            i.AddCategory(Intent.CategoryOpenable);
            // Any openable file type is offered; the chooser starts from MAUI's current activity
            // rather than the stored one, under request code filechooser.
            i.SetType("*/*");
            Microsoft.Maui.ApplicationModel.Platform.CurrentActivity.StartActivityForResult(Intent.CreateChooser(i, "File Chooser"), filechooser);
            // Returning true tells the WebView that the app will deliver the result through the
            // callback.
            return true;
        }
    }
}
