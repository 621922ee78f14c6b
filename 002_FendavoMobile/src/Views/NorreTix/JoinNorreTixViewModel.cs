/*
 * Shows an account-specific page in a WebView whose address is bound through WebViewURL. On
 * arrival it reads the optional "IsLoadedfromDashboard" and "reloadURL" parameters and loads the
 * current user. While CacheStorageHelper.IsRefreshJH is set, it builds the address from the
 * affiliate program base with the user's token, id and stored language; a supplied reloadURL
 * replaces that address and reloads the web view. When the flag is clear, it navigates to the
 * dashboard instead. The flag is set to true on leaving the page and by goToBackScreen, and
 * cleared by goToWebPage.
 */
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using System.ComponentModel;
using System.Globalization;
using Fendavo.Mobile.Models;
using IAuthService = Fendavo.Mobile.IServices.IAuthService;

namespace Fendavo.Mobile.Views.NorreTix
{
    public class JoinNorreTixViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private string _channel;
        private Uri _WebViewURL;
        /// <summary>
        /// Assigned from outside this class; OnNavigatedTo calls Reload on it whenever a reloadURL
        /// is known.
        /// </summary>
        public WebView webView;
        /// <summary>
        /// Only ever set to true here, so a false or missing parameter leaves an earlier true value
        /// in place.
        /// </summary>
        public bool IsLoadedfromDashboard;

        private readonly IAuthService AuthService;
        private readonly IDateTimeFormat dateTimeFormat1;

        private string channel
        {
            get { return _channel; }
            set
            {
                if (string.Equals(_channel, value, StringComparison.Ordinal))
                    return;
                _channel = value;
                OnPropertyChanged(nameof(channel));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Kept across navigations: once set, later visits without a "reloadURL" parameter still
        /// use the earlier value.
        /// </summary>
        private string reloadURL = string.Empty;
        #region Constructors
        public JoinNorreTixViewModel(Prism.Navigation.INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1)
               : base(navigationService)
        {
            AuthService = authService;
            this.dateTimeFormat1 = dateTimeFormat1;
        }
        #endregion

        #region Navigation

        public async override void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {

            if (parameters != null && parameters.ContainsKey("IsLoadedfromDashboard"))
            {
                var param = parameters["IsLoadedfromDashboard"];
                // A parameter stored as something other than bool is ignored rather than cast.
                if (param is bool)
                {
                    bool value = (bool)param;
                    if (value)
                    {
                        IsLoadedfromDashboard = value;
                    }
                }
            }

            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                // "as string" yields null for a non-string value, and the null check then keeps
                // the previous reloadURL.
                var param = parameters["reloadURL"] as string;
                if (param != null)
                {
                    reloadURL = param;
                }
            }

            User userDetails = await AuthService.GetCurrentAccountBasicsAsync();
            // The language comes from the "LanguageCulture" preference. If it was never saved, it
            // is null, and interpolation turns it into an empty languageCode value.
            var language = Microsoft.Maui.Storage.Preferences.Get("LanguageCulture", null);
            if (CacheStorageHelper.IsRefreshJH)
            {
                // Example: base B, token "t1", id 42 and language "en" give
                // "B/?tokenId=t1&accountId=42&languageCode=en".
                WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Affiliateprogram}/?tokenId={userDetails.AuthToken}&accountId={userDetails.Id}&languageCode={language}");
                if (!string.IsNullOrEmpty(reloadURL))
                {
                    // Setting null first forces a change notification even when reloadURL equals
                    // the current address, since the setter ignores equal values.
                    WebViewURL = null;
                    WebViewURL = new Uri(reloadURL);
                    webView.Reload();
                }
            }
            else
            {
                // This call is not awaited, so adding "ClassName" and calling the base handler
                // proceed without waiting for the dashboard navigation.
                goToBackScreen();
            }

            parameters.Add("ClassName", this);

            base.OnNavigatedTo(parameters);
        }
        public override async void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
        {

            try
            {
                parameters.Add("ClassName", this);
                // Re-arms the flag so the next visit builds the page address instead of going to
                // the dashboard.
                CacheStorageHelper.IsRefreshJH = true;
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "JoinNorreTixViewModel", "OnNavigatedFrom");
            }
        }

        #endregion

        #region Public Properties

        public Uri WebViewURL
        {
            get { return _WebViewURL; }
            set
            {
                // Uri equality compares the addresses rather than the references, so assigning an
                // equal Uri sends no notification.
                if (_WebViewURL == value)
                    return;
                _WebViewURL = value;
                OnPropertyChanged(nameof(WebViewURL));
            }
        }
        #endregion
        #region command
        public async Task goToBackScreen()
        {
            await _navigationService.NavigateAsync("Dashboard");
            // The flag is set only after the dashboard navigation has completed.
            CacheStorageHelper.IsRefreshJH = true;
        }

        /// <summary>
        /// Points the web view at a fixed page, adding a culture path segment only for the two
        /// listed cultures. It also clears IsRefreshJH, so the next OnNavigatedTo goes to the
        /// dashboard rather than rebuilding the address.
        /// </summary>
        public async Task goToWebPage()
        {
            var culture = new CultureInfo("culture-code",false).ToString();
            if (culture == "Vi-VN" || culture == "pt-PT")
            {
                WebViewURL = new Uri("https://health-blog.example/" + culture + "/");
            }
            else
            {
                WebViewURL = new Uri("https://health-blog.example/");
            }
          CacheStorageHelper.IsRefreshJH = false;
        }
        #endregion
    }
}
