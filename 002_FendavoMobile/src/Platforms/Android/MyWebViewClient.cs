/*
 * Bridges a hybrid WebView page and the native app on Android. Page start and finish are logged
 * with the address cut before its query string. When a page finishes, the client either pushes
 * contact and invitation data into the page's script or links two vital-sign messages to it, then
 * subscribes to a set of MessagingCenter messages that each call one JavaScript function in the
 * loaded page. Each subscription is removed before it is added again, so repeated loads keep one
 * handler per message for this client, bound to the most recent view.
 */
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.Webkit;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.ViewModels;
using AndroidX.Core.Content;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls.Compatibility.Platform.Android;
using Newtonsoft.Json;
using Prism.Navigation;
using Prism.Services;
using System.Linq;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using System.Threading.Tasks;
using _Microsoft.Android.Resource.Designer;
using AndroidX.AppCompat.Widget;
using Android.Views;
using WebView = Android.Webkit.WebView;

namespace Fendavo.Mobile.Platforms.Android
{
    internal class MyWebViewClient : FormsWebViewClient
    {
        HybridWebViewRenderer _renderer;
        HybridWebView hybridWeb;
        string _javascript;
        public INavigationService _navigationService;
        /// <summary>
        /// Counts finished loads of friendscircles pages made while an invitation code is set;
        /// nothing resets it.
        /// </summary>
        int cnt;
        string contactListStringPropertyFromWebview = string.Empty;
        string connURL = string.Empty;
        public MyWebViewClient(string javascript, HybridWebViewRenderer renderer, string contactListString) : base(renderer)
        {
            _javascript = javascript;
            // A null renderer throws here, after the base constructor has already received it.
            _renderer = renderer ?? throw new ArgumentNullException("renderer");
            contactListStringPropertyFromWebview = contactListString;
            // The as-cast gives null for any other element type, and OnPageFinished reads
            // hybridWeb without a check, so the element must be a HybridWebView.
            hybridWeb = renderer.Element as HybridWebView;
        }
        public MyWebViewClient(string javascript, HybridWebViewRenderer renderer) : base(renderer)
        {
            _javascript = javascript;
            _renderer = renderer ?? throw new ArgumentNullException("renderer");
            hybridWeb = renderer.Element as HybridWebView;

        }
        public override void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            try
            {
                // Any exception from the base handler is dropped, so a load error never escapes
                // this callback.
                base.OnReceivedError(view, request, error);
            }
            catch (Exception)
            {
            }
        }

        public override void OnPageStarted(WebView view, string url, Bitmap favicon)
        {
            var baseUrl = url;
            // index >= 1 means a '?' after the first character, e.g. "page?id=5" is logged as
            // "page"; with no '?' (-1) or one at position 0, the whole address is logged.
            var index = baseUrl.IndexOf('?');
            string apiBase = string.Empty;
            if (index != 0 && index >= 1)
            {
                apiBase = baseUrl.Substring(0, index);
            }
            else
            {
                apiBase = baseUrl;
            }
            Helper.AppCenterHelper.AddTrackEvent($"Web page loading : Start : {apiBase}");
            base.OnPageStarted(view, url, favicon);
        }
        /// <summary>
        /// Because this is async void, the WebView does not wait for it, and everything after the
        /// await, including the base call and all subscriptions, runs only after the delay when one
        /// occurs.
        /// </summary>
        public override async void OnPageFinished(WebView view, string url)
        {
            var baseUrl = url;
            var index = baseUrl.IndexOf('?');
            string apiBase = string.Empty;
            if (index != 0 && index >= 1)
            {
                apiBase = baseUrl.Substring(0, index);
            }
            else
            {
                apiBase = baseUrl;
            }
            Helper.AppCenterHelper.AddTrackEvent($"Web page loading : End : {apiBase}");
            // Only loads whose URL contains friendscircles while an invitation code is set raise
            // the counter.
            if (url.Contains("friendscircles") && hybridWeb.iCodeinvitation != null)
            {
                cnt++;
            }
            // This check runs on every finished load: while cnt stays at 3, each load waits 5 s
            // and reloads, and a further matching load moves it to 4 and ends this. The reload
            // starts a new load while the rest of this call goes on with the same view.
            if (cnt == 3)
            {
                await Task.Delay(5000);
                view.Reload();
            }
            base.OnPageFinished(view, url);

            // Needs READ_CONTACTS granted and a non-empty contact list. Both values go between
            // double quotes without escaping, so they must contain no quote or backslash; a null
            // invitation code is sent as deepLink("").
            if (ContextCompat.CheckSelfPermission(view.Context, global::Android.Manifest.Permission.ReadContacts) == Permission.Granted && hybridWeb.ContactList != null && !string.IsNullOrEmpty(hybridWeb.ContactList))
            {
                try
                {
                    view.EvaluateJavascript("javascript: GetcontactsList(\"" + hybridWeb.ContactList + "\")", null);
                    view.EvaluateJavascript("javascript: deepLink(\"" + hybridWeb.iCodeinvitation + "\")", null);
                }
                catch (Exception)
                {

                }
            }
            else
            {
                try
                {
                    // These two handlers are renewed only when the contacts branch is skipped;
                    // otherwise any from an earlier load stay bound to their earlier view.
                    MessagingCenter.Unsubscribe<object, bool>(this, "VitalSign_plusButton_Pressed");
                    MessagingCenter.Unsubscribe<object, bool>(this, "OverViewReload");
                    MessagingCenter.Subscribe<object, bool>(this, "VitalSign_plusButton_Pressed", (sender, args) =>
                    {
                        try
                        {
                            // Acts only when the user chose the add option and the current page is
                            // a vital-signs page, then clears the flag so that one choice leads to
                            // one script call.
                            if (Helper.CacheStorageHelper.IsVitalSignAddOptionChoosenByUser && view.Url.Contains("vital-signs"))
                            {
                                view.EvaluateJavascript("javascript: GetVitalSignData(\"VitalSign_plusButton_Pressed\")", null);
                                Helper.CacheStorageHelper.IsVitalSignAddOptionChoosenByUser = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            // Unlike the other handlers, failures here are reported instead of
                            // being dropped silently.
                            Helper.AppCenterHelper.TrackCrashes(ex, "Vital_Sign_Plus_Button_Pressed", "OnPageFinished");
                        }
                    });
                    MessagingCenter.Subscribe<object, bool>(this, "OverViewReload", (sender, args) =>
                    {
                        try
                        {
                            // The sent bool is ignored; the script always receives
                            // "OverViewReload".
                            view.EvaluateJavascript("javascript: GetVitalSignData(\"OverViewReload\")", null);
                        }
                        catch (Exception)
                        {

                        }
                    });
                }
                catch (Exception)
                {
                }
            }

            // The generic types must match the ones used to subscribe, strings for AddJournals and
            // SubscriptionMessage and bools for the rest, or the old handler is not removed.
            MessagingCenter.Unsubscribe<object, bool>(this, "plusButton_Pressed");
            MessagingCenter.Unsubscribe<object, bool>(this, "MedicationDone");
            MessagingCenter.Unsubscribe<object, bool>(this, "plusButton_Pressed_Vaccine");
            MessagingCenter.Unsubscribe<object, bool>(this, "plusButton_Pressed_GB");
            MessagingCenter.Unsubscribe<object, bool>(this, "plusButton_Pressed_IF");
            MessagingCenter.Unsubscribe<object, bool>(this, "AddMoods");
            MessagingCenter.Unsubscribe<object, string>(this, "AddJournals");
            MessagingCenter.Unsubscribe<object, bool>(this, "AddSymptoms");
            MessagingCenter.Unsubscribe<object, bool>(this, "PostButton_Clicked");
            MessagingCenter.Unsubscribe<object, string>(this, "SubscriptionMessage");
            MessagingCenter.Unsubscribe<object, bool>(this, "plusButton_Pressed_Reminders");
            MessagingCenter.Unsubscribe<object, bool>(this, "plusButton_Pressed_Reminders_Physician");
            MessagingCenter.Subscribe<object, bool>(this, "plusButton_Pressed", (sender, args) =>
            {
                try
                {
                    // A bool argument becomes "True" or "False", e.g. sending true calls
                    // plusButtonClick("True").
                    view.EvaluateJavascript("javascript: plusButtonClick(\"" + args.ToString() + "\")", null);
                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, bool>(this, "MedicationDone", (sender, args) =>
            {
                try
                {
                    view.EvaluateJavascript("javascript: done(\"" + args.ToString() + "\")", null);
                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, bool>(this, "plusButton_Pressed_Vaccine", (sender, args) =>
            {
                try
                {
                    view.EvaluateJavascript("javascript: plusButtonClickVaccine(\"" + args.ToString() + "\")", null);
                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, bool>(this, "plusButton_Pressed_GB", (sender, args) =>
            {
                try
                {
                    view.EvaluateJavascript("javascript: plusButtonClickGB(\"" + args.ToString() + "\")", null);

                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, bool>(this, "plusButton_Pressed_IF", (sender, args) =>
            {
                try
                {
                    // The sent value is ignored; the script always receives the text
                    // plusButtonClickIF.
                    view.EvaluateJavascript("javascript: plusButtonClickIF(\"" + "plusButtonClickIF" + "\")", null);

                }
                catch (Exception)
                {

                }
            });

            MessagingCenter.Subscribe<object, bool>(this, "AddMoods", (sender, args) =>
            {
                try
                {
                    // AddMoods and AddSymptoms both call Pregnancy_Clicked and differ only in the
                    // name they pass.
                    view.EvaluateJavascript("javascript: Pregnancy_Clicked(\"AddMoods\")", null);
                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, string>(this, "AddJournals", (sender, args) =>
            {
                try
                {
                    // The string payload goes between quotes without escaping, as it does for
                    // SubscriptionMessage below.
                    view.EvaluateJavascript("javascript: plusButtonClickJournal(\"" + args + "\")", null);
                }
                catch (Exception)
                {

                }
            });

            MessagingCenter.Subscribe<object, bool>(this, "AddSymptoms", (sender, args) =>
            {
                try
                {
                    view.EvaluateJavascript("javascript: Pregnancy_Clicked(\"AddSymptoms\")", null);
                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, bool>(this, "PostButton_Clicked", (sender, args) =>
            {
                try
                {
                    // Calls the page function with no arguments, so the sent value is ignored.
                    view.EvaluateJavascript("javascript: PostButton_Clicked()", null);
                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, string>(this, "SubscriptionMessage", (sender, args) =>
            {
                try
                {
                    view.EvaluateJavascript("javascript: SubscriptionMessage(\"" + args + "\")", null);
                }
                catch (Exception)
                {

                }
            });



            MessagingCenter.Subscribe<object, bool>(this, "plusButton_Pressed_Reminders", (sender, args) =>
            {
                try
                {
                    // Both reminder handlers always pass "True", whatever value was sent.
                    view.EvaluateJavascript("javascript: plusButtonClickReminder(\"" + "True" + "\")", null);

                }
                catch (Exception)
                {

                }
            });
            MessagingCenter.Subscribe<object, bool>(this, "plusButton_Pressed_Reminders_Physician", (sender, args) =>
            {
                try
                {
                    view.EvaluateJavascript("javascript: plusButtonClickReminderDoctor(\"" + "True" + "\")", null);

                }
                catch (Exception)
                {

                }
            });

        }

    }

}
