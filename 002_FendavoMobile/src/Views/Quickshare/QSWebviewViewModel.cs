/*
 * Builds the Quickshare web page address from the signed-in account and the stored language, and
 * exposes it for binding through the class's own PropertyChanged event. On navigation in, it
 * awaits the account basics, composes the URL, then adds itself to the parameters under
 * "ClassName" before passing them to the base view model. On navigation out, it does the same
 * inside a try block that reports failures through AppCenterHelper. Two methods return to the
 * previous page: one goes back directly, and the other goes back after sharing the URL's "message"
 * query value through the platform share sheet.
 */
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.Services.ReminersAlarmService;
using Fendavo.Mobile.Views.Reminders;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Networking;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;

namespace Fendavo.Mobile.Views.Quickshare
{
    public class QSWebviewViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IAuthService AuthService;        
        private readonly IDateTimeFormat dateTimeFormat1;
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        public event PropertyChangedEventHandler PropertyChanged;
        public string WebViewURL
        {
            get { return _WebViewURL; }
            set
            {
                // The ordinal comparison means only an exact text change raises PropertyChanged,
                // so assigning the same URL again leaves the bound view untouched.
                if (string.Equals(_WebViewURL, value, StringComparison.Ordinal))
                    return;
                _WebViewURL = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string reloadURL = string.Empty;
        public HybridWebView webView = new HybridWebView();
        public QSWebviewViewModel(INavigationService navigationService,
                IAuthService authService,
                IServiceHelper serviceHelper,
                IAuthenticationService authenticationService,
                IDateTimeFormat dateTimeFormat1) : base(navigationService)
        {
            this.AuthService = authService;
            this.dateTimeFormat1 = dateTimeFormat1;
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
        }

        private string _WebViewURL = string.Empty;

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            var accountDetail = await AuthService.GetCurrentAccountBasicsAsync();

            // When no "LanguageCulture" preference is stored, the null is interpolated as an empty
            // string, giving "languageCode=" with no value.
            var language = Microsoft.Maui.Storage.Preferences.Get("LanguageCulture", null);

            WebViewURL = $"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Quickshare}/?tokenId={accountDetail.AuthToken}&accountId={accountDetail.Id}&languageCode={language}";
           
            // The view model is put into the parameters under "ClassName" before the base call, so
            // the base receives it alongside whatever the caller passed.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception error)
            {
                AppCenterHelper.TrackCrashes(error, "QSWebviewViewModel", "OnNavigatedFrom");
            }
        }

        public async Task goToBackScreen()
        {
            AppCenterHelper.AddTrackEvent("Back Clicked From Quickshare");
            await _navigationService.GoBackAsync();
        }

        public async Task NavigateToShareLink(string url)
        {
            // The Uri constructor throws for a null, relative or malformed url, and nothing in
            // this method catches it.
            Uri uri = new Uri(url);

            // ParseQueryString decodes the query string, so "...?message=Hi%20there" yields "Hi
            // there". Get returns null when there is no "message" key.
            string shareText = System.Web.HttpUtility.ParseQueryString(uri.Query).Get("message");

            // A missing or whitespace-only message shares nothing and does not navigate back, so
            // the page stays open.
            if(!string.IsNullOrWhiteSpace(shareText))
            {
                var request = new Microsoft.Maui.ApplicationModel.DataTransfer.ShareTextRequest
                {
                    Text = shareText,
                    Title = "Fendavo"
                };

                // A 1×1 rectangle at the top-left corner serves as the anchor on platforms that
                // position the share UI relative to an area of the view.
                request.PresentationSourceBounds = new Microsoft.Maui.Graphics.Rect(0, 0, 1, 1);
                await Microsoft.Maui.ApplicationModel.DataTransfer.Share.RequestAsync(request);

                if(Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.Android)
                {
                    // On Android only, the method waits three seconds after RequestAsync returns
                    // before leaving the page.
                    await Task.Delay(3000);
                }

                await _navigationService.GoBackAsync();
            }
        }
    }
}
