/*
 * Onboarding is shown in an embedded web page, and this view model chooses the page address on
 * each arrival. OnNavigatedTo either reloads an address passed in as "reloadURL" (or kept from an
 * earlier visit), or builds the onboarding address from the current account, culture, build date,
 * time format and user sex. It assigns that address to WebViewURL, which raises PropertyChanged.
 * Both navigation handlers pass the view model to the base class under "ClassName". GoToDashboard
 * and GoBack leave the page through absolute Prism navigation.
 */
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.ViewModels;
using Prism.Common;
using Prism.Navigation;
using System;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Views.OnboardingPage
{
    /// <summary>
    /// Declares its own PropertyChanged event and raiser, and WebViewURL notifies through them.
    /// </summary>
    public class OnboardingWebPageViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator;
        public HybridWebView webView;

        /// <summary>
        /// Kept across visits: once a "reloadURL" parameter arrives, every later OnNavigatedTo
        /// reloads that address instead of building the onboarding address.
        /// </summary>
        private string _reloadURL = string.Empty;

        readonly IAuthService AuthService;

        readonly IDateTimeFormat dateTimeFormat;

        private System.Uri _webViewURL;

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        public OnboardingWebPageViewModel(INavigationService navigationService, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IAuthService authService, IDateTimeFormat dateTimeFormat1) : base(navigationService)
        {
            this.translator = translator;
            this.AuthService = authService;
            this.dateTimeFormat = dateTimeFormat1;
        }

        public override async void OnNavigatedTo(INavigationParameters? parameters)
        {
            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                var reloadValue = parameters["reloadURL"] as string;
                if (reloadValue != null)
                {
                    _reloadURL = reloadValue;
                }
            }
            if (!String.IsNullOrEmpty(_reloadURL))
            {
                // Setting null first makes the setter see a change and notify even when the new
                // Uri equals the current one.
                WebViewURL = null;
                WebViewURL = new Uri(_reloadURL);
                webView.Reload();
            }
            else
            {
                User profileData = await AuthService.GetCurrentAccountBasicsAsync();

                // A true result sends timeFormat=24, false sends timeFormat=12.
                bool is24HourFormat = dateTimeFormat.GetTimeFormat();
                string userPref = "12";
                if (is24HourFormat)
                {
                    userPref = "24";
                }
                string buildDate = BuildDate.BuildDateValue;

                var currentCulture = translator.CurrentCulture;
                
                // For example, account 42 with a 24-hour clock and UserSex "Female" gives
                // ".../?accountId=42&tokenId=...&lang=...&buildDate=...&timeFormat=24&sex=female".
                WebViewURL =
                    new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Onboarding}/?accountId="
                    + profileData.Id + "&" + "tokenId=" + profileData.AuthToken + "&lang=" + currentCulture + "&" +
                    "buildDate=" + buildDate + "&timeFormat=" + userPref + "&sex=" + CacheStorageHelper.UserSex.ToLower() + "");
            }
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Exceptions here go to AppCenterHelper with the class and method names, so they do
            // not escape the async void handler.
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception exception)
            {
                AppCenterHelper.TrackCrashes(exception, nameof(OnboardingWebPageViewModel), nameof(OnNavigatedFrom));
            }
        }

        public System.Uri WebViewURL
        {
            get
            {
                return this._webViewURL;
            }
            set
            {
                // Uri's != compares values, so assigning an equal address raises no notification.
                if (this._webViewURL != value)
                {
                    this._webViewURL = value;
                    OnPropertyChanged(nameof(WebViewURL));
                }
            }
        }

        /// <summary>
        /// Highlights the dashboard tab and clears the onboarding flag before navigating. The
        /// leading slash makes Prism reset the navigation stack.
        /// </summary>
        public async Task GoToDashboard()
        {
            NavigateBindingContext.SelectedTab("DashBoardColor");
            CacheStorageHelper.IsOnboardingScreen(false);
            await _navigationService.NavigateAsync("/NavigationPage/Dashboard");
        }

        public async Task GoBack()
        {
            // Absolute navigation, so the loading page replaces the whole stack instead of popping
            // this page.
            await _navigationService.NavigateAsync("/NavigationPage/LoadingPage");
        }
    }
}
