/*
 * View model for a screen that hosts two hybrid web views, one for the family and one for the
 * user's network. OnNavigatedTo loads the current account and sets IsFamilyFeatureEnableForUser
 * from its SwitchProfilesManagement permission. OnPageAppearing builds both web view addresses
 * from the MyNetwork base address, the signed-in account id and the current auth token.
 * SwitchAccount stores the chosen profile, saves the account basics again under that id, rebuilds
 * the feature list from the subscription and then resets navigation to the dashboard. Each
 * bindable property raises PropertyChanged only when its value actually changes.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.ViewModels;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.MyFamily.WebViewComponent
{
    public class MyFamilyPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly ITranslator translator1;
        private readonly IAuthService _authService;
        private readonly IPageDialogService _pageDialogService;
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        private readonly Helper.IServiceHelper _serviceHelper;
        private bool _isMasterAccount;
        private string _loggedInAccountId;
        private string _currentAccountId;
        private Uri _webViewURL;
        private Uri _myNetworkWebViewURL;
        public User currentUser;
        private string _title;
        /// <summary>
        /// Filled only from a string-typed "reloadURL" navigation parameter and otherwise stays
        /// empty.
        /// </summary>
        private string reloadURL = string.Empty;
        public Components.HybridWebView networkWebView = new Components.HybridWebView();
        public Components.HybridWebView familyWebView = new Components.HybridWebView();
        /// <summary>
        /// Starts true, so the feature reads as enabled until OnNavigatedTo has checked the
        /// account's permissions.
        /// </summary>
        private bool _isFamilyFeatureEnableForUser = true;
        private User _currentAccount;
        private readonly IAuthService AuthService;
        private readonly IDateTimeFormat dateTimeFormat1;

        public event PropertyChangedEventHandler? PropertyChanged;

        public bool IsMasterAccount
        {
            get => _isMasterAccount;
            set { if (_isMasterAccount == value) return; _isMasterAccount = value; OnPropertyChanged(); }
        }
        public String LoggedInAccountId
        {
            get => _loggedInAccountId;
            // Ordinal comparison is case-sensitive, so changing "a" to "A" still raises a
            // notification.
            set { if (string.Equals(_loggedInAccountId, value, StringComparison.Ordinal)) return; _loggedInAccountId = value; OnPropertyChanged(); }
        }
        public String CurrentAccountId
        {
            get => _currentAccountId;
            set { if (string.Equals(_currentAccountId, value, StringComparison.Ordinal)) return; _currentAccountId = value; OnPropertyChanged(); }
        }
        public Uri WebViewURL
        {
            get => _webViewURL;
            // Uri equality compares addresses, so assigning an equal Uri raises nothing.
            set { if (_webViewURL == value) return; _webViewURL = value; OnPropertyChanged(); }
        }
        public Uri myNetworkWebViewURL
        {
            get => _myNetworkWebViewURL;
            set { if (_myNetworkWebViewURL == value) return; _myNetworkWebViewURL = value; OnPropertyChanged(); }
        }
        public String Title
        {
            get => _title;
            set { if (string.Equals(_title, value, StringComparison.Ordinal)) return; _title = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Each read of the property builds a new Command instance.
        /// </summary>
        public ICommand FamilyScreenCommand => new Command(async () => await FamilyScreen());
        public ICommand SubscriptionCommand => new Command(async () => await GoToSubscriptionPage());
        /// <summary>
        /// Does this account have permission to use the "Family" backend page.
        /// </summary>
        public bool IsFamilyFeatureEnableForUser
        {
            get => _isFamilyFeatureEnableForUser;
            set
            {
                if (_isFamilyFeatureEnableForUser == value) 
                    return;
                _isFamilyFeatureEnableForUser = value;
                OnPropertyChanged();
            }
        }

        public User CurrentAccount
        {
            get => _currentAccount;
            set
            {
                // The static Equals handles null on either side before comparing.
                if (Equals(_currentAccount, value)) 
                    return;
                _currentAccount = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// CallerMemberName supplies the calling property's name, so setters call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public MyFamilyPageViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, ITranslator translator, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1)
          : base(navigationService)
        {
            AuthService = authService;
            translator1 = translator;
            this.dateTimeFormat1 = dateTimeFormat1;
            // Both ids are read from the cache once, at construction, and are not refreshed later
            // in this class.
            LoggedInAccountId = CacheStorageHelper.SignedInInAccountId();
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            this.bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
            Title = translator1.GetTranslation("SwitchAccount");
        }
        async Task GoToSubscriptionPage()
        {
            await _navigationService.NavigateAsync("SubscriptionWebView");
        }
        /// <summary>
        /// Goto when the page is navigated to.
        /// </summary>
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // The view model adds itself under "ClassName" before the base class handles the
            // parameters.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
            // The permission check below runs only after this await completes.
            CurrentAccount = await AuthService.GetCurrentAccountBasicsAsync();
            // The feature is on only if at least one permission is SwitchProfilesManagement and is
            // enabled. A list holding only that permission with IsEnabled false sets it off.
            if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.SwitchProfilesManagement) && x.IsEnabled.Value).Any())
            {
                IsFamilyFeatureEnableForUser = true;
            }
            else
            {
                IsFamilyFeatureEnableForUser = false;
            }

            // The key check comes first, and the value is kept only when it is a string, so other
            // types leave reloadURL unchanged.
            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                if (parameters["reloadURL"] is String strReload)
                {
                    reloadURL = strReload;
                }
            }
        }
        /// <summary>
        /// Goto when the page is navigated from.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Any exception from tagging or base handling is logged and swallowed, so leaving
                // the page is never interrupted.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MyFamilyPageViewModel", "OnNavigatedFrom");
            }
            
        }

        /// <summary>
        /// Goto when the page is appearing.
        /// </summary>
        public async override Task OnPageAppearing()
        {
            // Clearing first means that an identical new address still changes the property twice,
            // so the web view is notified on every appearance.
            WebViewURL = null;
            // personId always uses the signed-in account, not the selected profile.
            var loggedinAccount = CacheStorageHelper.SignedInInAccountId();
            var user = await AuthService.GetCurrentAccountBasicsAsync();
            // The two addresses are identical except for the trailing family=true flag.
            WebViewURL = new Uri($"{Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyNetwork}/?url=api.service.example&personId={loggedinAccount}&token={user.AuthToken}&apikey=YOUR_API_KEY&family=true");
            myNetworkWebViewURL = new Uri($"{Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyNetwork}/?url=api.service.example&personId={loggedinAccount}&token={user.AuthToken}&apikey=YOUR_API_KEY");
        }

        /// <summary>
        /// Navigates to the family screen.
        /// </summary>
        private async Task FamilyScreen()
        {
            // UserCanAct is off while the navigation is awaited and is turned back on afterward.
            UserCanAct = false;
            await _navigationService.NavigateAsync("MyFamily", new NavigationParameters { { "LoadFamily", true } });
            UserCanAct = true;
        }

        /// <summary>
        /// True gives the translated "SwitchAccount" title. False gives the untranslated literal.
        /// </summary>
        public void UpdateTitle(bool isFamily)
        {
            if (isFamily)
            {
                Title = translator1.GetTranslation("SwitchAccount");
            }
            else Title = "myNetwork";
        }

        /// <summary>
        /// Switch the hybridwebview to display the information for the selected member of the family.
        /// </summary>
        /// <param name="accNum"></param>
        public async Task SwitchAccount(string accNum)
        {
            UserCanAct = false;
            AppCenterHelper.AddTrackEvent($"SwitchAccount.: Select: Profile: {accNum}");
            // The dental flag is cleared before any profile change is attempted.
            CacheStorageHelper.IsDental(false);
            try
            {
                // A non-GUID accNum throws here, so the switch stops, the error goes to the catch,
                // and UserCanAct is still restored.
                CacheStorageHelper.SelectedProfileId(new Guid(accNum));
                // Set before going back, so later code sees that a reload is pending.
                App.IsReloadApp = true;
                await _navigationService.GoBackAsync();
                var user = await AuthService.GetCurrentAccountBasicsAsync();
                // The basics are stored under the new id with the existing email and token, and
                // features are passed as null for now.
                await AuthService.StoreCurrentAccountBasics(accNum, user.EmailAddress, user.AuthToken, null);
                // Read again so that the id, email and token reflect what was just stored.
                var curentUser = await AuthService.GetCurrentAccountBasicsAsync();
                var subscriptionFeature = await Services.ServiceManager.Instance.SubscriptionService.GetSubscriptionAssignedToMyAccount(true);
                // When no subscription comes back, the features stored above remain null.
                if(subscriptionFeature!=null)
                {
                    var listofFeatures = new List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>();
                    foreach (var r in subscriptionFeature.ApplicationFeatures)
                    {
                        // Spaces are removed and the result is written back onto r. For example,
                        // "A B" becomes "AB". Only names defined in PermissionEnumSubscription are
                        // kept.
                        if(Enum.IsDefined(typeof(Services.SubscriptionsServices.PermissionEnumSubscription), r.DescriptionEnum = r.DescriptionEnum?.Replace(" ", "")))
                        {
                            // The cast carries the numeric value across, so the two enums must
                            // agree on their underlying numbers.
                            listofFeatures.Add(new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature { FeatureEnum = (FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum)Enum.Parse(typeof(Services.SubscriptionsServices.PermissionEnumSubscription), r.DescriptionEnum!), IsEnabled = r.IsEnabled });
                        }
                        
                    }
                    await AuthService.StoreCurrentAccountBasics(curentUser.Id, curentUser.EmailAddress, curentUser.AuthToken, listofFeatures);
                }
                // The absolute path replaces the navigation stack, so the dashboard opens fresh
                // for the switched profile.
                await _navigationService.NavigateAsync("/NavigationPage/Dashboard");
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MyFamilyPageViewModel", "SwitchAccount");
            }
            
            // Placed after the try/catch, so it runs on both success and logged failure.
            UserCanAct = true;
        }
    }
}
