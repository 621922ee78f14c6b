/*
 * Takes a scanned or deep-linked text from the navigation parameters, decodes it, and builds the
 * address of a clinic web page for the bound WebView. That address carries the signed-in account's
 * token and id, the stored language culture and the text, encoded again. When a "reloadURL"
 * parameter has the same scheme, host and port as the clinic base, it replaces that address and
 * calls Reload on the webView field, which the page must have set beforehand. Both navigation
 * hooks add the view model under "ClassName" before calling the base. The two commands log a
 * tracking event and navigate away, and every method reports exceptions to crash tracking instead
 * of throwing them.
 */
using System;
using System.Net;
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.QRScanner
{
    public class QRMessgaePageViewModel : ViewModelBase,
        System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Supplies the current account whose AuthToken and Id go into the query string of
        /// WebViewURL.
        /// </summary>
        private readonly IAuthService AuthService;

        private string qrUrl;
        public string QRURL
        {
            get => qrUrl;
            set
            {
                if (string.Equals(qrUrl, value, StringComparison.Ordinal)) return;
                qrUrl = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Set from outside; this class touches it only to call Reload after a clinic reload URL is
        /// applied.
        /// </summary>
        public Microsoft.Maui.Controls.WebView webView;

        private string webViewUrl = string.Empty;
        /// <summary>
        /// The ordinal equality check means assigning the same string again raises no change
        /// notification, which is why the reload branch clears it first.
        /// </summary>
        public string WebViewURL
        {
            get => webViewUrl;
            set
            {
                if (string.Equals(webViewUrl, value, StringComparison.Ordinal)) return;
                webViewUrl = value;
                OnPropertyChanged(nameof(WebViewURL));
            }
        }

        private readonly IDateTimeFormat dateTimeFormat;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public QRMessgaePageViewModel(INavigationService navigation, IAuthService authService, IDateTimeFormat dateTimeFormat1) : base(navigation)
        {
            AuthService = authService;
            this.dateTimeFormat = dateTimeFormat1;
        }

        /// <summary>
        /// Kept on the instance, so a reload URL from an earlier navigation stays in effect when a
        /// later one passes none.
        /// </summary>
        string reloadURL = string.Empty;

        /// <summary>
        /// This method loads at the time of loading the page.
        /// </summary>
        /// <param name="parameters">This is a NavigationParameters object.</param>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                if (parameters is not null && parameters.ContainsKey("DeepLinkLoad"))
                {
                    var deeplinkURL = parameters["DeepLinkLoad"] as string;
                    if (deeplinkURL is not null)
                        QRURL = WebUtility.UrlDecode(deeplinkURL);
                }
                // Read after "DeepLinkLoad", so when both keys are present the "QRText" value wins
                // and overwrites QRURL.
                if (parameters is not null && parameters.ContainsKey("QRText"))
                {
                    var URL = parameters["QRText"] as string;
                    if (URL is not null)
                        QRURL = WebUtility.UrlDecode(URL);
                }
                if (parameters is not null && parameters.ContainsKey("reloadURL"))
                {
                    var reloadURI = parameters["reloadURL"] as string;
                    if (reloadURI is not null)
                        reloadURL = reloadURI;
                }
                var account = await AuthService.GetCurrentAccountBasicsAsync();

                var dateformat = dateTimeFormat.GetTimeFormat();

                var date = BuildDate.BuildDateValue;
                // With no stored culture this is null, and the interpolation below then gives an
                // empty "lang=" value.
                var lan = Microsoft.Maui.Storage.Preferences.Get("LanguageCulture", null);

                // Example: a "QRText" of "a%20b" is decoded to "a b" above, and
                // WebUtility.UrlEncode turns it into "a+b" in the parameters field.
                WebViewURL = $"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.ClinicQR}/?tokenId={account.AuthToken}&accountId={account.Id}&lang={lan}&parameters={WebUtility.UrlEncode(QRURL)}";


                // Empty values, the literal "IFURL" and any address whose scheme, host or port
                // differs from the clinic base leave the built address in place.
                if (!string.IsNullOrEmpty(reloadURL) && !reloadURL.Equals("IFURL") && IsClinicUrl(reloadURL))
                {
                    // Clearing first forces two change notifications, so the binding still sees a
                    // change when reloadURL equals the address already shown.
                    WebViewURL = string.Empty;
                    WebViewURL = reloadURL;
                    webView.Reload();
                }

                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QRMessgaePageViewModel", "OnNavigatedTo");
            }
        }

        private static bool IsClinicUrl(string url)
        {
            var clinicBase = $"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.ClinicQR}";
            return Uri.TryCreate(url, UriKind.Absolute, out var target)
                && Uri.TryCreate(clinicBase, UriKind.Absolute, out var clinic)
                && Uri.Compare(target, clinic, UriComponents.SchemeAndServer, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// This method loads at the time of leaving the page.
        /// </summary>
        /// <param name="parameters">This is a NavigationParameters object.</param>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QRMessgaePageViewModel", "OnNavigatedFrom");
            }
        }

        public async System.Threading.Tasks.Task CancelClinic()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Cancel from Join Clinic through QR");
                // The leading slash makes this an absolute Prism navigation, which replaces the
                // stack with the Dashboard instead of pushing onto it.
                await _navigationService.NavigateAsync("/NavigationPage/Dashboard");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QRMessgaePageViewModel", "CancelClinic");
            }
        }

        public async System.Threading.Tasks.Task GoToSubscription()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Upgrade subscription from Join Clinic through QR");
                // A relative navigation, so the subscription page is pushed on top and this page
                // stays below it.
                await _navigationService.NavigateAsync("SubscriptionWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QRMessgaePageViewModel", "GoToSubscription");
            }
        }
    }
}
