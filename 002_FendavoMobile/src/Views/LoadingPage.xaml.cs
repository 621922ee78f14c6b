/*
 * Runs the app's start-up sequence behind a loading screen and sends the user on to the right
 * page. When the page is shown, AuthnitcateUserOnstart builds the service environment and resets
 * stored account state after a first launch or a logout. It then queues work on the main thread
 * that gets a user token and, if a user context comes back, stores account basics, loads the
 * profile and subscription features, and picks the next page. The steps share state through
 * CacheStorageHelper, AuthService and CacheStorageHelper.UserObject, so they must run in the order
 * shown. Logout clears the same stores and navigates back to this page, which restarts the
 * sequence.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.LanguageServices;
using Fendavo.Mobile.Services.PersonsServices;
using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Prism.Navigation;
using CosmosStorageSDK.Module.Services.Models;
using System.Collections.Generic;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.Linq;
using Fendavo.Mobile.Services.SubscriptionsServices;
using System.Threading;
using System.Threading.Tasks;
using Fendavo.Mobile.Services.ReminersAlarmService;

namespace Fendavo.Mobile.Views
{
    public class LoadingPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region private services

        private readonly IAuthService AuthService;
        /// <summary>
        /// Starts true. The login steps set it to true again, and it is set to false first thing in
        /// Logout.
        /// </summary>
        private bool _userCanAct = true;

        private IServices.IAuthenticationService _authenticationService;
        private readonly IServiceHelper _serviceHelper;
        private readonly ITranslator translator1;
        /// <summary>
        /// Built in the constructor from the injected notification manager. Logout uses it to
        /// remove pending reminder notifications.
        /// </summary>
        public RemindersAlarmService oReminderAlarmService;
        private readonly INotificationManager _notimanager;
        #endregion

        /// <summary>
        /// Each read creates a new AccountsApi, so no client instance is kept between calls. The
        /// AccountsApi property below behaves the same way.
        /// </summary>
        private AccountsApi _accountsApi
            => new AccountsApi();

        private readonly IServices.IDeviceInfo device;

        /// <summary>
        /// Callback supplied from outside this class. OnNavigatedTo calls it with false when it is
        /// set, and skips it when it is null.
        /// </summary>
        private Action<bool> _btnVisible;

        public Action<bool> btnVisible
        {
            get => _btnVisible;
            set
            {
                // Delegate equality compares the target and the method, so assigning the same
                // handler again raises no notification.
                if (Equals(_btnVisible, value)) return;
                _btnVisible = value;
                OnPropertyChanged(nameof(btnVisible));

            }
        }

        public bool UserCanAct
        {
            get => _userCanAct;
            set
            {
                // SetProperty repeats this equality check, so either one alone would stop a
                // duplicate notification.
                if (_userCanAct == value) return;
                SetProperty(ref _userCanAct, value);
            }
        }

        /// <summary>
        /// The getter builds a new Command on each read. Executing it runs Next, which navigates to
        /// OnboardingWebPage.
        /// </summary>
        public ICommand NextCommand => new Command(async () => await Next());

        #region

        private AccountsApi AccountsApi
            => new AccountsApi();
        /// <summary>
        /// The culture is captured once, when the view model is created, as the UI culture name
        /// (for example "en-US"). Later culture changes do not update it.
        /// </summary>
        private FendavoMobApiServicesFeaturesAccountsLoginRequest model = new FendavoMobApiServicesFeaturesAccountsLoginRequest(null, null, null) { CultureInfo = Thread.CurrentThread.CurrentUICulture.ToString() };

        public FendavoMobApiServicesFeaturesAccountsLoginRequest Model
        {
            get => model;

            set
            {
                if (Equals(model, value)) return;
                model = value;
                OnPropertyChanged(nameof(Model));
            }
        }
        #endregion



        #region ProxyModel
        /// <summary>
        /// Filled in the constructor from the "NavigateUrl" preference, with an empty string when
        /// none is stored.
        /// </summary>
        private string navigateUrl = string.Empty;
        private FendavoMobApiServicesFeaturesAccountsProxyListResponse proxyModel = new FendavoMobApiServicesFeaturesAccountsProxyListResponse(null);

        public FendavoMobApiServicesFeaturesAccountsProxyListResponse ProxyModel
        {
            get => proxyModel;

            set
            {
                if (Equals(proxyModel, value)) return;
                proxyModel = value;
                OnPropertyChanged(nameof(ProxyModel));
            }
        }
        #endregion

        #region CurrentActId
        private string _currentAccountId;
        List<QrParsingModel> oData = new List<QrParsingModel>();

        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (string.Equals(_currentAccountId, value)) return;
                _currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
        #endregion

        #region SignInModel

        /// <summary>
        /// Backing field for IsUserEnaledQrmePage. Starts true.
        /// </summary>
        private bool isVisibleQrme = true;
        public bool IsUserEnaledQrmePage
        {
            get => isVisibleQrme;
            set
            {
                if (isVisibleQrme == value) return;
                isVisibleQrme = value;
                OnPropertyChanged(nameof(IsUserEnaledQrmePage));
            }
        }

        private bool isLottieLoading = true;
        public bool IsLottieLoading
        {
            get => isLottieLoading;
            set
            {
                if (isLottieLoading == value) return;
                isLottieLoading = value;
                OnPropertyChanged(nameof(IsLottieLoading));
            }
        }

        /// <summary>
        /// Like Model, the register request takes its CultureInfo from the UI culture when the view
        /// model is built.
        /// </summary>
        private FendavoMobApiServicesFeaturesAccountsRegisterRequest modelRegister = new FendavoMobApiServicesFeaturesAccountsRegisterRequest(null, null, null, null, null, null, null, null) { CultureInfo = Thread.CurrentThread.CurrentUICulture.ToString() };
        public FendavoMobApiServicesFeaturesAccountsRegisterRequest ModelRegister
        {
            get => modelRegister;

            set
            {
                if (Equals(modelRegister, value)) return;
                modelRegister = value;
                OnPropertyChanged(nameof(ModelRegister));
            }
        }

        #endregion

        #region Methods
        #region INotifyPropertyChanged

        /// <summary>
        /// OnPropertyChanged and SetProperty in this class raise this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value equals the current one. Otherwise it
        /// stores the value and notifies under the caller's name, so a call from the UserCanAct
        /// setter reports "UserCanAct".
        /// </summary>
        bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(propertyName);

            return true;
        }
        #endregion
        #endregion
        /// <summary>
        /// Stores the injected services, prepares the reminder service and initializes the shared
        /// ServiceManager singleton. The later steps then read their services through
        /// ServiceManager.Instance.
        /// </summary>
        public LoadingPageViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper,
            IServices.IAuthenticationService authenticationService, ITranslator translator, IServices.IDeviceInfo device1, INotificationManager manager) : base(navigationService)
        {
            #region
            AuthService = authService;
            this.device = device1;
            _notimanager = manager;
            oReminderAlarmService = new RemindersAlarmService(_notimanager);
            #endregion
            // Must run before any ServiceManager.Instance service is used.
            // EnvironmentBuilderService, PersonService, SubscriptionService, LanguageService and
            // VitalSignsSettingsService are all reached through it further down.
            ServiceManager.Instance.ServiceManagerIntialization(serviceHelper);
            navigateUrl = Preferences.Get("NavigateUrl", "");
            _serviceHelper = serviceHelper;
            _authenticationService = authenticationService;
            translator1 = translator;
            // The loading animation is shown from construction. Nothing in this class sets it to
            // false.
            IsLottieLoading = true;
            AppCenterHelper.AddTrackEvent("Entered to LoadingPageViewModel loading screen");
        }

        /// <summary>
        /// An async void override: the caller cannot await it, so failures are only reported
        /// through the catch below.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Entered to OnNavigatedTo loading screen");
                if (btnVisible != null)
                {
                    btnVisible(false);
                }
                // The returned task is not awaited. The parameter is added and the base handler
                // runs while start-up continues, and AuthnitcateUserOnstart handles its own
                // exceptions.
                AuthnitcateUserOnstart();
                // Passes this view model to the base navigation handler under the "ClassName" key.
                // OnNavigatedFrom does the same.
                parameters.Add("ClassName", this);

                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "OnNavigatedTo");
            }
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "OnNavigatedFrom");
            }
        }
        public async Task AuthnitcateUserOnstart()
        {
            try
            {
                // Awaited before anything else in this method, so the environment is built before
                // the reset branch and the token request.
                await ServiceManager.Instance.EnvironmentBuilderService.EnvironmentBuilderFunc();

                App.AskForOrganDonation = true;
                // Reset branch. A cache clear flagged by Logout, or the very first launch,
                // re-enables onboarding, clears the selected profile, signs out and clears stored
                // account basics. The flag is then reset, so the next start skips this branch
                // unless Logout sets it again.
                if (CacheStorageHelper.IsCachedClearedFromUser() || CacheStorageHelper.IsFirstLaunchEver())
                {
                    CacheStorageHelper.IsOnboardingScreen(true);
                    CacheStorageHelper.SelectedProfileId(null);
                    await _authenticationService.SignOutAsyncForNewPolicy();
                    await AuthService.ClearCurrentAccountBasics();
                    // Clears account basics a second time, through a new AuthService instance, and
                    // blocks until it finishes.
                    new AuthService().ClearCurrentAccountBasics().Wait();
                    CacheStorageHelper.IsCachedClearedFromUser(false);
                }

                // Both the token and its source are handed to GetUserToken.
                var tokenSource = new CancellationTokenSource();
                var token = tokenSource.Token;
                // An OperationCanceledException thrown here ends the method silently. Any other
                // exception reaches the outer catch and is reported.
                try
                {
                    
                    AppCenterHelper.AddTrackEvent("Entered to mainthread for login/signin");
                    // BeginInvokeOnMainThread queues the lambda and returns without waiting. The
                    // culture lines and the finally block below run without waiting for the login
                    // chain.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        if (await _authenticationService.GetUserToken(token, tokenSource))
                        {
                            AppCenterHelper.AddTrackEvent("Spalsh Screen : Start");
                            User CurrentUser = _authenticationService.GetUserContext();
                            CacheStorageHelper.IsSignInPageOpen = false;
                            // If GetUserContext returns null, nothing further is queued. No
                            // navigation happens from here, so the loading page stays.
                            if (CurrentUser is not null)
                            {
                                // The order matters. This step stores the token and configures the
                                // HTTP client. LoadUserProfile then reads
                                // CacheStorageHelper.UserObject, LoadUserFeatures reads the
                                // account basics stored earlier, and only then is the next page
                                // chosen.
                                await UpdateCacheStorageHelperUserContext(CurrentUser);
                                await LoginProccessV2(CurrentUser);
                                await LoadUserProfile();
                                await LoadUserFeatures();
                                await DecideNextPage();
                            }
                        }
                    });
                    // Applies the stored "LanguageCulture" preference to the translator.
                    var languageCulture = Preferences.Get("LanguageCulture", null);
                    translator1.SetCurrentCulture(new System.Globalization.CultureInfo(languageCulture));
                }
                catch (OperationCanceledException) { return; }
                finally
                {
                    tokenSource.Cancel();
                    tokenSource.Dispose();
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "AuthnitcateUserOnstart");
            }
        }

        private async Task Next()
        {
            try
            {
                // Pushes OnboardingWebPage onto the current navigation stack. Failures are
                // reported, not rethrown.
                await _navigationService.NavigateAsync("OnboardingWebPage");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "Next");
            }
        }
        #region Logout
        public async Task Logout()
        {
            try
            {
                // Clears UserCanAct and the cached first name, profile and onboarding flags before
                // any awaited call.
                UserCanAct = false;
                CacheStorageHelper.SocialTutorialShowingCount(1);
                CacheStorageHelper.CurrentSignedInAccountFirstName("");
                CacheStorageHelper.SelectedProfileId(null);
                CacheStorageHelper.IsOnboardingScreen(true);
                AppCenterHelper.AddTrackEvent("Dashboard.: ButtonClick: Logout");
                // Failures while removing reminders are ignored without logging, so logout always
                // goes on to the server call.
                try
                {
                    await oReminderAlarmService.RemovePendingRemindersNotifications();
                }
                catch (Exception)
                {
                }
                // If this server call throws, it is logged and the local clearing below still runs.
                try
                {
                    await _accountsApi.LogoutAccountDevicesAsyncWithHttpInfo(new FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest(null) { DeviceId = device.GetDeviceID() });
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "Logout");
                }
                // Local sign-out runs whether or not the server device logout succeeded.
                await _authenticationService.SignOutAsyncForNewPolicy();
                await AuthService.ClearCurrentAccountBasics();
                CacheStorageHelper.IsFaceTouchIdEnabled(false);
                CacheStorageHelper.IsDialogDisabled(false);
                CacheStorageHelper.IsIVFMenuEnabled(false);
                CacheStorageHelper.IsPregnancyMenuEnabled(false);
                CacheMonkeyHelper.Current.RemoveAllUrl();
                CacheStorageHelper.IsAccountPendingForDeletion(false);
                // Makes the next AuthnitcateUserOnstart take its reset branch.
                CacheStorageHelper.IsCachedClearedFromUser(true);
                new AuthService().ClearCurrentAccountBasics().Wait();
                CacheStorageHelper.ConnectedDeviceList("");
                // The absolute URI replaces the navigation stack with a fresh LoadingPage. Its
                // OnNavigatedTo starts the start-up sequence again.
                await _navigationService.NavigateAsync("/NavigationPage/LoadingPage");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "Logout");
            }
        }
        #endregion
        #region
        public async Task LoginProccessV2(User userContext)
        {
            try
            {
                AppCenterHelper.AddTrackEvent("LoadingPage: Login to user");
                // App.IsReloadApp is set only for a new user whose selected profile id is empty or
                // contains "0000". The empty Guid, for example, contains it.
                if (userContext.IsNewUser)
                {
                    if (string.IsNullOrEmpty(CacheStorageHelper.SelectedProfileId()) || (CacheStorageHelper.SelectedProfileId().Contains("0000")))
                    {
                        App.IsReloadApp = true;
                    }
                }
                UserCanAct = true;
                // Stores the account basics with no permissions. LoadUserFeatures later stores the
                // permission list under the stored id.
                await AuthService.StoreCurrentAccountBasics(CacheStorageHelper.SelectedProfileId(), userContext.EmailAddress.ToString(), userContext.AuthToken, null);
                CacheStorageHelper.UserObject = userContext;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "LoginProccessV2");
            }
        }
        #endregion

        #region
        /// <summary>
        /// Same store as LoginProccessV2, followed by a call to configure the HTTP client. In the
        /// start-up chain it runs first, so UserObject is set before LoadUserProfile reads its
        /// AuthToken.
        /// </summary>
        public async Task UpdateCacheStorageHelperUserContext(User userContext)
        {
            try
            {
                AppCenterHelper.AddTrackEvent("LoadingPage:UpdateCacheStorageHelperUserContext" + userContext?.ToString());
                UserCanAct = true;
                await AuthService.StoreCurrentAccountBasics(CacheStorageHelper.SelectedProfileId(), userContext.EmailAddress.ToString(), userContext.AuthToken, null);
                CacheStorageHelper.UserObject = userContext;
                _serviceHelper.ConfigureHttpClient();
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "UpdateCacheStorageHelperUserContext");
            }
        }
        #endregion

        #region
        public async Task DecideNextPage()
        {
            try
            {
                // Reads the user context again rather than taking it as a parameter.
                User CurrentUser = _authenticationService.GetUserContext();
                var CurrentUserName = CacheStorageHelper.CurrentSignedInAccountFirstName();
                string VersionNumber = VersionTracking.CurrentVersion ?? "";
                bool args = false;
                string platform = string.Empty;
                // Sends "IOS" for iOS and "Android" for every other platform. LanguagePUT_API uses
                // "iOS" with a different casing.
                if (DeviceInfo.Platform == DevicePlatform.iOS)
                {
                    platform = "IOS";
                }
                else
                {
                    platform = "Android";
                }
                // The force-update flag comes from the current app version, or an empty string
                // when none is available, together with the platform name.
                args = await ServiceManager.Instance.VitalSignsSettingsService.IsForceUpdate(VersionNumber ?? "", platform);

                // Started on the thread pool and not awaited, so navigation does not wait for the
                // language update.
                if (CacheStorageHelper.IsLanguagePUT || CurrentUser.IsNewUser)
                {
                    _ = Task.Run(() => LanguagePUT_API(CurrentUser));
                }

                // Onboarding comes first, then the force update, then the dashboard. An existing
                // user flagged for a force update gets ForceUpdatePage. A new user with onboarding
                // off and no force update goes to the dashboard.
                if (CurrentUser.IsNewUser && CacheStorageHelper.IsOnboardingScreen())
                {
                    await _navigationService.NavigateAsync("/NavigationPage/OnboardingWebPage");
                }
                else if (args)
                {
                    await _navigationService.NavigateAsync("/NavigationPage/ForceUpdatePage");
                }
                else
                {
                    // Selects the dashboard tab colour before navigating to the dashboard.
                    NavigateBindingContext.SelectedTab("DashBoardColor");
                    await _navigationService.NavigateAsync("/NavigationPage/Dashboard");
                }
                AppCenterHelper.AddTrackEvent("Splash Screen : End");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "DecideNextPage");
            }
        }

        /// <summary>
        /// Builds the language update from three stored preferences, each null if never saved, and
        /// stamps createdOn with UTC time.
        /// </summary>
        private async Task LanguagePUT_API(User CurrentUser)
        {
            var languageName = Preferences.Get("LanguageName", null);
            var languageCulture = Preferences.Get("LanguageCulture", null);
            var languageID = Preferences.Get("LanguageID", null);
            var devicetype = "Android";
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                devicetype = "iOS";
            }
            var updateLanguage = new UpdateLanguageModel()
            {
                id = languageID,
                accountId = CurrentUser.Id,
                createdOn = DateTime.UtcNow,
                languageName = languageName,
                languageCode = languageCulture,
                emailAddress = CurrentUser.EmailAddress,
                deviceType = devicetype
            };
            ServiceManager.Instance.LanguageService.UpdateLanguage(updateLanguage);
            // Clears the flag, so later starts skip this call unless the user is new or the flag
            // is set again.
            CacheStorageHelper.IsLanguagePUT = false;
        }
        #endregion

        #region GetProfilePick
        public async Task LoadUserProfile()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("LoadingPage: Load user profile From Persons Api");
                #region IServices
        #region Person model
                #region UserModel

                // A null result leaves every cached value untouched and only logs the start event.
                CurrentUserInfoNew res = await ServiceManager.Instance.PersonService.GetSignedInUserInforamtionNew(true);
                if (res is not null)
                {
                    CacheStorageHelper.CurrentSignedInAccountFirstName(res.FirstName);
                    // A previously chosen profile is kept, and the account id is used only when
                    // none is stored. The signed-in account id is always overwritten.
                    if (string.IsNullOrEmpty(CacheStorageHelper.SelectedProfileId()))
                    {
                        // Guid.Parse throws FormatException when Accountid is malformed, and the
                        // catch below reports it.
                        CacheStorageHelper.SelectedProfileId((Guid.Parse(res.Accountid)));
                    }
                    CacheStorageHelper.SignedInInAccountId(new Guid(res.Accountid));
                    // Needs CacheStorageHelper.UserObject to have been set earlier, because the
                    // token is taken from it.
                    await AuthService.StoreCurrentAccountBasics(CacheStorageHelper.SelectedProfileId(), res.Email, CacheStorageHelper.UserObject.AuthToken, null);
                    // Tags App Center telemetry with the account id and sets the App Center log
                    // level to Verbose.
                    AppCenter.SetUserId(res.Accountid);
                    AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;

                    // Set whenever the profile loads, independently of the new-user check in
                    // LoginProccessV2.
                    App.IsReloadApp = true;
                    CacheStorageHelper.UserInfo = res;
                }
            #endregion
                #endregion
            #endregion
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "LoadUserProfile");
            }
        }
        #endregion

        #region GetApplicationFeatures
        public async Task LoadUserFeatures()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("LoadingPage.: Loading: ApplicationFeatures: Start");
                #region ApplicationFeatures
                // Reads the stored account basics first, so the permissions are stored later under
                // the same id, email and token.
                var usser = await AuthService.GetCurrentAccountBasicsAsync();
                ApplicationFeaturesList result = await ServiceManager.Instance.SubscriptionService.GetSubscriptionAssignedToMyAccount(true);
                if (result is not null)
                {
                    List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature> permissions = new List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>();
                    foreach (var item in result.ApplicationFeatures)
                    {
                        // Removes spaces from DescriptionEnum and writes the result back to the
                        // item before the name check. For example, "Transplant Registry" becomes
                        // "TransplantRegistry". Names not defined in PermissionEnumSubscription
                        // are skipped.
                        if (Enum.IsDefined(typeof(PermissionEnumSubscription), item.DescriptionEnum = item.DescriptionEnum?.Replace(" ", "")))
                        {
                            // Parsed as PermissionEnumSubscription and then cast to
                            // FeatureEnumEnum, and the cast goes by underlying numeric value. So
                            // the two enums must give each feature the same number.
                            permissions.Add(new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature(null)
                            {
                                FeatureEnum = (FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum)Enum.Parse(typeof(PermissionEnumSubscription), item.DescriptionEnum),
                                IsEnabled = item.IsEnabled
                            });
                        }
                    }
                    await AuthService.StoreCurrentAccountBasics(usser.Id, usser.EmailAddress, usser.AuthToken, permissions);
                    // Re-reads the stored basics, so the Tutorial check below uses the stored
                    // permissions. The other three checks use the local list.
                    usser = await AuthService.GetCurrentAccountBasicsAsync();

                    // Each flag is set to true only when an enabled entry for that feature exists,
                    // and to false otherwise. When result is null, all four keep their previous
                    // values.
                    if (usser.Permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Tutorial) && (bool)x.IsEnabled).Any())
                    {
                        CacheStorageHelper.IsTutorial(true);
                    }
                    else
                    {
                        CacheStorageHelper.IsTutorial(false);
                    }

                    if (permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.TransplantRegistry) && (bool)x.IsEnabled).Any())
                    {
                        CacheStorageHelper.IsTransplantEnabled = true;
                    }
                    else
                    {
                        CacheStorageHelper.IsTransplantEnabled = false;
                    }

                    if (permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Proxy) && (bool)x.IsEnabled).Any())
                    {
                        CacheStorageHelper.IsProxyEnabled = true;
                    }
                    else
                    {
                        CacheStorageHelper.IsProxyEnabled = false;
                    }

                    if (permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.QRCodeScanner) && (bool)x.IsEnabled).Any())
                    {
                        CacheStorageHelper.IsQRScannerEnable = true;
                    }
                    else
                    {
                        CacheStorageHelper.IsQRScannerEnable = false;
                    }
                }
                // Logged even when no features were returned.
                AppCenterHelper.AddTrackEvent("LoadingPage.: Loading: ApplicationFeatures: End");
                #endregion
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "LoadingPageViewModel", "LoadUserFeatures");
            }
        }
        #endregion
    }
}
