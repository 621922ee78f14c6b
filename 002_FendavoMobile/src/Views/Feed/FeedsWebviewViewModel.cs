/*
 * Serves as the view model for a feed page shown in a HybridWebView. It builds the web address
 * that the view binds to, reacts to page lifecycle events and routes to other pages. On appearing
 * it checks CacheStorageHelper flags in a fixed order: first a pending subscription redirect, then
 * a pending page name, then a rebuild of the feed URL from the auth token, the culture and the
 * account id. The navigation callbacks set or clear WebViewURL, stop the hub connection when
 * leaving and shift the bottom bar badge margins. AddCommand and NavigatingToDynamicWebPage hide
 * BNB and FAB, so both must be assigned before either runs.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Microsoft.AspNetCore.SignalR.Client;
using Prism.Navigation;
using Prism.Common;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Views.ExternalLink;
using Fendavo.Mobile.Views.Reminders;
using Fendavo.Mobile.Views.Subscription;
using Fendavo.Mobile.ViewModels;

namespace Fendavo.Mobile.Views.Feed
{
    /// <summary>
    /// Declares its own PropertyChanged event, which BNB, FAB, CurrentAccountId and WebViewURL
    /// raise through OnPropertyChanged.
    /// </summary>
    public class FeedsWebviewViewModel : ViewModelBase,INotifyPropertyChanged
    {
        private readonly ITranslator translator1;
        private readonly IAuthService _authService;
        /// <summary>
        /// Only stopped in OnNavigatedFrom, and only when it is not null.
        /// </summary>
        private HubConnection feedHubConnection;
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        private BottomNavigationBar _bottomNavigationBar;
        public BottomNavigationBar BNB
        {
            get => _bottomNavigationBar;
            set
            {
                // Equal values return early, so assigning the same control twice raises no
                // notification.
                if (Equals(_bottomNavigationBar, value))
                    return;

                _bottomNavigationBar = value;
                OnPropertyChanged();
            }
        }

        private FloatingActionButton _floatingActionButton;
        public FloatingActionButton FAB
        {
            get => _floatingActionButton;
            set
            {
                if (Equals(_floatingActionButton, value))
                    return;

                _floatingActionButton = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Reload and EvaluateJavaScriptAsync act on this instance, so they affect the page only if
        /// the view uses this same object.
        /// </summary>
        public Components.HybridWebView webView = new Components.HybridWebView();

        /// <summary>
        /// Kept across navigations: once a "reloadURL" parameter sets it, every later OnNavigatedTo
        /// reloads with it even when no parameter arrives.
        /// </summary>
        private string reloadURL = string.Empty;

        private string _currentAccountId;

        private string _webViewURL = string.Empty;

        public FeedsWebviewViewModel(INavigationService navigation, IAuthService authService,
        ITranslator translator) : base(navigation)
        {
            _authService = authService;
            this.translator1 = translator;
            // Read once at construction and not refreshed afterwards.
            CurrentAccountId = CacheStorageHelper.SignedInInAccountId();
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }
        /// <summary>
        /// Being async void, the caller cannot await it, so the view carries on before the
        /// navigation finishes.
        /// </summary>
        public async void OnPageAppearing()
        {
           
            if (CacheStorageHelper.IsSubscriptionView)
            {
                // The flag is cleared before navigating so the next appearance does not redirect
                // again; the return also leaves IsRefreshWebView untouched.
                CacheStorageHelper.IsSubscriptionView = false;
                await _navigationService.NavigateAsync(nameof(SubscriptionWebView));
                return;
            }
            else if (CacheStorageHelper.NavigateToNewPage != string.Empty && !string.IsNullOrEmpty(CacheStorageHelper.NavigateToNewPage))
            {
                await NavigateToPage(CacheStorageHelper.NavigateToNewPage);
                // Cleared only after the navigation has been awaited.
                CacheStorageHelper.NavigateToNewPage = string.Empty;
            }
            else
            {
                // A false flag skips the rebuild once. For example, false skips the rebuild and
                // the flag is then set true, so the next appearance rebuilds.
                if (CacheStorageHelper.IsRefreshWebView)
                {
                    CultureInfo LangCode = translator1.CurrentCulture;
                    Models.User user = await _authService.GetCurrentAccountBasicsAsync();
                    string AccountId = CacheStorageHelper.SignedInInAccountId();
                  
                     // Clearing first makes sure a notification is raised even when the new
                     // address equals the old one. For example, "A" then "" then "A" raises two
                     // changes, while "A" then "A" would raise none.
                     WebViewURL = string.Empty;
                    
                    // The language value is CultureInfo.ToString, a culture name such as "en-US".
                    WebViewURL = $"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Feed}?tokenId={user.AuthToken}&language={LangCode}&accountId={AccountId}";


                }

                CacheStorageHelper.IsRefreshWebView = true;
            }
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Blanks the bound address so the feed stops showing while another page is on top.
            WebViewURL = string.Empty;
          
            if (feedHubConnection != null)
                await feedHubConnection.StopAsync();


            //Adding current inplementing class to the navigation parameters
            parameters.Add("ClassName", this);
            // The page passes itself as "ClassName" before handing control to the base class.
            base.OnNavigatedFrom(parameters);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            //Adding current inplementing class to the navigation parameters
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);

            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                // A value that is not a string is ignored and the earlier reloadURL stays.
                var url = parameters["reloadURL"] as string;
                if (url != null) reloadURL = url;
            }

            if (!string.IsNullOrEmpty(reloadURL))
            {
                // Uses the same clear-then-set step so the binding fires, then forces the view to
                // reload.
                WebViewURL = string.Empty;
                WebViewURL = reloadURL;
                webView.Reload();
            }

            // A null badge text leaves the margins unchanged. Empty text resets them to 0. Any
            // other text moves the badge by -4.7 at the bottom and 8 on the left.
            string badgeText = CacheStorageHelper.ChatBadgeNoticationText;
            if (badgeText != null)
            {
                switch (badgeText)
                {
                    case "":
                        bottomNavigationBarViewModel.MarginBottom = 0;
                        bottomNavigationBarViewModel.MarginLeft = 0;
                        break;
                    default:
                        bottomNavigationBarViewModel.MarginBottom = -4.7;
                        bottomNavigationBarViewModel.MarginLeft = 8;
                        break;
                }
            }

            //After navigated from external link. It should refresh the screen
            await this.webView.EvaluateJavaScriptAsync("GetVitalSignData(\"VitalSign_plusButton_Pressed\")");


        }

        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                // Ordinal comparison, so values that differ only in case still count as a change.
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
                    return;

                _currentAccountId = value;
                OnPropertyChanged();
            }
        }

        public string WebViewURL
        {
            get => _webViewURL;
            set
            {
                if (string.Equals(_webViewURL, value, StringComparison.Ordinal))
                    return;

                _webViewURL = (string)value;
                OnPropertyChanged();
            }
        }

        public ICommand AddCommand
        {
            get
            {
                // A new Command is created on every read of the property.
                return new Microsoft.Maui.Controls.Command(async () =>
                {
                    CultureInfo LangCode = translator1.CurrentCulture;
                    Models.User user = await _authService.GetCurrentAccountBasicsAsync();
                    // The post address carries the token and the language but no accountId, unlike
                    // the feed address built on appearing.
                    string GenericURL = Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Feed + "/post?tokenId=" + user.AuthToken + "&language=" + LangCode;
                    WebViewURL = string.Empty;
                    CacheStorageHelper.isExternalLinkOpening = false;
                    WebViewURL = GenericURL;
                    CacheStorageHelper.IsRefreshDrSearch = true;
                    // These throw if BNB or FAB has not been assigned.
                    BNB.IsVisible = false;
                    FAB.IsVisible = false;



                });
            }
        }
        public async Task GoBack()
        {
            // The event is recorded before the back navigation starts.
            AppCenterHelper.AddTrackEvent("Back button pressed from Feeds");
            await _navigationService.GoBackAsync();
        }

        public async Task NavigatingToDynamicWebPage(string GenericURL)
        {
            // Takes the same steps as AddCommand, but with an address the caller supplies. It
            // contains no await, so it returns a task that has already completed.
            CacheStorageHelper.isExternalLinkOpening = false;
            WebViewURL = string.Empty;
       
            WebViewURL = GenericURL;
            CacheStorageHelper.IsRefreshDrSearch = true;
            BNB.IsVisible = false;
            FAB.IsVisible = false;

        }
        public async Task NavigatingToNativeBrowser(string GenericURL)
        {
            // Blanks the feed before the address is handed to ExternalLinkPage under the
            // "ExternalLink" key.
            WebViewURL = string.Empty;
            await _navigationService.NavigateAsync(nameof(ExternalLinkPage),new NavigationParameters{ { "ExternalLink", GenericURL } });
        }

        public async Task NavigateToReminders(string parameters)
        {
            // The caller's string is passed unchanged under the "AddReminder" key.
            await _navigationService.NavigateAsync(nameof(RemindersWebView), new NavigationParameters { { "AddReminder", parameters } });
        }
        public async Task NavigateToPage(string NameOfPage)
        {
            // The page name serves both as the key for looking up parameters in the
            // FeedsNavigationService instance and as the navigation target.
            NavigationParameters navigationParameter = Services.FeedsNavigationService.FeedsNavigationService.Instance.GetNavigationParameters(NameOfPage);
            await _navigationService.NavigateAsync(NameOfPage, navigationParameter);
        }



    }
}
