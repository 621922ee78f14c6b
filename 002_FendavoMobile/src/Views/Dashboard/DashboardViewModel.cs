/*
 * Runs the dashboard screen. On each navigation it reads cached flags and the signed-in person's
 * profile, chooses the shortcut carousel layout, and builds the dental tile collections from the
 * vital-sign catalogue. When CacheStorageHelper.IsDental() is false on a refresh, it also builds
 * the web view address. OnNavigatedTo hands control to CallAllFunctions, which runs the steps in a
 * fixed order: FillDashboardCarousel reads the Gender set by GetPersonsBasicProfileInformations,
 * and SetUpVitalSign and TileActions read the vitalsignsList filled by GetHealthParameters. Much
 * state is shared through CacheStorageHelper and Preferences, notably LatestVitalSignSelected and
 * RefreshGraphValues, which decide between a full tile rebuild and a one-tile refresh. Command
 * properties route taps to Prism navigation, and nested classes hold the bindable tile, card and
 * list data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using IO.Swagger.Api;
using IO.Swagger.Model;

namespace Fendavo.Mobile.Views.Dashboard
{
    using System.Collections.ObjectModel;
    using System.Runtime.CompilerServices;
    using System.Web;
    using System.Windows.Input;
    using Fendavo.Mobile.IServices;
    using Fendavo.Mobile.Services.Allergies;
    using Fendavo.Mobile.Services.ObservationsServices;
    using Fendavo.Mobile.Services.PersonsServices;
    using Fendavo.Mobile.Services.ReminersAlarmService;
    using Fendavo.Mobile.Services.VitalSignsSettings;
    using Fendavo.Mobile.ViewModels;
    using banditoth.MAUI.DeviceId.Interfaces;
    using banditoth.MAUI.Multilanguage.Interfaces;
    using Microsoft.AppCenter;
    using Microsoft.Maui.Controls;
    using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
    using Microsoft.Maui.Devices;
    using Microsoft.Maui.Graphics;
    using Microsoft.Maui.Storage;
    using Newtonsoft.Json;
    using Prism.Mvvm;
    using Prism.Navigation;

    /// <summary>
    /// Dashboard view model
    /// </summary>
    public class DashboardViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// The bottom navigation bar view model.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        /// <summary>
        /// Source of the stored account basics. loadWebView reads the token and id from it,
        /// IVFOption and PregnancyCommandption read the permission list, and LoadUserFeatures
        /// rewrites that list through it.
        /// </summary>
        public readonly IAuthService AuthService;
        /// <summary>
        /// Kept from the constructor, which also hands the same helper to ServiceManager.Instance
        /// before any service reached through ServiceManager is used here.
        /// </summary>
        private readonly IServiceHelper _serviceHelper;
        /// <summary>
        /// Public and created together with the view model; the page binds WebViewURL, which
        /// loadWebView fills, rather than any state held on this instance.
        /// </summary>
        public HybridWebView webView = new HybridWebView();
        private readonly ITranslator translator1;
        /// <summary>
        /// Created directly in the constructor rather than injected. Logout takes the device id
        /// from the injected device info instead of from this provider.
        /// </summary>
        private readonly IDeviceIdProvider _DeviceID;         //getting unique device id 
        private readonly IServices.IDeviceInfo device;
        private readonly IAuthenticationService _authenticationService;
        private readonly IPopupPageNavigation popupNavigation;
        /// <summary>
        /// Built in the constructor around the injected notification manager. CallAllFunctions uses
        /// it to store upcoming reminders once per App.AskForOrganDonation flag, and Logout uses it
        /// to remove pending reminder notifications.
        /// </summary>
        public RemindersAlarmService oReminderAlarmService;
        private readonly INotificationManager _notimanager;
        public IEnumerable<VitalSignsHealthItems> ofullData;
        /// <summary>
        /// Starts true, so the first navigation always takes the refresh branch in
        /// CallAllFunctions. OnNavigatedTo can overwrite it from a bool 'refresh' parameter, and
        /// CallAllFunctions clears it once the branch has run.
        /// </summary>
        private bool _refresh = true;
        /// <summary>
        /// Scratch collection that TileActions replaces on every call. SetUpVitalSign reads it
        /// right after calling TileActions to give that tile's big detail card its buttons, so each
        /// TileActions call must be followed by that tile's card build before the next tile starts.
        /// </summary>
        private ObservableCollection<LargeTileItemSelect> actionsOnTile = new ObservableCollection<LargeTileItemSelect>();

        /// <summary>
        /// The _is showing q rme mwesage.
        /// </summary>
        private bool _isShowingQRmeMwesage;

        /// <summary>
        /// Raised by OnPropertyChanged, which the property setters in this class call directly or
        /// through SetProperty.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this with no
        /// argument. An explicit name, as SelectedItem passes, takes precedence.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged only when Equals reports a difference, and
        /// returns whether it changed. For reference types this uses the type's own Equals, so two
        /// distinct but equal objects count as unchanged.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Each read builds a new generated API client, so every call site gets a fresh instance
        /// and no client state carries over between calls.
        /// </summary>
        private IO.Swagger.Api.DentalApi _dentalApi
        {
            get
            {
                return new IO.Swagger.Api.DentalApi();
            }
        }

        /// <summary>
        /// Like _dentalApi, returns a new client on every read.
        /// </summary>
        private IO.Swagger.Api.GrowthBookApi GrowthBookApi
        {
            get
            {
                return new IO.Swagger.Api.GrowthBookApi();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is shown q rme mwesage.
        /// </summary>
        public bool IsShowingQRmeMwesage
        {
            // ShowValidationMessage flips this on every call, so the information message
            // alternates between shown and hidden.
            get { return _isShowingQRmeMwesage; }
            set
            {
                if (_isShowingQRmeMwesage == value)
                    return;

                SetProperty(ref _isShowingQRmeMwesage, value);
            }
        }

        private bool _loading;

        /// <summary>
        /// Gets or sets a value indicating whether is loading.
        /// </summary>
        public bool Loading
        {
            get { return _loading; }
            set
            {
                if (_loading == value)
                    return;

                _loading = value;
                OnPropertyChanged();
            }
        }

        private bool _secondLoading;

        /// <summary>
        /// Gets or sets a value indicating whether is second loading.
        /// </summary>
        public bool SecondLoading
        {
            get { return _secondLoading; }
            set
            {
                if (_secondLoading == value)
                    return;

                _secondLoading = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts true with IsSwitched false, which selects the health tab. TapCommandHealth,
        /// TapCommandDental and the 'dental' navigation parameter always set the two flags as an
        /// opposite pair.
        /// </summary>
        private bool _isTapped = true;

        private bool _isSwitched;
        
        /// <summary>
        /// Gets or sets a value indicating whether is switched.
        /// </summary>
        public bool IsSwitched
        {
            get { return _isSwitched; }
            set
            {
                if (_isSwitched == value)
                    return;

                _isSwitched = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether is tapped.
        /// </summary>
        public bool IsTapped
        {
            get
            {
                return _isTapped;
            }
            set
            {
                if (_isTapped == value)
                    return;
                _isTapped = value;
                OnPropertyChanged();
            }
        }

        private bool _isRecentDental;
        
        /// <summary>
        /// Gets or sets a value indicating whether is recent dental.
        /// </summary>
        public bool IsRecentDental
        {
            get
            {
                return _isRecentDental;
            }
            set
            {
                if (_isRecentDental == value)
                    return;

                _isRecentDental = value;
                OnPropertyChanged();
            }
        }

        private bool isShowQRmeToggle;

        /// <summary>
        /// Gets or sets a value indicating whether is show q rme toggle.
        /// </summary>
        public bool IsShowQRmeToggle
        {
            get
            {
                return isShowQRmeToggle;
            }
            set
            {
                if (isShowQRmeToggle == value)
                    return;

                isShowQRmeToggle = value;
                OnPropertyChanged();
            }
        }

        private bool _isRecentVital;
        
        /// <summary>
        /// Gets or sets a value indicating whether is recent vital.
        /// </summary>
        public bool IsRecentVital
        {
            get
            {
                return _isRecentVital;
            }
            set
            {
                if (_isRecentVital == value)
                    return;

                _isRecentVital = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Filled by IVFOption and PregnancyCommandption from the stored account basics, right
        /// before their permission checks read its Permissions list.
        /// </summary>
        private User currentAccountDetails;

        /// <summary>
        /// Gets or sets the current account details.
        /// </summary>
        public User CurrentAccountDetails
        {
            get { return currentAccountDetails; }
            set
            {
                if (Equals(currentAccountDetails, value))
                    return;

                currentAccountDetails = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set from CacheStorageHelper in CallAllFunctions. The tile-loading service calls
        /// (catalogue, observations, allergies, health conditions, dental notes, medical files)
        /// pass it as the profile to load, so it must be set before GetHealthParameters runs.
        /// </summary>
        private string selectedProfileId;

        /// <summary>
        /// Gets or sets the selected profile id.
        /// </summary>
        public string SelectedProfileId
        {
            get { return selectedProfileId; }

            set
            {
                if (string.Equals(selectedProfileId, value, StringComparison.Ordinal))
                    return;

                selectedProfileId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts empty. GetPersonsBasicProfileInformations sets it only when the person has a
        /// non-null gender. FillDashboardCarousel and PregnancyCommandption test it for the word
        /// Female, so it must be filled before either runs.
        /// </summary>
        private string _gender = string.Empty;

        /// <summary>
        /// Gets or sets the gender.
        /// </summary>
        public string Gender
        {
            get { return _gender; }
            set
            {
                if (string.Equals(_gender, value, StringComparison.Ordinal))
                    return;

                _gender = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the hint for switching to the other mode: the 'Vitalswitchinformation' translation
        /// while IsDental() is true, otherwise 'Dentalswitchinformation'.
        /// </summary>
        private string dentalSwitchText;

        /// <summary>
        /// Gets or sets the dental switch text.
        /// </summary>
        public string DentalSwitchText
        {
            get { return dentalSwitchText; }
            set
            {
                if (string.Equals(dentalSwitchText, value, StringComparison.Ordinal))
                    return;

                dentalSwitchText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// This and the text properties that follow are filled with translations in
        /// GetPersonsBasicProfileInformations, and only when a profile is available. They stay null
        /// until the first successful profile load.
        /// </summary>
        private string familyRole3Text;

        /// <summary>
        /// Gets or sets the family role3 text.
        /// </summary>
        public string FamilyRole3Text
        {
            get { return familyRole3Text; }
            set
            {
                if (string.Equals(familyRole3Text, value, StringComparison.Ordinal))
                    return;

                familyRole3Text = value;
                OnPropertyChanged();
            }
        }

        private string pageIntroFamilyTitleText;

        /// <summary>
        /// Gets or sets the page intro family title text.
        /// </summary>
        public string PageIntroFamilyTitleText
        {
            get { return pageIntroFamilyTitleText; }
            set
            {
                if (string.Equals(pageIntroFamilyTitleText, value, StringComparison.Ordinal))
                    return;

                pageIntroFamilyTitleText = value;
                OnPropertyChanged();
            }
        }

        private string walletText;

        /// <summary>
        /// Gets or sets the wallet text.
        /// </summary>
        public string WalletText
        {
            get { return walletText; }
            set
            {
                if (string.Equals(walletText, value, StringComparison.Ordinal))
                    return;

                walletText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Logout sets it false for the whole sign-out and back to true at the end or on failure.
        /// MedicinesList and SelectHealthParameters set it true once their navigation returns.
        /// </summary>
        private bool _userCanAct = true;
        
        /// <summary>
        /// Gets or sets a value indicating whether user can act.
        /// </summary>
        public bool UserCanAct
        {
            get { return _userCanAct; }
            set
            {
                if (_userCanAct == value)
                    return;

                _userCanAct = value;
                OnPropertyChanged();
            }
        }

        private string modetitleText;

        /// <summary>
        /// Gets or sets the modetitle text.
        /// </summary>
        public string ModetitleText
        {
            get { return modetitleText; }
            set
            {
                if (string.Equals(modetitleText, value, StringComparison.Ordinal))
                    return;

                modetitleText = value;
                OnPropertyChanged();
            }
        }

        private string pregnancyfeatureText;

        /// <summary>
        /// Gets or sets the pregnancyfeature text.
        /// </summary>
        public string PregnancyfeatureText
        {
            get { return pregnancyfeatureText; }
            set
            {
                if (string.Equals(pregnancyfeatureText, value, StringComparison.Ordinal))
                    return;

                pregnancyfeatureText = value;
                OnPropertyChanged();
            }
        }

        private string privacySettingsText;

        /// <summary>
        /// Gets or sets the privacy settings text.
        /// </summary>
        public string PrivacySettingsText
        {
            get { return privacySettingsText; }
            set
            {
                if (string.Equals(privacySettingsText, value, StringComparison.Ordinal))
                    return;

                privacySettingsText = value;
                OnPropertyChanged();
            }
        }

        private string logoutText;

        /// <summary>
        /// Gets or sets the logout text.
        /// </summary>
        public string LogoutText
        {
            get { return logoutText; }
            set
            {
                if (string.Equals(logoutText, value, StringComparison.Ordinal))
                    return;

                logoutText = value;
                OnPropertyChanged();
            }
        }

        private string deviceText;

        /// <summary>
        /// Gets or sets the device text.
        /// </summary>
        public string DeviceText
        {
            get { return deviceText; }
            set
            {
                if (string.Equals(deviceText, value, StringComparison.Ordinal))
                    return;

                deviceText = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// loadWebView clears this before assigning the new address. If the new address equals the
        /// old one, the setter therefore still raises two changes instead of returning early on an
        /// unchanged value.
        /// </summary>
        private string _webViewURL = string.Empty;

        /// <summary>
        /// Gets or sets the web view u r l.
        /// </summary>
        public string WebViewURL
        {
            get { return _webViewURL; }
            set
            {
                if (string.Equals(_webViewURL, value, StringComparison.Ordinal))
                    return;

                _webViewURL = value;
                OnPropertyChanged();
            }
        }

        private bool _HaveAllergies = false;

        /// <summary>
        /// Gets or sets a value indicating whether have allergies.
        /// </summary>
        public bool HaveAllergies
        {
            get { return _HaveAllergies; }
            set
            {
                if (_HaveAllergies == value)
                    return;

                _HaveAllergies = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the full welcome line, not only the name. GetPersonsBasicProfileInformations
        /// stores the translated 'Welcome', a comma, a space and the first name.
        /// </summary>
        private string _firstname;

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        public string FirstName
        {
            get => _firstname;
            set
            {
                if (string.Equals(_firstname, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _firstname, value);
            }
        }

        /// <summary>
        /// New client per read. Logout uses it once, to log this device out of the account before
        /// the authentication sign-out.
        /// </summary>
        private AccountsApi _accountsApi
        {
            get
            {
                return new AccountsApi();
            }
        }

        private FendavoMobApiServicesFeaturesAccountsGetSettingsResponse _userSettings = new FendavoMobApiServicesFeaturesAccountsGetSettingsResponse();

        /// <summary>
        /// Gets or sets the user settings.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetSettingsResponse UserSettings
        {
            get => _userSettings;
            set
            {
                if (Equals(_userSettings, value))
                    return;

                _userSettings = value;
                OnPropertyChanged();
            }
        }

        private FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse _dentalModel = new FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse();

        /// <summary>
        /// Gets or sets the dental model.
        /// </summary>
        public FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse DentalModel
        {
            get => _dentalModel;
            set
            {
                if (Equals(_dentalModel, value))
                    return;

                _dentalModel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Callback the page can assign. OnNavigatedTo invokes it with true when a 'dental'
        /// parameter arrives, and the null-conditional call does nothing when it is unassigned.
        /// </summary>
        private Action<bool> _switchToDentalTab;

        /// <summary>
        /// Gets or sets the switch to dental tab.
        /// </summary>
        public Action<bool> SwitchToDentalTab
        {
            get { return _switchToDentalTab; }
            set
            {
                if (Equals(_switchToDentalTab, value))
                    return;

                _switchToDentalTab = value;
                OnPropertyChanged();
            }
        }

        private Action<bool> _isFendavoPassActive;

        /// <summary>
        /// Gets or sets the is fendavo pass active.
        /// </summary>
        public Action<bool> IsFendavoPassActive
        {
            get { return _isFendavoPassActive; }
            set
            {
                if (Equals(_isFendavoPassActive, value))
                    return;

                _isFendavoPassActive = value;
                OnPropertyChanged();
            }
        }
        
        /// <summary>
        /// The three tile collections are kept in step. LoadSkeletonTiles and SetUpVitalSign add to
        /// all three, and GetHealthParameters clears all three or removes one tile from each, so
        /// the list, big-tile and medium-tile layouts show the same tiles in the same order.
        /// </summary>
        ObservableCollection<VitalSignHealthItems> _dashboardDentalParameterList = new ObservableCollection<VitalSignHealthItems>();

        /// <summary>
        /// Gets or sets the dashboard dental parameters.
        /// </summary>
        public ObservableCollection<VitalSignHealthItems> DashboardDentalParameters
        {
            get
            {
                return _dashboardDentalParameterList;
            }
            set
            {
                if (Equals(_dashboardDentalParameterList, value))
                    return;

                _dashboardDentalParameterList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds one VitalSignsCarouselItems card per tile. The other two collections hold
        /// VitalSignHealthItems wrappers with nested card lists.
        /// </summary>
        ObservableCollection<VitalSignsCarouselItems> _dashboardDentalParameterMediumTile = new ObservableCollection<VitalSignsCarouselItems>();

        /// <summary>
        /// Gets or sets the dashboard dental medium tile parameters.
        /// </summary>
        public ObservableCollection<VitalSignsCarouselItems> DashboardDentalMediumTileParameters
        {
            get
            {
                return _dashboardDentalParameterMediumTile;
            }
            set
            {
                if (Equals(_dashboardDentalParameterMediumTile, value))
                    return;

                _dashboardDentalParameterMediumTile = value;
                OnPropertyChanged();
            }
        }

        ObservableCollection<VitalSignHealthItems> _dashboardDentalParameterBigTile = new ObservableCollection<VitalSignHealthItems>();

        /// <summary>
        /// Gets or sets the dashboard dental big tile parameters.
        /// </summary>
        public ObservableCollection<VitalSignHealthItems> DashboardDentalBigTileParameters
        {
            get
            {
                return _dashboardDentalParameterBigTile;
            }
            set
            {
                if (Equals(_dashboardDentalParameterBigTile, value))
                    return;

                _dashboardDentalParameterBigTile = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The vital-sign catalogue for the selected profile, as GetVitalSigns returns it.
        /// SetUpVitalSign, TileActions and the one-tile refresh look codes up in this list, so a
        /// full load must happen before any of them.
        /// </summary>
        private List<VitalSignsModel.Edge> _vitalsignsList;

        /// <summary>
        /// Gets or sets the vitalsigns list.
        /// </summary>
        public List<VitalSignsModel.Edge> vitalsignsList
        {
            get { return _vitalsignsList; }
            set
            {
                if (Equals(_vitalsignsList, value))
                    return;

                _vitalsignsList = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Rebuilt by GetHealthParameters from the enabled catalogue entries. Each entry becomes
        /// one Setting whose single mode is the entry's Panelgroup; LoadSkeletonTiles tests that
        /// mode against 'VitalSign'.
        /// </summary>
        private List<VitalSignsModel.Setting> _VS_Settings;

        /// <summary>
        /// Gets or sets the v s settings.
        /// </summary>
        public List<VitalSignsModel.Setting> VS_Settings
        {
            get { return _VS_Settings; }
            set
            {
                if (Equals(_VS_Settings, value))
                    return;

                _VS_Settings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Gets the short cut command.
        /// </summary>
        public ICommand ShortCutCommand
        {
            // Each read of a command property returns a new Command that wraps its handler in an
            // async lambda the command itself does not await.
            get
            {
                return new Command(async () => await ShortCut());
            }
        }

        /// <summary>
        /// Gets the user profile command.
        /// </summary>
        public ICommand UserProfileCommand
        {
            get
            {
                return new Command(async () => await MyUserProfile());
            }
        }

        /// <summary>
        /// Gets the my records command.
        /// </summary>
        public ICommand MyRecordsCommand
        {
            get
            {
                return new Command(async () => await MyRecords());
            }
        }

        /// <summary>
        /// Gets the my physicians command.
        /// </summary>
        public ICommand MyPhysiciansCommand
        {
            get
            {
                return new Command(async () => await MyPhysicians());
            }
        }

        /// <summary>
        /// Gets the my growthbook command.
        /// </summary>
        public ICommand MyGrowthbookCommand
        {
            get
            {
                return new Command(async () => await MyGrowthbook());
            }
        }

        /// <summary>
        /// Gets the my medicine command.
        /// </summary>
        public ICommand MyMedicineCommand
        {
            get
            {
                return new Command(async () => await MedicinesList());
            }
        }

        /// <summary>
        /// Gets the my health command.
        /// </summary>
        public ICommand MyHealthCommand
        {
            get
            {
                return new Command(async () => await MyHealthReminders());
            }
        }

        /// <summary>
        /// Gets the dental item tapped command.
        /// </summary>
        public ICommand DentalItemTappedCommand
        {
            get
            {
                // The command parameter is cast with as, so a parameter of another type reaches
                // DentalItemTapped as null. The first member access there then throws, and that
                // method's catch logs the exception.
                return new Command(async (item) => await DentalItemTapped(item as VitalSignsCarouselItems));
            }
        }

        /// <summary>
        /// Gets the switch accounts command.
        /// </summary>
        public ICommand SwitchAccountsCommand
        {
            get
            {
                return new Command(async () => await SwitchAccounts());
            }
        }

        /// <summary>
        /// Gets the quick share command.
        /// </summary>
        public ICommand QuickShareCommand
        {
            get
            {
                return new Command(async () => await QuckShare());
            }
        }

        /// <summary>
        /// Gets the health parameters command.
        /// </summary>
        public ICommand HealthParametersCommand
        {
            get
            {
                return new Command(async () => await SelectHealthParameters());
            }
        }

        /// <summary>
        /// Gets the i v f command.
        /// </summary>
        public ICommand IVFCommand
        {
            get
            {
                return new Command(async () => await IVFLaunch());
            }
        }

        /// <summary>
        /// Gets the mothercare command.
        /// </summary>
        public ICommand MothercareCommand
        {
            get
            {
                return new Command(async () => await MothercareLaunch());
            }
        }

        /// <summary>
        /// Gets the period tracker command.
        /// </summary>
        public ICommand PeriodTrackerCommand
        {
            get
            {
                return new Command(async () => await PeriodTracker());
            }
        }

        /// <summary>
        /// Gets the v s tile action command.
        /// </summary>
        public ICommand VSTileActionCommand
        {
            get
            {
                // Same as for DentalItemTappedCommand: a parameter that is not a
                // LargeTileItemSelect arrives as null, and VSTileAddAction's catch logs the
                // resulting exception.
                return new Command(async (item) => await VSTileAddAction(item as LargeTileItemSelect));
            }
        }

        /// <summary>
        /// Gets the dental tile action command.
        /// </summary>
        public ICommand DentalTileActionCommand
        {
            get
            {
                // TileActions attaches this command to every action button it builds, so buttons
                // on the dental big tiles route to DentalTileAction.
                return new Command(async (item) => await DentalTileAction(item as LargeTileItemSelect));
            }
        }

        /// <summary>
        /// Gets the q rme show information command.
        /// </summary>
        public ICommand QRmeShowInformationCommand
        {
            get
            {
                // The tapped item is passed along, but ShowValidationMessage reads only the
                // current message flag.
                return new Command(async (item) => await ShowValidationMessage(item as CustomItems));
            }
        }

        /// <summary>
        /// Gets the health tab tap command.
        /// </summary>
        public ICommand TapCommandHealth
        {
            get
            {
                return new Command(() =>
                {
                    AppCenterHelper.AddTrackEvent("Dashboard.: ButtonClick: Health Items");
                    // Switching to the health tab also logs an AppCenter event before the flags
                    // flip, as TapCommandDental does for the dental tab.
                    IsTapped = true;
                    IsSwitched = false;
                });
            }
        }

        /// <summary>
        /// Gets the dental tab tap command.
        /// </summary>
        public ICommand TapCommandDental
        {
            get
            {
                return new Command(() =>
                {
                    AppCenterHelper.AddTrackEvent("Dashboard.: ButtonClick: Dental");
                    IsTapped = false;
                    IsSwitched = true;
                });
            }
        }

        /// <summary>
        /// Starts empty. GetPersonsBasicProfileInformations fills it from the person's photo only
        /// while it, or the cached picture, is still empty, then copies it into the cache.
        /// </summary>
        private string _profilePicture = string.Empty;

        /// <summary>
        /// Gets or sets the profile picture.
        /// </summary>
        public string ProfilePicture
        {
            get => _profilePicture;
            set
            {
                if (string.Equals(_profilePicture, value, StringComparison.Ordinal))
                    return;

                _profilePicture = value;
                OnPropertyChanged();
            }
        }

        private string _useremail;

        /// <summary>
        /// Gets or sets the current user email.
        /// </summary>
        public string CurrentUserEmail
        {
            get => _useremail;
            set
            {
                if (string.Equals(_useremail, value, StringComparison.Ordinal)) 
                    return;

                SetProperty(ref _useremail, value);
            }
        }

        /// <summary>
        /// Mirrored from the cached IVF menu flag at the start of every CallAllFunctions. When the
        /// account has the IVF permission, IVFOption writes the current value of this property back
        /// into the cache.
        /// </summary>
        private bool _isIVFEnabled = false;

        /// <summary>
        /// Gets or sets a value indicating whether is i v f enabled.
        /// </summary>
        public bool IsIVFEnabled
        {
            get { return _isIVFEnabled; }
            set
            {
                if (_isIVFEnabled == value)
                    return;

                _isIVFEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Mirrored from the cached pregnancy menu flag in CallAllFunctions. PregnancyCommandption
        /// writes its value back into the cache only when the permission is present and Gender
        /// reads as female.
        /// </summary>
        private bool _isPregnancyEnabled = false;

        /// <summary>
        /// Gets or sets a value indicating whether is pregnancy enabled.
        /// </summary>
        public bool IsPregnancyEnabled
        {
            get { return _isPregnancyEnabled; }
            set
            {
                if (_isPregnancyEnabled == value)
                    return;

                _isPregnancyEnabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reset to true at every CallAllFunctions. While it is true, IVFOption and
        /// PregnancyCommandption open their subscription popup when the account lacks the matching
        /// permission.
        /// </summary>
        private bool _toggleOnTvfPregnancy = true;

        /// <summary>
        /// Gets or sets a value indicating whether toggle on tvf pregnancy.
        /// </summary>
        public bool ToggleOnTvfPregnancy
        {
            get { return _toggleOnTvfPregnancy; }

            set
            {
                if (_toggleOnTvfPregnancy == value)
                    return;

                _toggleOnTvfPregnancy = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initialized once from the cached QR scanner setting when the view model is created.
        /// CallAllFunctions does not reread that setting on later navigations.
        /// </summary>
        private bool _isQRVisible = CacheStorageHelper.IsQRScannerEnable;

        /// <summary>
        /// Gets or sets a value indicating whether is qr visible.
        /// </summary>
        public bool IsQRVisible
        {
            get { return _isQRVisible; }
            set
            {
                if (_isQRVisible == value)
                    return;

                _isQRVisible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// CallAllFunctions sets this false as its last step, so it is false after every pass that
        /// reaches the end without an exception.
        /// </summary>
        private bool _isWeb3Visible;

        /// <summary>
        /// Gets or sets a value indicating whether is web3 visible.
        /// </summary>
        public bool IsWeb3Visible
        {
            get { return _isWeb3Visible; }
            set
            {
                if (_isWeb3Visible == value)
                    return;

                _isWeb3Visible = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set false at the start of GetHealthParameters and again whenever SetUpVitalSign adds a
        /// dental tile.
        /// </summary>
        private bool _isVisibleTabview = false;

        /// <summary>
        /// Gets or sets a value indicating whether is visible tabview.
        /// </summary>
        public bool IsVisibleTabview
        {
            get { return _isVisibleTabview; }

            set
            {
                if (_isVisibleTabview == value)
                    return;

                _isVisibleTabview = value;
                OnPropertyChanged();
            }
        }

        private bool _isFirstVisibleimage = false;

        /// <summary>
        /// Gets or sets a value indicating whether is first visibleimage.
        /// </summary>
        public bool IsFirstVisibleImage
        {
            get { return _isFirstVisibleimage; }
            set
            {
                if (_isFirstVisibleimage == value)
                    return;

                _isFirstVisibleimage = value;
                OnPropertyChanged();
            }
        }

        private bool _isSecondVisibleImage = false;

        /// <summary>
        /// Gets or sets a value indicating whether is second visible image.
        /// </summary>
        public bool IsSecondVisibleImage
        {
            get { return _isSecondVisibleImage; }
            set
            {
                if (_isSecondVisibleImage == value)
                    return;

                _isSecondVisibleImage = value;
                OnPropertyChanged();
            }
        }

        private bool _isThirdVisibleImage = false;

        /// <summary>
        /// Gets or sets a value indicating whether is third visible image.
        /// </summary>
        public bool IsThirdVisibleImage
        {
            get { return _isThirdVisibleImage; }
            set
            {
                if (_isThirdVisibleImage == value)
                    return;

                _isThirdVisibleImage = value;
                OnPropertyChanged();
            }
        }

        List<CosmosStorageSDK.Module.Services.Models.QrParsingModel> _oQRMeCode;

        /// <summary>
        /// Gets or sets the o q r me code.
        /// </summary>
        public List<CosmosStorageSDK.Module.Services.Models.QrParsingModel> oQRMeCode
        {
            get { return _oQRMeCode; }

            set
            {
                if (Equals(_oQRMeCode, value))
                    return;

                _oQRMeCode = value;
                OnPropertyChanged();
            }
        }

        Services.IFServices.IFCreatedOn _oIF;

        /// <summary>
        /// Gets or sets the o i f.
        /// </summary>
        public Services.IFServices.IFCreatedOn oIF
        {
            get { return _oIF; }

            set
            {
                if (Equals(_oIF, value))
                    return;

                _oIF = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Public field behind ListType. The constructor fills it with three entries, each with
        /// only an image file name set.
        /// </summary>
        public ObservableCollection<ListItems> listType;

        /// <summary>
        /// Gets or sets the list type.
        /// </summary>
        public ObservableCollection<ListItems> ListType
        {
            get { return listType; }
            set
            {
                if (Equals(listType, value))
                    return;

                SetProperty(ref listType, value);
            }
        }

        /// <summary>
        /// Stores the injected services, builds the bottom bar view model, the reminder service and
        /// the device id provider, and initializes the shared ServiceManager with the service
        /// helper. Nothing is loaded here; data loading starts in OnNavigatedTo.
        /// </summary>
        public DashboardViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, ITranslator translator, IAuthenticationService authenticationService, INotificationManager manager, IServices.IDeviceInfo device1, IPopupPageNavigation navigation) : base(navigationService)
        {
            AuthService = authService;
            device = device1;
            popupNavigation = navigation;
            translator1 = translator;
            // SelectedProfileId has not been assigned yet at this point; CallAllFunctions sets it
            // from the cache later, and this call does not repeat then.
            AppCenter.SetUserId(SelectedProfileId);
            // LogLevel is a static AppCenter setting, so verbose logging applies to the whole app
            // from the moment the first dashboard view model is built.
            AppCenter.LogLevel = Microsoft.AppCenter.LogLevel.Verbose;

            ListType = new ObservableCollection<ListItems>();

            ListType.Add(new ListItems { ProfilePicture = "gridoptionlistnew.png", });
            ListType.Add(new ListItems { ProfilePicture = "listviewgray.png", });
            ListType.Add(new ListItems { ProfilePicture = "bigtilegray.png", });

            // Shares this page's navigation service. CallAllFunctions, GetFeedNotification and
            // GetEmojiBlastNotification later set its badge colors, texts and margins.
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
            _authenticationService = authenticationService;
            _serviceHelper = serviceHelper;
            ServiceManager.Instance.ServiceManagerIntialization(serviceHelper);
            _notimanager = manager;
            oReminderAlarmService = new RemindersAlarmService(_notimanager);
            _DeviceID = new banditoth.MAUI.DeviceId.DeviceIdProvider();
        }

        /// <summary>
        /// The on navigated to.
        /// </summary>
        /// <param name="parameters">The navigation parameters.</param>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // async void because it overrides Prism's void navigation hook. The try keeps an
            // exception anywhere in the load from escaping the override; it is reported through
            // AppCenterHelper instead.
            try
            {
                if (parameters != null && parameters.ContainsKey("refresh"))
                {
                    // Only a bool value is taken. A 'refresh' entry of any other type, such as the
                    // string "true", leaves _refresh as it was.
                    var isRefresh = parameters["refresh"];
                    if (isRefresh is bool refreshValue)
                    {
                        _refresh = refreshValue;
                    }
                }
                // The presence of a 'dental' key is enough to switch to the dental tab; its value
                // is never read.
                if (parameters != null && parameters.ContainsKey("dental"))
                {
                    IsTapped = false;
                    IsSwitched = true;
                    SwitchToDentalTab?.Invoke(true);
                }
                // Awaited before base.OnNavigatedTo, so the base handler runs only after the whole
                // dashboard load has finished or stopped on an exception.
                await CallAllFunctions();
                // Adds this view model under 'ClassName' before the base handler runs. With a null
                // parameters object the load above still runs, and this line throws into the
                // catch.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "LoadingPageViewModel", "OnNavigatedTo");
            }
        }

        /// <summary>
        /// The load web view.
        /// </summary>
        public async void loadWebView()
        {
            // async void, so CallAllFunctions starts it without waiting. WebViewURL is set some
            // time later, once the account basics have been read.
            User user = await AuthService.GetCurrentAccountBasicsAsync();

            // The translator's current culture supplies the lang value. CultureInfo.ToString gives
            // the culture name, such as "en-US".
            System.Globalization.CultureInfo newculture = translator1.CurrentCulture;
            WebViewURL = string.Empty;
            // Joins the environment's dashboard base with the auth token, account id, language,
            // cached list type and dental selection as query values. The values are inserted as
            // they are, with no URL encoding.
            string httpurl= $"{Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Dashboard}/dashboard?tokenId={user.AuthToken}&accountId={user.Id}&lang={newculture.ToString()}&listType={CacheStorageHelper.VSListType()}&selection={CacheStorageHelper.IsDental()}";

            // Assigned after the clear above, so the web view sees a change even when the text
            // matches the previous address.
            WebViewURL = httpurl;
        }

        /// <summary>
        /// The call all functions async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task CallAllFunctions()
        {
            // The order of the steps matters: the profile load sets Gender and the cached user
            // before the carousel reads them, and SelectedProfileId is set before the tile loads.
            // The catch at the end has no body, so an exception at any step ends the pass there
            // and no crash report is made.
            try
            {
                // Copies the cached IVF and pregnancy menu flags into the bindable properties on
                // every pass, so changes stored by IVFOption, PregnancyCommandption or Logout show
                // on the next navigation.
                if (CacheStorageHelper.IsIVFMenuEnabled())
                {
                    IsIVFEnabled = true;
                }
                else
                {
                    IsIVFEnabled = false;
                }

                if (CacheStorageHelper.IsPregnancyMenuEnabled())
                {
                    IsPregnancyEnabled = true;
                }
                else
                {
                    IsPregnancyEnabled = false;
                }

                // Awaited before the profile and tile loads, so those steps start only after the
                // environment builder has finished.
                await ServiceManager.Instance.EnvironmentBuilderService.EnvironmentBuilderFunc();

                // Sends the first-launch events at most once, because that method clears the
                // stored first-launch flag after logging.
                UserFirstOpenReachDashBoardEvent();

                // Places the chat badge from the cached badge text before
                // GetEmojiBlastNotification refreshes it from the service. Empty text gives
                // margins 0 and 0, any other text gives -4.7 and 8, and a null cache value leaves
                // the margins untouched.
                string chatBadgeText = CacheStorageHelper.ChatBadgeNoticationText;
                if (chatBadgeText != null)
                {
                    if (chatBadgeText.Equals(""))
                    {
                        bottomNavigationBarViewModel.MarginBottom = 0;
                        bottomNavigationBarViewModel.MarginLeft = 0;
                    }
                    else
                    {
                        bottomNavigationBarViewModel.MarginBottom = -4.7;
                        bottomNavigationBarViewModel.MarginLeft = 8;
                    }
                }
                // Read here, ahead of the profile and tile loads that pass it to the services.
                SelectedProfileId = CacheStorageHelper.SelectedProfileId();

                // Re-arms the subscription popups in IVFOption and PregnancyCommandption for this
                // visit.
                ToggleOnTvfPregnancy = true;

                // Sets Gender, the cached user and the translated texts. It may also show a
                // consent or welcome-back popup, or log out when no profile is available.
                await GetPersonsBasicProfileInformations();

                // Runs after the profile load because the female layouts depend on Gender.
                FillDashboardCarousel();

                // Unless another page asked for a graph refresh, LatestVitalSignSelected is
                // cleared here, which makes GetHealthParameters rebuild every tile instead of
                // refreshing one.
                if (!CacheStorageHelper.RefreshGraphValues)
                {
                    CacheStorageHelper.LatestVitalSignSelected = string.Empty;
                }

                // Example: on the first visit _refresh is true, so both flags are cleared. Then,
                // if IsDental() is true, the tiles load here; otherwise loadWebView starts
                // building the web view address without being awaited.
                if (_refresh || CacheStorageHelper.RefreshGraphValues)
                {
                    _refresh = false;
                    CacheStorageHelper.RefreshGraphValues = false;
                    if (CacheStorageHelper.IsDental())
                    {
                        await GetHealthParameters();
                    }
                    else
                    {
                        loadWebView();
                    }
                }
                
                // Runs on every pass, whether or not the branch above ran. When a graph refresh
                // kept LatestVitalSignSelected, it updates only that tile; otherwise it rebuilds
                // all tiles.
                await GetHealthParameters();

                AppCenterHelper.AddTrackEvent("Dashboard.: Loading: Finished");

                // App.AskForOrganDonation acts as a one-shot switch for this block. It is cleared
                // first, so the active-user event and the reminder store run once until something
                // sets the flag again.
                if (App.AskForOrganDonation)
                {
                    App.AskForOrganDonation = false;
                    AppCenterHelper.AddTrackEvent("Dashboard:Active", "Active_User_Id", SelectedProfileId);

                    oReminderAlarmService.StoreRemindersTillNextThreeMonthInLocalDB();
                    // Both notification refresh flags are cleared right after the reminders are
                    // stored, within the same pass.
                    CacheStorageHelper.RefreshMedicineNotification = false;
                    CacheStorageHelper.RefreshReminderNotification = false;
                }
                // Both badge calls have no try of their own, so an exception from either lands in
                // the empty catch below and skips the deep-link step.
                await GetFeedNotification();                
                await GetEmojiBlastNotification();

                _refresh = false;

                // Deep links are handled near the end, so any navigation they start begins after
                // the tiles and badges have loaded.
                PrepareDeepLinkPage();
                userInternetSpeedDashBoardEvent();

                // On iOS, a stored push-notification target is cleared here without being
                // followed. Other platforms keep the stored value.
                string pushNavigateURL =
                    Preferences.Get("PushNotificationNavigationURL", "");
                if (DeviceInfo.Platform.ToString() == "iOS" && pushNavigateURL != "")
                {
                    Preferences.Set("PushNotificationNavigationURL", "");
                }
                IsWeb3Visible = false;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handle Deep Linking
        /// </summary>
        private void PrepareDeepLinkPage()
        {
            try
            {
                // Reads the pending link and clears it at once, so each stored link is handled at
                // most once, even if the redirect fails.
                string navigateURL =Preferences.Get("NavigateUrl","");
                
                Preferences.Set("NavigateUrl","");
                // An empty stored value means there is no pending link.
                if (!string.Empty.Equals(navigateURL))
                {
                    // The two platform branches split the link differently. Android takes the
                    // parameters from the scheme-free link, while other platforms take them from
                    // the full stored text and also strip 'parameters='.
                    if (DeviceInfo.Platform == DevicePlatform.Android)
                    {
                        // Example on Android: the scheme prefix followed by
                        // 'MyFamily?LoadFamily=true' gives path 'MyFamily' and parameters
                        // 'LoadFamily=true'. Without a '?', the Replace below finds nothing and
                        // leaves the link unchanged.
                        var link =
                                navigateURL.Replace("halzaprod://", "");

                            // separate link parameters
                            var path = link.Contains("?") ? link.Substring(0, link.IndexOf('?')) : link;

                            // cut path from link and remove question mark to reserve link parameters
                            var parameters = link.Replace(path + "?", string.Empty);
                            
                            // Replace returns the link unchanged when path plus '?' is absent, so
                            // equality with link means the link carried no parameters.
                            if (parameters == link)
                            {
                                parameters = string.Empty;
                            }
                            
                            DeepLinkRedirect(path, parameters);
                    }
                    else
                    {
                        // Example: a stored 'scheme prefix + path?parameters=a=1' loses the
                        // prefix, path and '?', then every 'parameters=', which leaves 'a=1'.
                        // Without a '?', nothing matches and the whole stored link, prefix
                        // included, is passed on as the parameter text.
                        var link = navigateURL.Replace("halzaprod://", "");

                        // separate link parameters
                        var path = link.Contains("?") ? link.Substring(0, link.IndexOf('?')) : link;

                        // cut path from link and remove question mark to reserve link parameters
                        var parameters = navigateURL
                            .Replace("halzaprod://" + path + "?", string.Empty)
                            .Replace("parameters=", "");

                        // DeepLinkRedirect is async void, so this call returns before the
                        // navigation runs, and PrepareDeepLinkPage's catch does not see its
                        // failures.
                        DeepLinkRedirect(path, parameters);
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "Dashboard", "PrepareDeepLinkPage");
            }
        }
        
        private async void DeepLinkRedirect(string linkBase, string linkNavigationParameters)
        {
            try
            {
                // The raw path and parameter text are logged before any matching, so links that
                // match no view still leave a trace.
                AppCenterHelper.AddTrackEvent("Dashboard:Handle : Deeplink: " + linkBase + "::" + linkNavigationParameters);

                // The path is matched case-insensitively against type names in this assembly. No
                // match gives an empty name, and then no navigation happens.
                string viewName = GetViewName(linkBase);
                if (!string.IsNullOrEmpty(viewName))
                {
                    NavigationParameters navigationParameters = new NavigationParameters();
                    if (!string.IsNullOrEmpty(linkNavigationParameters))
                    {
                        // Example: 'a=1&&b=2&c' yields a=1 and b=2. Empty pieces and pieces
                        // without '=' are skipped, anything after a second '=' is dropped, and
                        // values stay as undecoded strings.
                        var parameters = linkNavigationParameters.Split('&');
                        foreach (var parameter in parameters)
                        {
                            if (parameter != string.Empty)
                            {
                                var parameterFinal = parameter.Split('=');
                                if (parameterFinal.Count() > 1)
                                    navigationParameters.Add(parameterFinal[0], parameterFinal[1]);
                            }
                        }
                    }
                    // The absolute '/NavigationPage/...' URI makes Prism reset the navigation
                    // stack to a new NavigationPage that holds the view, instead of pushing the
                    // view onto the dashboard.
                    await _navigationService.NavigateAsync($"/NavigationPage/{viewName}", navigationParameters);
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "DeepLinkRedirect");
            }
        }

        private void UserFirstOpenReachDashBoardEvent()
        {
            // IsFirstLaunchEver() reads the stored flag and IsFirstLaunchEver(false) clears it, so
            // the two events go out at most once for each time the flag is set.
            if (CacheStorageHelper.IsFirstLaunchEver())
            {
                AppCenterHelper.AddTrackEvent("Dashboard: First Reach Dashboard", "AccountId", CacheStorageHelper.SignedInInAccountId());
                AppCenterHelper.AddTrackEvent("Dashboard: First Launch Ever", "AccountId", CacheStorageHelper.SignedInInAccountId());
                CacheStorageHelper.IsFirstLaunchEver(false);
            }
        }

        private void userInternetSpeedDashBoardEvent()
        {
            Task<string> task = HttpCLientNetworkTimeTrackHelper.GetInternetSpeedOnSpecificDevice();
            AppCenterHelper.AddTrackEvent("performance:" + task.ToString());   
        }
        
        /// <summary>
        /// The get view name.
        /// </summary>
        /// <param name="viewLowerCases">The view lower cases.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string GetViewName(string viewLowerCases)
        {
            try
            {
                // Scans every type in the executing assembly, so any class whose name matches is
                // returned, not only pages. The first match in GetTypes order wins. A null
                // argument throws on ToLower, and the catch then returns an empty string.
                string viewName = "";

                foreach (var forCheckedClass in System.Reflection.Assembly.GetExecutingAssembly().GetTypes())
                {
                    // Both sides are lower-cased, so 'myfamilypage' finds MyFamilyPage. The
                    // returned name keeps the type's own casing.
                    if (forCheckedClass.Name.ToLower() == viewLowerCases.ToLower())
                    {
                        viewName = forCheckedClass.Name;
                        break;
                    }
                }

                return viewName;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "GetViewName");
                return string.Empty;
            }
        }

        /// <summary>
        /// The correct view name.
        /// </summary>
        /// <param name="viewRawName">The view raw name.</param>
        /// <returns>The <see cref="string"/>.</returns>
        public string CorrectViewName(string viewRawName)
        {
            try
            {
                // Turns snake case into Pascal case: the first character and each character after
                // an underscore are upper-cased, and single underscores are dropped. For example,
                // 'my_user_profile' becomes 'MyUserProfile'. With a double underscore, the second
                // one is kept, so 'a__b' gives 'A_b'.
                bool nextUpper = true;
                var sb = new System.Text.StringBuilder();
                foreach (var ch in viewRawName)
                {
                    if (nextUpper)
                    {
                        sb.Append(Char.ToUpper(ch));
                        nextUpper = false;
                    }
                    else
                    {
                        if (ch.ToString() != "_")
                        {
                            sb.Append(ch);
                        }
                        else
                        {
                            nextUpper = true;
                        }
                    }
                }
                return sb.ToString();
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "CorrectViewName");
                return string.Empty;
            }
        }
        

        /// <summary>
        /// The get health parameters async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task GetHealthParameters()
        {
            try
            {
                IsVisibleTabview = false;
                // Two modes. With no LatestVitalSignSelected, it reloads the catalogue and
                // rebuilds every tile. Otherwise, it refetches one tile's observations and
                // replaces just that tile, reusing the catalogue from the last full load.
                if (CacheStorageHelper.LatestVitalSignSelected == string.Empty)
                {
                    // Replaces the catalogue that SetUpVitalSign, TileActions and later one-tile
                    // refreshes search. A null result makes the foreach below throw, and the catch
                    // logs it with the collections unchanged.
                    vitalsignsList =
                        await ServiceManager.Instance.VitalSignsSettingsService.GetVitalSigns(SelectedProfileId);
                    VS_Settings = new List<VitalSignsModel.Setting>();

                    foreach (var node in vitalsignsList)
                    {
                        // Only entries whose isEnable equals true become settings. Each gets a
                        // single mode equal to its Panelgroup, and the code and name are copied
                        // across.
                        if (node.node.isEnable == true)
                        {
                            VitalSignsModel.Setting dashboardTile = new VitalSignsModel.Setting();
                            List<VitalSignsModel.ModeList> vitalSignsModes = new List<VitalSignsModel.ModeList>();
                            var modeValue = new VitalSignsModel.ModeList()
                            {
                                mode = node.node.Panelgroup
                            };
                            vitalSignsModes.Add(modeValue);
                            dashboardTile.value = node.node.code;
                            dashboardTile.name = node.node.name;
                            dashboardTile.modeList = vitalSignsModes;
                            VS_Settings.Add(dashboardTile);
                        }
                    }
                    // Placeholders are added before the per-tile service calls, and the Clear
                    // calls below remove them before any real tile is added.
                    LoadSkeletonTiles();
                    if (VS_Settings != null && VS_Settings.Count > 0)
                    {
                        var results = new List<string>();
                        VS_Settings.ForEach(xoh =>
                        {
                            if (xoh.modeList != null && xoh.modeList.Count > 0)
                            {
                                if (xoh.modeList.Any(x => x.mode == "VitalSign"))
                                {
                                    results.Add(xoh.value);
                                }
                            }
                        });
                    }
                    else
                    {
                        var results = new List<string>();

                        foreach (var node in vitalsignsList.OrderBy(x => x.node.name))
                        {
                            if (node.node.isDefault != null)
                            {
                                if ((bool) node.node.isDefault)
                                {
                                    results.Add(node.node.code);
                                }
                            }
                        }
                    }

                    DashboardDentalParameters.Clear();
                    DashboardDentalBigTileParameters.Clear();
                    DashboardDentalMediumTileParameters.Clear();

                    // Tiles are added one at a time in VS_Settings order, which is the catalogue
                    // order. Each tile awaits its own service calls, so one slow call delays every
                    // later tile.
                    if (VS_Settings != null && VS_Settings.Count > 0)
                    {
                        foreach (var xoh in VS_Settings)
                        {
                            await SetUpVitalSign(xoh.value);
                        }
                    }
                    else
                    {
                        // With no enabled entries, the default entries are loaded instead, sorted
                        // by name. An isDefault of null counts as not default.
                        foreach (var node in vitalsignsList.OrderBy(x => x.node.name))
                        {
                            if (node.node.isDefault != null)
                            {
                                if ((bool) node.node.isDefault)
                                {
                                    await SetUpVitalSign(node.node.code);
                                }
                            }
                        }
                    }

                    // Rebuilds the shared code-to-name map from the whole catalogue, enabled or
                    // not. When a code repeats, the first name is kept.
                    CacheStorageHelper.VitalSignsList.Clear();
                    vitalsignsList.ForEach(x =>
                    {
                        if (!CacheStorageHelper.VitalSignsList.ContainsKey(x.node.code))
                        {
                            CacheStorageHelper.VitalSignsList.Add(x.node.code, x.node.name);
                        }
                    });
                }
                else
                {
                    // One-tile refresh. If no catalogue has been loaded, or the selected code is
                    // missing from it, nothing on screen changes.
                    if (vitalsignsList != null)
                    {
                        // This lookup matches the code exactly, including case, unlike the
                        // case-insensitive lookup in SetUpVitalSign.
                        VitalSignsModel.Edge vsSettings = vitalsignsList.Find(x => x.node.code == CacheStorageHelper.LatestVitalSignSelected);
                        if (vsSettings != null)
                        {
                            List<Parameter> listforobesrvation = new List<Parameter>();
                            Parameter vsForObservation = new Parameter();
                            // Collects the observation parameters for each vital sign: first its
                            // components that have a LegacyGUID and a code different from the
                            // tile's own code, then the vital sign itself when it has a code.
                            if (vsSettings.node.VitalSigns.Count > 0)
                            {
                                foreach (var vitalSigns in vsSettings.node.VitalSigns)
                                {
                                    if (vitalSigns.VitalSignsComponents.Count > 0)
                                    {
                                        foreach (var component in vitalSigns.VitalSignsComponents)
                                        {
                                            if (component.LegacyGUID != null && !string.IsNullOrEmpty(component.Code) && vsSettings.node.code != component.Code)
                                            {
                                                vsForObservation = new Parameter();
                                                vsForObservation.code = component.Code;
                                                vsForObservation.parameterId = component.LegacyGUID;
                                                listforobesrvation.Add(vsForObservation);
                                            }
                                        }
                                    }

                                    if (vitalSigns != null && !string.IsNullOrEmpty(vitalSigns.Code))
                                    {
                                        vsForObservation = new Parameter();
                                        vsForObservation.code = vitalSigns.Code;
                                        vsForObservation.parameterId = vitalSigns.LegacyGUID;
                                        listforobesrvation.Add(vsForObservation);
                                    }
                                }
                            }

                            // The list goes to the observations service as a JSON array of objects
                            // with code and parameterId.
                            string modelForObservation = JsonConvert.SerializeObject(listforobesrvation);
                            VitalSignsHealthItems _observationData = await ServiceManager.Instance.ObservationsService.GetObservationRecordTileDetails(vsSettings.node.code, modelForObservation, SelectedProfileId);
                            // A null result leaves the old tile in place.
                            if (_observationData != null)
                            {
                                // The refreshed tile takes the place of the one shown for its code.
                                foreach (var shown in DashboardDentalParameters.Where(t => t.VitalCode == vsSettings.node.code).ToList())
                                {
                                    // The same wrapper object sits in both the list and big-tile
                                    // collections, so one reference removes it from each.
                                    DashboardDentalParameters.Remove(shown);
                                    DashboardDentalBigTileParameters.Remove(shown);
                                }
                                // Medium cards carry the code in VSCode rather than VitalCode, so
                                // they are matched separately.
                                foreach (var shown in DashboardDentalMediumTileParameters.Where(t => t.VSCode == vsSettings.node.code).ToList())
                                    DashboardDentalMediumTileParameters.Remove(shown);
                                // The rebuilt tile is appended at the end of each collection, so a
                                // refreshed tile moves after the others.
                                await SetUpVitalSign(vsSettings.node.code, _observationData);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "GetHealthParameters");
            }

        }

        /// <summary>
        /// The load skeleton tiles.
        /// </summary>
        private void LoadSkeletonTiles()
        {
            try
            {
                // Clears the three collections and fills them with busy placeholders until real
                // tiles are added.
                DashboardDentalParameters.Clear();
                DashboardDentalBigTileParameters.Clear();
                DashboardDentalMediumTileParameters.Clear();
                // One placeholder instance of each kind is added repeatedly, so every placeholder
                // row shares the same two objects.
                VitalSignsCarouselItems _carousel = new VitalSignsCarouselItems();
                VitalSignHealthItems _big = new VitalSignHealthItems();
                _big.DentalCarouselListItems = new ObservableCollection<VitalSignsCarouselItems>()
                        {
                        new VitalSignsCarouselItems()
                        {
                            // Placeholder cards have empty codes, so the one-tile refresh, which
                            // matches by code, never removes them.
                            IsBusy = true,VSCode = "", IsBasicTileVisible = true,VSUrl = "",CategoryTile = "",TileDateTime = null
                            }
                        };
                _big.DentalBigTileCarouselListItems = new ObservableCollection<VitalSignsCarouselItems>()
                        {
                        new VitalSignsCarouselItems()
                        {
                            IsBusy = true,VSCode = "", IsBasicTileVisible = true
                            }
                        };
                _carousel.IsBusy = true;

                _big.IsBusy = false;
                // Count: one placeholder for each setting whose modes do not include 'VitalSign',
                // plus one more added below. For example, three 'Dental' settings give four
                // placeholders in each collection, and no settings at all give four plus one,
                // which is five.
                if (VS_Settings != null && VS_Settings.Count > 0)
                {
                    foreach (var xoh in VS_Settings)
                    {
                        if (!xoh.modeList.Any(x => x.mode == "VitalSign"))
                        {
                            DashboardDentalParameters.Add(_big);
                            DashboardDentalBigTileParameters.Add(_big);
                            DashboardDentalMediumTileParameters.Add(_carousel);
                        }

                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        DashboardDentalParameters.Add(_big);
                        DashboardDentalBigTileParameters.Add(_big);
                        DashboardDentalMediumTileParameters.Add(_carousel);
                    }
                }
                DashboardDentalParameters.Add(_big);
                DashboardDentalBigTileParameters.Add(_big);
                DashboardDentalMediumTileParameters.Add(_carousel);
            }
            catch (Exception exception)
            {
                AppCenterHelper.TrackCrashes(exception, "DashboardViewModel", "LoadSkeletonTiles");
            }
        }

        /// <summary>
        /// The set up vital sign.
        /// </summary>
        /// <param name="vsCode">The vs code.</param>
        /// <param name="_observationData">The observation data.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task SetUpVitalSign(string vsCode, VitalSignsHealthItems _observationData = null)
        {
            try
            {
                // Finds the catalogue entry case-insensitively, so 'xrays' matches 'XRays'. A code
                // missing from the catalogue adds no tile. A null catalogue makes Find throw into
                // the catch.
                VitalSignsModel.Edge currentVitalSignSelection = vitalsignsList.Find(x =>
                       String.Equals(x.node.code, vsCode,
                       StringComparison.InvariantCultureIgnoreCase));
                string _imageUrl = string.Empty;
                string TileName = string.Empty;
                string TileCode = string.Empty;

                if (currentVitalSignSelection != null)
                {
                    // The icon address is a fixed image-host prefix followed by the icon's url. An
                    // entry with no icon gets an empty string.
                    _imageUrl = currentVitalSignSelection.node.VitalsignIcon != null
                        ? "https://pimcore.example" + currentVitalSignSelection.node.VitalsignIcon.url :
                        string.Empty;

                    // Name lookup: first, the translation of the matching vital sign's first
                    // localized key, with spaces removed. If that translation is empty, or there
                    // is no key or no matching vital sign, the node name with spaces removed is
                    // translated instead. For example, a node 'Wisdom Teeth' without a key is
                    // looked up as 'WisdomTeeth'.
                    VitalSignsModel.VitalSign vitalsignname = currentVitalSignSelection.node.VitalSigns.Find(x =>
                                               String.Equals(x.Code, currentVitalSignSelection.node.code,
                                               StringComparison.InvariantCultureIgnoreCase));
                    if (vitalsignname != null && vitalsignname.LocalizedInfo.Count > 0)
                    {
                        var result = vitalsignname.LocalizedInfo[0].weblatekey;

                        if (result != null && !string.IsNullOrEmpty(result.ToString()))
                        {
                            var transvitalsignname = translator1.GetTranslation(result.ToString().Replace(" ", ""));
                            if (!string.IsNullOrEmpty(transvitalsignname))
                            {
                                TileName = transvitalsignname;
                            }
                            else
                            {
                                TileName = translator1.GetTranslation(currentVitalSignSelection.node.name.Replace(" ", ""));
                            }
                        }
                        else
                        {
                            TileName = translator1.GetTranslation(currentVitalSignSelection.node.name.Replace(" ", ""));
                        }
                    }
                    else
                    {
                        TileName = translator1.GetTranslation(currentVitalSignSelection.node.name.Replace(" ", ""));
                    }
                    // TileCode takes the catalogue's own casing, not the casing of the vsCode
                    // argument.
                    TileCode = currentVitalSignSelection.node.code;
                }

                // Stays 0 unless one of the data branches below calls TileActions.
                int VSActionWidth = 0;
                if (currentVitalSignSelection != null)
                {
                    // Only entries whose Panelgroup is exactly 'Dental' produce a tile here. Any
                    // other panel group adds nothing to the collections.
                    if (currentVitalSignSelection.node.Panelgroup != null)
                    {
                        if (currentVitalSignSelection.node.Panelgroup.Equals("Dental"))
                        {
                            // oVitalSign goes into the list and big-tile collections, and
                            // oVitalSignList into the medium-tile collection.
                            DashboardViewModel.VitalSignHealthItems oVitalSign = new DashboardViewModel.VitalSignHealthItems();
                            oVitalSign.AccountId = SelectedProfileId;

                            DashboardViewModel.VitalSignsCarouselItems oVitalSignList = new DashboardViewModel.VitalSignsCarouselItems();
                            // The medium card gets name, code and icon now; its date, note and
                            // visibility flags are set after the data branch below.
                            oVitalSignList.CategoryTile = TileName;
                            oVitalSignList.VSCode = TileCode;
                            oVitalSignList.VSUrl = _imageUrl;
                            DateTime? time = null;
                            // Starts true and turns false only when a dated latest item is found,
                            // so an empty result keeps the no-data card.
                            bool _IsNoDataTileVisible = true;
                            string delimiter = ", ";
                            string _note = string.Empty;
                            // tileType picks one of four data sources: allergies, health
                            // conditions, dentist notes, or, for any other type, the medical files
                            // stored under the tile code.
                            if (currentVitalSignSelection.node.tileType == "Allergy")
                            {
                                AllergiesResponse allergyResults = await ServiceManager.Instance.AllergiessService.GetAllAllergiess(SelectedProfileId);
                                List<AllergyResponse> mergered = null;
                                if (allergyResults != null)
                                {
                                    // The three allergy lists are merged only when all three are
                                    // present. If any one is null, mergered stays null and the
                                    // tile is handled as empty.
                                    if ((allergyResults.drugAllergies != null) && (allergyResults.foodAllergies != null) && (allergyResults.otherAllergies != null))
                                    {
                                        mergered = allergyResults.drugAllergies
                                        .Concat(allergyResults.foodAllergies)
                                        .Concat(allergyResults.otherAllergies)
                                        .ToList();
                                    }
                                }

                                // A missing or empty result offers only the Add action.
                                if (allergyResults == null || mergered == null || mergered.Count == 0)
                                {
                                    VSActionWidth = TileActions(TileCode, isNull: true);
                                }
                                else
                                {
                                    VSActionWidth = TileActions(TileCode, isNull: false);
                                    if (mergered.Count > 0)
                                    {
                                        var sortedResponse = mergered;
                                        // Comparing y against x sorts newest first. sortedResponse
                                        // is the same list object as mergered, so the note below
                                        // is joined in that order too.
                                        sortedResponse.Sort((x, y) => y.modifiedOn.CompareTo(x.modifiedOn));

                                        // dates are already in descending order at this point
                                        var latestDate = sortedResponse[0].modifiedOn;
                                        // An exception from this conversion ends the method in the
                                        // outer catch, so this tile is not added at all.
                                        time = Convert.ToDateTime(latestDate);
                                        _IsNoDataTileVisible = false;
                                    }
                                    // Joins the allergy names with ", ", for example 'Peanut,
                                    // Penicillin'.
                                    _note = mergered != null ? mergered.Select(i => i.allergiesNames).Aggregate((i, j) => i + delimiter + j) : string.Empty;
                                }
                                
                                AppCenterHelper.AddTrackEvent($"{TileCode} - Loaded Allergy in Dashboard");
                            }
                            else if (currentVitalSignSelection.node.tileType == "HealthCondition")
                            {
                                // The saved culture preference, or null when none is saved, is
                                // passed as the language for the condition names.
                                var lage = Microsoft.Maui.Storage.Preferences.Get("LanguageCulture", null);
                                var healthConditions =
                                    await ServiceManager.Instance.HealthServices.GetHealthConditions(
                                        SelectedProfileId, lage);
                                if (healthConditions == null)
                                {
                                    VSActionWidth = TileActions(TileCode, isNull: true);
                                }
                                else
                                {
                                    // Zero items is handled like a null response: only the Add
                                    // action is offered and the no-data card stays.
                                    if (healthConditions.Items.Count == 0)
                                    {
                                        VSActionWidth = TileActions(TileCode, isNull: true);
                                    }
                                    else
                                    {
                                        VSActionWidth = TileActions(TileCode, isNull: false);
                                        if (healthConditions.Items.Count > 0)
                                        {
                                            // Same newest-first in-place sort as in the allergy
                                            // branch, applied to the service's Items list.
                                            var sortedResponse = healthConditions.Items;
                                            sortedResponse.Sort((x, y) => y.ModifiedOn.CompareTo(x.ModifiedOn));

                                            // dates are already in descending order at this point
                                            var latestDate = sortedResponse[0].ModifiedOn;
                                            time = Convert.ToDateTime(latestDate);
                                            _IsNoDataTileVisible = false;
                                        }

                                        // The note lists the condition names in the sorted order,
                                        // separated by commas.
                                        _note = healthConditions.Items != null
                                            ? healthConditions.Items.Select(i => i.HealthConditionName)
                                                .Aggregate((i, j) => i + delimiter + j)
                                            : string.Empty;
                                    }
                                }
                                
                                AppCenterHelper.AddTrackEvent($"{TileCode} - Loaded HealthCondition in Dashboard");
                            }
                            else if (currentVitalSignSelection.node.tileType == "DentistNote")
                            {
                                // The _dentalApi getter creates a fresh client for this one call.
                                var temp = await _dentalApi.GetDentalNotesAsyncWithHttpInfo(SelectedProfileId);
                                if (temp == null || temp.Data == null || temp.Data.DentalNotes == null ||
                                    temp.Data.DentalNotes.Count == 0)
                                {
                                    VSActionWidth = TileActions(TileCode, isNull: true);
                                }
                                else
                                {
                                    VSActionWidth = TileActions(TileCode, isNull: false);
                                    if (temp.Data.DentalNotes.Count > 0)
                                    {
                                        var sortedResponse = temp.Data.DentalNotes;
                                        // Orders the notes by comparing their date strings, newest
                                        // first. The first note after the sort supplies the tile's
                                        // date.
                                        sortedResponse.Sort((x, y) => y.DateOfNoteStr.CompareTo(x.DateOfNoteStr));

                                        // dates are already in descending order at this point
                                        var latestDate = sortedResponse[0].DateOfNoteStr;
                                        time = Convert.ToDateTime(latestDate);
                                        _IsNoDataTileVisible = false;
                                    }

                                    // The note lists the file names of the dental notes, in the
                                    // sorted order.
                                    _note = temp.Data.DentalNotes != null
                                        ? temp.Data.DentalNotes.Select(i => i.FileName).Aggregate((i, j) => i + delimiter + j)
                                        : string.Empty;
                                }
                                AppCenterHelper.AddTrackEvent($"{TileCode} - Loaded DentistNote in Dashboard");
                            }
                            else
                            {
                                // Any other tile type reads the medical files stored under the
                                // tile's code for the selected profile.
                                var temp = await ServiceManager.Instance.MedicalRecordService.GetMedicalFilesByName(SelectedProfileId, TileCode);
                                if (temp == null)
                                {
                                    VSActionWidth = TileActions(TileCode, isNull: true);
                                }
                                else
                                {
                                    VSActionWidth = TileActions(TileCode, isNull: false);
                                    // An empty array still counts as data for the action buttons
                                    // (isNull false), but it keeps the no-data card and an empty
                                    // note.
                                    if (temp.Length > 0)
                                    {
                                        var sortedResponse = temp.ToList();
                                        sortedResponse.Sort((x, y) => y.DateOfRecord.CompareTo(x.DateOfRecord));

                                        // dates are already in descending order at this point
                                        var latestDate = sortedResponse[0].DateOfRecord;
                                        time = Convert.ToDateTime(latestDate);
                                        _IsNoDataTileVisible = false;
                                    }

                                    _note = temp.Length > 0
                                        ? temp.ToList().Select(i => i.DisplayName)
                                            .Aggregate((i, j) => i + delimiter + j)
                                        : string.Empty;
                                }
                                AppCenterHelper.AddTrackEvent($"{TileCode} - Loaded MedicalRecordService in Dashboard");
                            }

                            // The list layout gets two cards per tile: a basic card with name,
                            // icon and date, and a detail card that shows the note or the no-data
                            // state.
                            oVitalSign.DentalCarouselListItems = new ObservableCollection<VitalSignsCarouselItems>()
                            {
                                new VitalSignsCarouselItems()
                                {
                                    IsBusy = false,VSCode = TileCode,IsBasicTileVisible=true,VSUrl = _imageUrl,CategoryTile = TileName,
                                    TileDateTime = time, IsDetailTileVisible = false, DentalItemTappedCommand = DentalItemTappedCommand
                                },
                                new VitalSignsCarouselItems()
                                {
                                    VSCode = TileCode,
                                    IsBasicTileVisible =false,
                                    VSUrl = _imageUrl,
                                    IsDetailTileVisible = !_IsNoDataTileVisible,
                                    IsNoDataTileVisible = _IsNoDataTileVisible,
                                    TileDateTime = time,
                                    Description = _note, IsNormalTile = true,
                                    DentalItemTappedCommand = DentalItemTappedCommand,
                                    CategoryTile = TileName,
                                }
                            };

                            // The big-tile layout gets the same two cards, and its detail card
                            // also carries the actionsOnTile buttons and the width from this
                            // tile's TileActions call.
                            oVitalSign.DentalBigTileCarouselListItems = new ObservableCollection<VitalSignsCarouselItems>()
                            {
                                new VitalSignsCarouselItems
                                {
                                IsBusy = false,VSCode = TileCode,IsBasicTileVisible=true,VSUrl = _imageUrl,CategoryTile = TileName,
                                TileDateTime = time,isNoDataBoxview = !_IsNoDataTileVisible, IsDetailTileVisible = false, DentalItemTappedCommand = DentalItemTappedCommand
                                },
                                new VitalSignsCarouselItems
                                {
                                    VSCode = TileCode,IsBasicTileVisible=false,VSUrl = _imageUrl,
                                    IsDetailTileVisible = !_IsNoDataTileVisible,
                                    IsNoDataTileVisible = _IsNoDataTileVisible,isActionVisible = true,
                                    TileDateTime = time,
                                    Description = _note, IsNormalTile = true,
                                    VSBigTileWidth = VSActionWidth, VSBigTileItemSource = actionsOnTile, DentalItemTappedCommand = DentalItemTappedCommand,
                                    CategoryTile = TileName
                                }
                            };
                            // The medium card shows a single card, so it takes the detail state
                            // directly.
                            oVitalSignList.TileDateTime = time;
                            oVitalSignList.Description = _note;
                            oVitalSignList.IsNormalTile = true;
                            oVitalSignList.IsNoDataTileVisible = _IsNoDataTileVisible;
                            oVitalSignList.IsDetailTileVisible = !_IsNoDataTileVisible;
                            oVitalSignList.DentalItemTappedCommand = DentalItemTappedCommand;
                            oVitalSign.ModifiedOn = time;
                            // VitalCode on this wrapper, and VSCode on the medium card, are what
                            // the one-tile refresh in GetHealthParameters matches when it removes
                            // this tile later.
                            oVitalSign.VitalCode = TileCode;
                            oVitalSign.IsBusy = false;
                            IsVisibleTabview = false;
                            DashboardDentalParameters.Add(oVitalSign);
                            DashboardDentalBigTileParameters.Add(oVitalSign);
                            DashboardDentalMediumTileParameters.Add(oVitalSignList);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "SetUpVitalSign");
            }
        }

        /// <summary>
        /// The tile actions.
        /// </summary>
        /// <param name="tileCode">The tile code.</param>
        /// <param name="isNull">The is null.</param>
        /// <returns>The <see cref="int"/>.</returns>
        public int TileActions(string tileCode, bool isNull = false)
        {
            try
            {
                // Returns the width of the action strip. Each action counts 97 when there are more
                // than two, 92 when there are two, and 85 when there is one or none. For example,
                // three actions give 291, two give 184, one gives 85 and none gives 0.
                int VSActionWidth = 0;
                // Replaces the actionsOnTile field on every call. SetUpVitalSign reads that field
                // for the tile it is building.
                actionsOnTile = new ObservableCollection<LargeTileItemSelect>();
                if (isNull)
                {
                    // With no data, the only action is Add, with the tile code as id and
                    // DentalTileActionCommand attached, so this branch always returns 85.
                    actionsOnTile = new ObservableCollection<LargeTileItemSelect>()
                    {
                        new LargeTileItemSelect(){ VSBigTileActionIcon = "addvitalsign.png" , id = tileCode, VSBigTileAction = "Add" , DentalTileActionCommand = DentalTileActionCommand},
                    };
                    if (actionsOnTile.Count > 2)
                    {
                        VSActionWidth = actionsOnTile.Count() * 97;
                    }
                    else if (actionsOnTile.Count > 1)
                    {
                        VSActionWidth = actionsOnTile.Count() * 92;
                    }
                    else
                    {
                        VSActionWidth = actionsOnTile.Count() * 85;
                    }

                }
                else
                {
                    actionsOnTile = new ObservableCollection<LargeTileItemSelect>();
                    // With data, the actions come from the first panel tab's newAction list for
                    // the tile's catalogue entry. A code missing from the catalogue makes
                    // vsSetting null, the next line throws, and the catch returns 0 with
                    // actionsOnTile left empty.
                    var vsSetting = vitalsignsList.Find(x => x.node.code == tileCode);
                    if (vsSetting.node.PanelTabs != null)
                    {
                        if (vsSetting.node.PanelTabs.Count > 0)
                        {
                            foreach (var newAction in vsSetting.node.PanelTabs[0].newAction)
                            {
                                var vitalsignobj = new LargeTileItemSelect();
                                vitalsignobj.id = tileCode;
                                vitalsignobj.VSBigTileActionIcon =
                                    "https://pimcore.example/" + newAction.Icon.fullpath;
                                vitalsignobj.VSBigTileAction = newAction.Action;
                                vitalsignobj.DentalTileActionCommand = DentalTileActionCommand;
                                actionsOnTile.Add(vitalsignobj);
                            }
                        }
                    }
                    if (actionsOnTile.Count > 2)
                    {
                        VSActionWidth = actionsOnTile.Count() * 97;
                    }
                    else if (actionsOnTile.Count > 1)
                    {
                        VSActionWidth = actionsOnTile.Count() * 92;
                    }
                    else
                    {
                        VSActionWidth = actionsOnTile.Count() * 85;
                    }
                }

                return VSActionWidth;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "TileActions");
                return 0;
            }
        }

        /// <summary>
        /// The vs health item tapped async.
        /// </summary>
        /// <param name="vsCode">The vs code.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task VSHealthItemTapped(string vsCode)
        {
            try
            {
                AppCenterHelper.AddTrackEvent($"{vsCode} Clicked Under Vital Signs Tab in Dashboard");
                // A null code only logs the tap event.
                if (vsCode != null)
                {
                    // Stores the code as LatestVitalSignSelected before navigating, so a later
                    // graph refresh can update just this tile when the dashboard loads again.
                    CacheStorageHelper.IsVSOpen = true;
                    // The code is URL-decoded only for this comparison, so
                    // 'Intermittent%20Fasting' also opens the IF viewer. The stored and passed
                    // code keep their encoded form.
                    if (HttpUtility.UrlDecode(vsCode).Equals("Intermittent Fasting"))
                    {
                        CacheStorageHelper.LatestVitalSignSelected = vsCode;
                        await _navigationService.NavigateAsync("IFViewer");
                    }
                    else
                    {
                        CacheStorageHelper.LatestVitalSignSelected = vsCode;
                        await _navigationService.NavigateAsync(
                            "GraphViewPage",
                            new NavigationParameters
                            {
                                {"healthParameter",vsCode}
                            });
                    }
                }

            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "VSHealthItemTapped");
            }
        }
        /// <summary>
        /// The v s tile add action async.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        private async Task VSTileAddAction(LargeTileItemSelect item)
        {
            try
            {
                // Sets LatestVitalSignSelected first, so a later graph refresh targets this tile.
                // A null item throws here, and the catch logs it.
                CacheStorageHelper.LatestVitalSignSelected = item.id;
                // 'Add' and 'Edit' match in any letter case and open the entry form with
                // GoBackToDash true. Any other action opens the graph page, which receives the
                // tile id as its GoBackToDash value instead of a bool.
                if (string.Equals(item.VSBigTileAction, "Add", StringComparison.OrdinalIgnoreCase) || string.Equals(item.VSBigTileAction, "Edit", StringComparison.OrdinalIgnoreCase))
                {
                    await _navigationService.NavigateAsync(
                                "AddVitalsView",
                                new NavigationParameters
                                {
                                    {"healthParameter",item.id},
                                    {"VsAction",item.VSBigTileAction},
                                    {"VsRecordNumber",item.recordnumber},
                                    {"GoBackToDash", true}
                                });
                }
                else
                {
                    await _navigationService.NavigateAsync(
                    "GraphViewPage",
                    new NavigationParameters
                    {
                        {"VitalSignCode",item.id},
                        {"VsAction",item.VSBigTileAction},
                        {"GoBackToDash",item.id}
                    });
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "VSTileAddAction");
            }
        }

        /// <summary>
        /// The dental item tapped async.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        private async Task DentalItemTapped(VitalSignsCarouselItems item)
        {
            try
            {
                // Writes the 'dental' preference only when the key is missing, so an existing
                // value is never overwritten here.
                if (!Preferences.ContainsKey("dental")) Preferences.Set("dental", "true");
                AppCenterHelper.AddTrackEvent($"{item.CategoryTile} Clicked Under Dental Tab in Dashboard");

                // Routing uses the exact, case-sensitive code. The eight folder codes open the
                // records list for that folder; 'dentistNote', 'healthCondition' and 'allergy'
                // open their own pages; any other code only logs the tap.
                if (item.VSCode.Equals("BiochemReports") || item.VSCode.Equals("Braces") || item.VSCode.Equals("Crowns") || item.VSCode.Equals("Charts") || item.VSCode.Equals("Implants") || item.VSCode.Equals("WisdomTeeth") || item.VSCode.Equals("XRays") || item.VSCode.Equals("Notes"))
                {
                    await _navigationService.NavigateAsync(
                    "MedicalCaseRecordsList",
                    new NavigationParameters
                    {
                        {"FolderName", item.VSCode},
                        {
                            "permission", new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature()
                            {
                                FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords,
                                IsEnabled = true
                            }
                        }
                    });
                }
                else if (item.VSCode.Equals("dentistNote"))
                {
                    // The inner catch has no body, so an exception from this navigation never
                    // reaches the outer crash logging.
                    try
                    {
                        var hm = new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature();
                        hm.FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature
                            .FeatureEnumEnum.MedicalRecords;
                            hm.IsEnabled = true;
                        await _navigationService.NavigateAsync(
                            "DentalNotes",
                            new NavigationParameters
                            {
                                {
                                    "permission", new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature()
                                    {
                                        FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords,
                                        IsEnabled = true
                                    }
                                }
                            });
                    }
                    catch (Exception)
                    {
                    }
                }
                else if (item.VSCode.Equals("healthCondition"))
                {
                    // Opens through the popup navigator, on top of the dashboard, instead of
                    // pushing a page.
                    await popupNavigation.NavigateAsync("HealthConditionsPopup");
                }
                else if (item.VSCode.Equals("allergy"))
                {
                    AppCenterHelper.AddTrackEvent("Start Add Allergies in Dental");
                    await _navigationService.NavigateAsync("Allergies");
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "DentalItemTapped");
            }
        }

        /// <summary>
        /// The dental tile action async.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        private async Task DentalTileAction(LargeTileItemSelect item)
        {
            try
            {
                // Same routing as DentalItemTapped, but keyed on the action's id, which
                // TileActions sets to the tile code. The action text is not consulted, so every
                // button on one tile leads to the same page.
                if (!Preferences.ContainsKey("dental")) Preferences.Set("dental", "true");
                AppCenterHelper.AddTrackEvent($"{item.id} Clicked Under Dental Tab in Dashboard");
                if (item.id.Equals("BiochemReports") || item.id.Equals("Braces") || item.id.Equals("Crowns") || item.id.Equals("Charts") || item.id.Equals("Implants") || item.id.Equals("WisdomTeeth") || item.id.Equals("XRays") || item.id.Equals("Notes"))
                {
                    var temp = new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature();
                    temp.FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords;
                    temp.IsEnabled = true;
                    await _navigationService.NavigateAsync(
                        "MedicalCaseRecordsList",
                        new NavigationParameters
                        {
                            {"FolderName", item.id},
                            {"permission", new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature()
                            {
                                FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords,
                                IsEnabled = true
                            }}
                        });
                }
                else if (item.id.Equals("dentistNote"))
                {
                    var temp = new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature();
                    temp.FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords;
                    temp.IsEnabled = true;
                    await _navigationService.NavigateAsync(
                        "DentalNotes",
                        new NavigationParameters
                        {
                            {
                                "permission", new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature()
                                {
                                    FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords,
                                    IsEnabled = true
                                }
                            }
                        });
                }
                else if (item.id.Equals("healthCondition"))
                {
                    await popupNavigation.NavigateAsync("HealthConditionsPopup");
                }
                else if (item.id.Equals("allergy"))
                {
                    AppCenterHelper.AddTrackEvent("Start Add Allergies in Dental");
                    await _navigationService.NavigateAsync("Allergies");
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "DentalItemTapped");
            }
        }

        private async Task GetFeedNotification()
        {
            // Only a true result changes anything: it sets the feed badge color and clears its
            // text, both in the cache and on the bottom bar. False leaves the previous badge
            // state. There is no try here, so an exception propagates into CallAllFunctions.
            var wordpressBadgeNotificationsResponse = await ServiceManager.Instance.FeedsServices.GetFeedsNotificationByAccountId(CacheStorageHelper.SignedInInAccountId());
            if (wordpressBadgeNotificationsResponse)
            {
                CacheStorageHelper.FeedsBadgeNoticationBackgroudColor = "#F25F5F";
                CacheStorageHelper.FeedsBadgeNoticationText = "";
                bottomNavigationBarViewModel.FeedBackgroudColor = "#F25F5F";
                bottomNavigationBarViewModel.FeedBadgeText = "";
            }
        }

        private async Task GetEmojiBlastNotification()
        {
            // The count arrives as text. "0" hides the chat badge (transparent color, empty text,
            // margins 0 and 0); any other text shows it with that text and margins -4.7 and 8;
            // null changes nothing. The cached text written here is what CallAllFunctions reads at
            // the start of its next pass.
            var emojiBlastBadgeNotificationsResponse = await ServiceManager.Instance.EmojiBlastServices.GetEmojiBlastNotificationByAccountId(CacheStorageHelper.SignedInInAccountId(), false);

            if (emojiBlastBadgeNotificationsResponse != null)
            {
                if (emojiBlastBadgeNotificationsResponse.Equals("0"))
                {
                    CacheStorageHelper.EmojiBlastBadgeNoticationBackgroudColor = "Transparent";
                    CacheStorageHelper.ChatBadgeNoticationText = "";
                    bottomNavigationBarViewModel.EmojiBlastBackgroudColor = "Transparent";
                    bottomNavigationBarViewModel.ChatBadgeText = "";
                    bottomNavigationBarViewModel.MarginBottom = 0;
                    bottomNavigationBarViewModel.MarginLeft = 0;
                }
                else
                {
                    CacheStorageHelper.EmojiBlastBadgeNoticationBackgroudColor = "#F25F5F";
                    CacheStorageHelper.ChatBadgeNoticationText = emojiBlastBadgeNotificationsResponse;
                    bottomNavigationBarViewModel.EmojiBlastBackgroudColor = "#F25F5F";
                    bottomNavigationBarViewModel.ChatBadgeText = emojiBlastBadgeNotificationsResponse;
                    bottomNavigationBarViewModel.MarginBottom = -4.7;
                    bottomNavigationBarViewModel.MarginLeft = 8;
                }
            }
        }

        /// <summary>
        /// Command to show ShortCut PopUp page
        /// </summary>
        public async Task ShortCut()
        {
            await popupNavigation.NavigateAsync("ShortCutsLandingPagePopUp");
        }

        /// <summary>
        /// Command to show Subscription
        /// </summary>
        public async Task OpenSubscription()
        {
            await _navigationService.NavigateAsync("SubscriptionWebView");
        }

        /// <summary>
        /// Command to show User Profile Page
        /// </summary>
        public async Task MyUserProfile()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard: Profile Picture Clicked ");
                await _navigationService.NavigateAsync("MyUserProfile");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyUserProfile");
            }
        }

        /// <summary>
        /// Command to show switch Accounts Page
        /// </summary>
        private async Task SwitchAccounts()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard: Switch Account Button Clicked");
                await _navigationService.NavigateAsync("MyFamilyPage");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "SwitchAccounts");
            }
        }

        /// <summary>
        /// Command to show User Profile Page from setting
        /// </summary>
        public async Task MyUserProfileFromSetting()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.: ButtonClick: Profile Image");
                // Sets the cached privacy-setting flag before opening the profile, which
                // MyUserProfile does not, so the same page opens with that flag set.
                CacheStorageHelper.IsPrivacySettingVisable = true;
                await _navigationService.NavigateAsync("MyUserProfile");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyUserProfile");
            }
        }

        /// <summary>
        /// Command to show Medical Records Page
        /// </summary>
        async Task MyRecords()
        {
            try
            {
                // Each shortcut handler logs its button event first and then navigates with a
                // relative key, which Prism pushes on top of the dashboard.
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: Records");
                await _navigationService.NavigateAsync("SelectRecordType");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyRecords");
            }
        }

        /// <summary>
        /// Command to show Physician Page
        /// </summary>
        async Task MyPhysicians()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: Doctors");
                await _navigationService.NavigateAsync("DrSearchWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyPhysicians");
            }
        }

        /// <summary>
        /// Command to show Growthbook Page
        /// </summary>
        async Task MyGrowthbook()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: Growthbook");
                await _navigationService.NavigateAsync("GrowthbookWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyPhysicians");
            }
        }

        /// <summary>
        /// Command to show Medicine Page
        /// </summary>
        async Task MedicinesList()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: Medicine ");
                await _navigationService.NavigateAsync(
                "MedicinesList",
                new NavigationParameters {{"LoadData", true}});
                // Runs only after the navigation returns. A failing navigation skips it and leaves
                // UserCanAct unchanged.
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MedicinesList");
            }
        }

        /// <summary>
        /// The get persons basic profile informations async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        async Task GetPersonsBasicProfileInformations()
        {
            try
            {
                // The person is fetched from the service only while IsAPICallRequired is set, and
                // then the flag is cleared. Otherwise the cached profile is reused, so profile
                // changes show only after something sets the flag again.
                if (CacheStorageHelper.IsAPICallRequired)
                {
                    CacheStorageHelper.UserInfo = await ServiceManager.Instance.PersonService.GetSignedInUserInforamtionNew(true);
                    CacheStorageHelper.IsAPICallRequired = false;
                }
                CurrentUserInfoNew data = CacheStorageHelper.UserInfo;
                if (data != null)
                {
                    if (data.person.IsBlocked || data.person.IsActive)
                    {
                        data = CacheStorageHelper.UserInfo;
                    }
                    // Popup choice: under 21 and active gives the consent popup, blocked or not.
                    // Otherwise, blocked gives the welcome-back confirmation. For example, a
                    // blocked, inactive 19-year-old gets the confirmation, because both consent
                    // checks need IsActive.
                    if (data.person.IsBlocked && data.person.Age < 21 && data.person.IsActive)
                    {
                        // The popup is awaited, and the fields below are still filled after it
                        // opens.
                        await popupNavigation.NavigateAsync("ConsentPopUp");
                    }
                    else if (data.person.Age < 21 && data.person.IsActive)
                    {
                        await popupNavigation.NavigateAsync("ConsentPopUp");
                    }
                    else if (data.person.IsBlocked)
                    {
                        await popupNavigation.NavigateAsync("ConfirmationPopup", new NavigationParameters { { "WelcomeBack", true } });
                    }
                    CacheStorageHelper.LoggedInEmailID = data.person.Email;
                    CurrentUserEmail = data.person.Email;
                    if (data.person.Gender != null)
                    {
                        // 'Male' must match exactly, case included. Any text containing 'other' in
                        // any case also means not female. Every other value, including an empty
                        // string, means female. A null gender also means female but leaves Gender
                        // unchanged.
                        if (data.person.Gender == "Male" || data.person.Gender.Contains("Other", StringComparison.OrdinalIgnoreCase))
                        {
                            CacheStorageHelper.IsFemale = false;
                        }
                        else
                        {
                            CacheStorageHelper.IsFemale = true;
                        }
                        Gender = data.person.Gender;
                    }
                    else
                    {
                        CacheStorageHelper.IsFemale = true;
                    }

                    if (data.person.PhotoUri != null)
                    {
                        // The profile photo is taken only while the cached or the bound picture is
                        // still empty, so a picture set earlier is not replaced.
                        if (CacheStorageHelper.ProfilePicture == string.Empty || ProfilePicture == string.Empty)
                        {
                            ProfilePicture = data.person.PhotoUri;
                        }
                    }

                    FirstName = translator1.GetTranslation("Welcome") + ", " + data.person.FirstName;
                    // The switch hint names the mode that is not active.
                    if (CacheStorageHelper.IsDental())
                    {
                        DentalSwitchText = translator1.GetTranslation("Vitalswitchinformation");
                    }
                    else
                    {
                        DentalSwitchText = translator1.GetTranslation("Dentalswitchinformation");
                    }
                    FamilyRole3Text = translator1.GetTranslation("FamilyRole3");
                    PageIntroFamilyTitleText = translator1.GetTranslation("PageIntroFamilyTitle");
                    WalletText = translator1.GetTranslation("Wallet");
                    ModetitleText = translator1.GetTranslation("Modetitle");
                    PregnancyfeatureText = translator1.GetTranslation("Pregnancyfeature");
                    PrivacySettingsText = translator1.GetTranslation("PrivacySettings");
                    LogoutText = translator1.GetTranslation("Logout");
                    DeviceText = translator1.GetTranslation("Connectdevice");
                    // Writes the bound picture back to the cache, which is what the emptiness
                    // check above compares on the next pass.
                    CacheStorageHelper.ProfilePicture = ProfilePicture;
                    CacheStorageHelper.DateOfBirth = data.person.dateOfBirth.ToString();
                }
                else if (data == null)
                {
                    // A missing profile ends the session through Logout, which navigates to the
                    // loading page.
                    await Logout();
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "GetPersonsBasicProfileInformations");
            }
        }

        /// <summary>
        /// Command to show Health Condition Reminders Page
        /// </summary>
        private async Task MyHealthReminders()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: Reminder");
                await _navigationService.NavigateAsync("RemindersWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyHealthReminders");
            }
        }

        /// <summary>
        /// Command to show Quick Share Page
        /// </summary>
        private async Task QuckShare()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: QuickShare");
                await _navigationService.NavigateAsync("QSWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "QuckShare");
            }
        }

        /// <summary>
        /// Command to show Period Tracker Page
        /// </summary>
        private async Task PeriodTracker()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: PeriodTracker");
                await _navigationService.NavigateAsync("PeriodTrackerWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "PeriodTracker");
            }
        }

        /// <summary>
        /// The select health parameters async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        private async Task SelectHealthParameters()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.VitalSign: ButtonClick: Plus : <vitalsign>");
                // Passes the loaded catalogue and settings, so this is meant for after
                // GetHealthParameters has run; before that, both values are null.
                await _navigationService.NavigateAsync(
               "HealthParametersList",
               new NavigationParameters
               {
                    { "VitalSignsList",vitalsignsList },
                    { "VitalSignsSettings",VS_Settings }
               });
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "SelectHealthParameters");
            }
        }

        private void FillDashboardCarousel()
        {
            try
            {
                // Female detection: Gender contains the translated 'Female' or the English
                // 'Female', compared in any case. An empty Gender counts as not female, so this
                // must run after GetPersonsBasicProfileInformations.
                bool femaleGender = false;
                if (!string.IsNullOrEmpty(Gender) && ((Gender.Contains(translator1.GetTranslation("Female"), StringComparison.OrdinalIgnoreCase)) || Gender.Contains("Female", StringComparison.OrdinalIgnoreCase)))
                {
                    femaleGender = true;
                }

                // Six layouts: female or not, combined with IVF enabled, pregnancy enabled, or
                // neither. IVF is checked first, so when both cached flags are set, the IVF layout
                // wins. Each CustomItems is one carousel page of up to three shortcuts, and only
                // the female layouts include the period tracker.
                if (!femaleGender)
                {
                    if (CacheStorageHelper.IsIVFMenuEnabled())
                    {
                        // Example: a user who is not female, with IVF enabled, gets three pages:
                        // Reminders, Records and IVF; QuickShare, Growth Book and Doctors; and
                        // Medicine alone.
                        CaourselComponents = new ObservableCollection<CustomItems>()
                        {
                                        new CustomItems{FirstImageGlyph = "y",SecondImageGlyph = "\uE81A",ThirdImageGlyph = "\uE82A",FirstCommand = MyHealthCommand,SecondCommand = MyRecordsCommand,ThiredCommand = IVFCommand,FirstTitle = "Reminders",SecondTitle = "Records",ThiredTitle = "IVF"},
                                        new CustomItems{FirstImageGlyph ="w",SecondImage="gb_icon.png",ThirdImageGlyph = "Q",FirstCommand = QuickShareCommand,SecondCommand = MyGrowthbookCommand,ThiredCommand = MyPhysiciansCommand,FirstTitle = "QuickShare",SecondTitle ="Growth Book",ThiredTitle = "Doctors"},
                                        new CustomItems{FirstImageGlyph ="d", FirstCommand = MyMedicineCommand, FirstTitle = "Medicine"}
                        };
                    }
                    else if (CacheStorageHelper.IsPregnancyMenuEnabled())
                    {
                        CaourselComponents = new ObservableCollection<CustomItems>()
                        {
                                        new CustomItems{FirstImageGlyph = "y",SecondImageGlyph = "\uE81A",ThirdImageGlyph = "\uE82B",FirstCommand = MyHealthCommand,SecondCommand = MyRecordsCommand,ThiredCommand = MothercareCommand,FirstTitle = "Reminders",SecondTitle = "Records",ThiredTitle = "Pregnancy"},
                                        new CustomItems{FirstImageGlyph ="w",SecondImage="gb_icon.png",ThirdImageGlyph = "Q",FirstCommand = QuickShareCommand,SecondCommand = MyGrowthbookCommand,ThiredCommand = MyPhysiciansCommand,FirstTitle = "QuickShare",SecondTitle ="Growth Book",ThiredTitle = "Doctors"},
                                        new CustomItems{FirstImageGlyph ="d", FirstCommand = MyMedicineCommand, FirstTitle = "Medicine"}
                        };
                    }
                    else
                    {
                        CaourselComponents = new ObservableCollection<CustomItems>()
                        {
                                        new CustomItems{FirstImageGlyph ="y", SecondImageGlyph = "\uE81A", ThirdImageGlyph = "w", FirstCommand = MyHealthCommand, SecondCommand = MyRecordsCommand, ThiredCommand = QuickShareCommand,FirstTitle = "Reminders", SecondTitle = "Records",ThiredTitle = "QuickShare"},
                                        new CustomItems{FirstImage = "gb_icon.png", SecondImageGlyph = "Q", ThirdImageGlyph = "d",FirstCommand = MyGrowthbookCommand,SecondCommand = MyPhysiciansCommand,ThiredCommand = MyMedicineCommand,FirstTitle = "Growth Book",SecondTitle ="Doctors",ThiredTitle = "Medicine"}
                        };
                    }
                }
                else
                {
                    if (CacheStorageHelper.IsIVFMenuEnabled())
                    {
                        CaourselComponents = new ObservableCollection<CustomItems>()
                        {
                                        new CustomItems{FirstImageGlyph = "y",SecondImageGlyph = "\uE81A",ThirdImageGlyph = "\uE82A",FirstCommand = MyHealthCommand,SecondCommand = MyRecordsCommand,ThiredCommand = IVFCommand,FirstTitle = "Reminders",SecondTitle = "Records",ThiredTitle = "IVF"},
                                        new CustomItems{FirstImageGlyph ="w",SecondImage="gb_icon.png",ThirdImageGlyph = "Q",FirstCommand = QuickShareCommand,SecondCommand = MyGrowthbookCommand,ThiredCommand = MyPhysiciansCommand,FirstTitle = "QuickShare",SecondTitle ="Growth Book",ThiredTitle = "Doctors"},
                                        new CustomItems{FirstImageGlyph ="d", SecondImageGlyph = "c", FirstCommand = MyMedicineCommand, SecondCommand = PeriodTrackerCommand, FirstTitle = "Medicine", SecondTitle = "Period Tracker"}
                        };
                    }
                    else if (CacheStorageHelper.IsPregnancyMenuEnabled())
                    {
                        CaourselComponents = new ObservableCollection<CustomItems>()
                        {
                                        new CustomItems{FirstImageGlyph = "y",SecondImageGlyph = "\uE81A",ThirdImageGlyph = "\uE82B",FirstCommand = MyHealthCommand,SecondCommand = MyRecordsCommand,ThiredCommand = MothercareCommand,FirstTitle = "Reminders",SecondTitle = "Records",ThiredTitle = "Pregnancy"},
                                        new CustomItems{FirstImageGlyph ="w",SecondImage="gb_icon.png",ThirdImageGlyph = "Q",FirstCommand = QuickShareCommand,SecondCommand = MyGrowthbookCommand,ThiredCommand = MyPhysiciansCommand,FirstTitle = "QuickShare",SecondTitle ="Growth Book",ThiredTitle = "Doctors"},
                                        new CustomItems{FirstImageGlyph ="d", SecondImageGlyph = "c", FirstCommand = MyMedicineCommand, SecondCommand = PeriodTrackerCommand, FirstTitle = "Medicine", SecondTitle = "Period Tracker"}
                        };
                    }
                    else
                    {
                        // Without IVF or pregnancy, the female layout has three pages ending with
                        // Growth Book alone, while the other default has two full pages.
                        CaourselComponents = new ObservableCollection<CustomItems>()
                        {
                                        new CustomItems{FirstImageGlyph ="y", SecondImageGlyph = "\uE81A", ThirdImageGlyph = "c",FirstCommand = MyHealthCommand,SecondCommand = MyRecordsCommand,ThiredCommand = PeriodTrackerCommand,FirstTitle = "Reminders",SecondTitle = "Records",ThiredTitle = "Period Tracker"},
                                        new CustomItems{FirstImageGlyph="Q", SecondImageGlyph = "d", ThirdImageGlyph = "w",FirstCommand = MyPhysiciansCommand,SecondCommand = MyMedicineCommand,ThiredCommand = QuickShareCommand,FirstTitle = "Doctors",SecondTitle ="Medicine",ThiredTitle = "QuickShare"},
                                        new CustomItems{FirstImage = "gb_icon.png",FirstCommand = MyGrowthbookCommand,FirstTitle = "Growth Book"}
                        };
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "FillDashboardCarousel");
            }
        }

        /// <summary>
        /// The up update show qrme toggle status async.
        /// </summary>
        /// <param name="toggleStatus">The toggle status.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task UpupdateShowQrmeToggleStatus(bool toggleStatus)
        {
            try
            {
                // Sends the new toggle state for the signed-in account, not for the selected
                // profile.
                var request = new Services.QRmeServices.QRmeService.UpdateShowQrmeToggleRequest
                {
                    accountId = CacheStorageHelper.SignedInInAccountId(),
                    ShowQrme = toggleStatus
                };

                var status = await ServiceManager.Instance.qRmeService.updateShowQrmeToggleStatus(request);
                if (status)
                {
                    // The cached entries tagged 'qrme' are removed only after a successful update;
                    // a failed update keeps them.
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("qrme");
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "UpupdateShowQrmeToggleStatus");
            }
        }

        /// <summary>
        /// The logout async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task Logout()
        {
            try
            {
                // UserCanAct stays false for the whole sign-out and is set back to true on both
                // the success and failure paths.
                UserCanAct = false;
                // The local flags are reset before any network call, so they stay reset even if a
                // later step throws.
                CacheStorageHelper.SocialTutorialShowingCount(1);
                CacheStorageHelper.CurrentSignedInAccountFirstName("");
                CacheStorageHelper.SelectedProfileId(null);
                CacheStorageHelper.IsOnboardingScreen(true);
                AppCenterHelper.AddTrackEvent("Dashboard.: ButtonClick: Logout");

                // The inner catch has no body, so a reminder cleanup failure does not stop the
                // sign-out.
                try
                {
                    await oReminderAlarmService.RemovePendingRemindersNotifications();
                }
                catch (Exception)
                {
                }
                // Logs this device out using the id from the injected device info. Then the
                // authentication service signs out and the stored account basics are cleared.
                await _accountsApi.LogoutAccountDevicesAsyncWithHttpInfo(new FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest { DeviceId = device.GetDeviceID() });
                await _authenticationService.SignOutAsyncForNewPolicy();
                await AuthService.ClearCurrentAccountBasics();
                CacheStorageHelper.IsFaceTouchIdEnabled(false);
                CacheStorageHelper.IsDialogDisabled(false);
                CacheStorageHelper.IsIVFMenuEnabled(false);
                CacheStorageHelper.IsPregnancyMenuEnabled(false);
                // Drops every cached URL, not only the 'qrme' entries that the toggle method
                // removes.
                CacheMonkeyHelper.Current.RemoveAllUrl();
                CacheStorageHelper.IsAccountPendingForDeletion(false);
                CacheStorageHelper.IsCachedClearedFromUser(true);
                // A second, newly created AuthService clears the stored basics again, and Wait()
                // blocks until it finishes.
                new Services.AuthService().ClearCurrentAccountBasics().Wait();
                CacheStorageHelper.ConnectedDeviceList("");
                // The absolute URI replaces the navigation stack with the loading page, so the
                // dashboard is no longer on the back stack.
                await _navigationService.NavigateAsync($"/NavigationPage/LoadingPage");
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                // A failed step leaves every later step undone; only UserCanAct is restored.
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "Logout");
                UserCanAct = true;
            }
        }

        async Task IVFLaunch()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: IVF");
                await _navigationService.NavigateAsync("IVFWebViewPage");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "IVFLaunch");
            }
        }

        async Task MothercareLaunch()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard.Shortcuts: ButtonClick: Mothercare ");
                await _navigationService.NavigateAsync("PregnancyWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MothercareLaunch");
            }
        }

        /// <summary>
        /// The i v f option.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task IVFOption()
        {
            try
            {
                // Re-reads the stored account basics. A null permission list, or a matching IVF
                // feature with a null IsEnabled, throws and is logged by the catch.
                CurrentAccountDetails = await AuthService.GetCurrentAccountBasicsAsync();

                // With the IVF permission, it saves the current IsIVFEnabled to the cache and, if
                // both menus are then on, turns pregnancy off, so at most one of the two stays
                // enabled. Without the permission, both are turned off and, while
                // _toggleOnTvfPregnancy is true, the IVF subscription popup opens.
                if(CurrentAccountDetails.Permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.IVF) && x.IsEnabled.Value).Any()==true)
                { 
                    CacheStorageHelper.IsIVFMenuEnabled(IsIVFEnabled);
                    if (CacheStorageHelper.IsPregnancyMenuEnabled() && CacheStorageHelper.IsIVFMenuEnabled())
                    {
                        IsPregnancyEnabled = false;
                        CacheStorageHelper.IsPregnancyMenuEnabled(false);
                    }
                }
                else
                {
                    IsIVFEnabled = false;
                    IsPregnancyEnabled = false;
                    CacheStorageHelper.IsIVFMenuEnabled(false);
                    CacheStorageHelper.IsPregnancyMenuEnabled(false);
                    if (_toggleOnTvfPregnancy)
                    {
                        await popupNavigation.NavigateAsync("IVFSubscriptionPage");
                    }
                }

                // Rebuilds the carousel so the IVF or pregnancy shortcut matches the new flags, on
                // both paths.
                FillDashboardCarousel();
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "IVFOption");
            }
        }

        /// <summary>
        /// The pregnancy command option async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task PregnancyCommandption()
        {
            try
            {
                CurrentAccountDetails = await AuthService.GetCurrentAccountBasicsAsync();

                // Mirrors IVFOption for pregnancy, with one extra gate: the flag is saved only
                // when Gender reads as female. With the permission but a different gender, nothing
                // changes except the carousel rebuild.
                if (CurrentAccountDetails.Permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Pregnancy) && x.IsEnabled.Value).Any() == true)
                   { 
                    if (!string.IsNullOrEmpty(Gender) && ((Gender.Contains(translator1.GetTranslation("Female"), StringComparison.OrdinalIgnoreCase)) || Gender.Contains("Female", StringComparison.OrdinalIgnoreCase)))
                    {
                        CacheStorageHelper.IsPregnancyMenuEnabled(IsPregnancyEnabled);
                        if (CacheStorageHelper.IsPregnancyMenuEnabled() && CacheStorageHelper.IsIVFMenuEnabled())
                        {
                            IsIVFEnabled = false;
                            CacheStorageHelper.IsIVFMenuEnabled(false);
                        }
                    }
                }
                else
                {
                    IsIVFEnabled = false;
                    IsPregnancyEnabled = false;
                    CacheStorageHelper.IsIVFMenuEnabled(false);
                    CacheStorageHelper.IsPregnancyMenuEnabled(false);
                    if (_toggleOnTvfPregnancy)
                    {
                        await popupNavigation.NavigateAsync("PregnancySubscriptionPage");
                    }
                }

                FillDashboardCarousel();
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "PregnancyCommandption");
            }
        }

        /// <summary>
        /// The load user features async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
public async Task LoadUserFeatures()
{
    try
    {
        AppCenterHelper.AddTrackEvent("Dashboard.: Loading: ApplicationFeatures: Start");

        // Rebuilds the stored permission list from the subscription service. Each feature name
        // loses its spaces, and only names defined in PermissionEnumSubscription are kept. For
        // example, 'Switch Profiles Management' is checked as 'SwitchProfilesManagement'.
        User user = await AuthService.GetCurrentAccountBasicsAsync();
        Services.SubscriptionsServices.ApplicationFeaturesList permissions = await ServiceManager.Instance.SubscriptionService.GetSubscriptionAssignedToMyAccount(false);
        // A null response leaves the stored permissions and IsNewSubscriptionCall unchanged.
        if (permissions != null)
        {
                    List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature> lstUserPermissions = new List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>();
                    foreach (var x in permissions.ApplicationFeatures)
                    {
                // The assignment inside the call also writes the space-free name back into the
                // service's feature object. A null name stays null, and Enum.IsDefined throws on
                // null, which ends the method in the catch.
                if (Enum.IsDefined(typeof(Services.SubscriptionsServices.PermissionEnumSubscription), x.DescriptionEnum = x.DescriptionEnum?.Replace(" ", "")))
                        {
                            // Parses the name as PermissionEnumSubscription and casts it to the
                            // feature enum by numeric value, so both enums must give the same
                            // feature the same number.
                            lstUserPermissions.Add(new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature() {FeatureEnum = (FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum)Enum.Parse(typeof(Services.SubscriptionsServices.PermissionEnumSubscription), x.DescriptionEnum),IsEnabled = x.IsEnabled});
                        }
                    }

                    // Stores the rebuilt list together with the existing id, email and token.
                    // IsNewSubscriptionCall is cleared only after the store succeeds.
                    await AuthService.StoreCurrentAccountBasics(user.Id, user.EmailAddress, user.AuthToken, lstUserPermissions);
                    user = await AuthService.GetCurrentAccountBasicsAsync();
                    CacheStorageHelper.IsNewSubscriptionCall = false;
                }

        AppCenterHelper.AddTrackEvent("Dashboard.: Loading: ApplicationFeatures: End");
    }
    catch (Exception ex)
    {
        AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "LoadUserFeatures");
    }
}

        #region Family Page Navigation code
        /// <summary>
        /// The navigate to family page async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task NavigateToFamilyPage()
        {
            try
            {
                var isSwitchAccountsActive = new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature
                {
                    FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.SwitchProfilesManagement,
                    IsEnabled = true
                };
                await _navigationService.NavigateAsync(
                  "MyFamily",
                  new NavigationParameters
                  {
                    { "LoadFamily" , true},
                    { "permission", new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature()
                    {
                        FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.SwitchProfilesManagement,
                        IsEnabled = true
                    }}
                  });
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "PregnancyCommandption");
            }
        }

        #endregion

        #region appointment
        /// <summary>
        /// The navigate to appointment event page async.
        /// </summary>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task NavigateToAppointmentEventPage()
        {
            // There is no try here, so a navigation error goes back to whoever awaits this method.
            await _navigationService.NavigateAsync("AppointmentWebview");
        }

        #endregion
        #region Web3
        public async Task MyWeb3()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard: Wallet option in hamburger Clicked ");
                await _navigationService.NavigateAsync("WalletPage");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyWeb3");
            }
        }
        #endregion
        #region QRConnect
        public async Task QRConnect()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Dashboard: QR option in hamburger Clicked ");
                await _navigationService.NavigateAsync("QRScannerPage");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "DashboardViewModel", "MyWeb3");
            }
        }
        #endregion

        /// <summary>
        /// Toggles the q rme information message.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <returns>The <see cref="Task"/>.</returns>
        public async Task ShowValidationMessage(CustomItems item)
        {
            // Each call flips the message flag. Nothing is awaited, so the returned task is
            // already complete when the method returns.
            IsShowingQRmeMwesage = !IsShowingQRmeMwesage;
        }

        /// <summary>
        /// FillDashboardCarousel replaces this collection as a whole instead of editing it, so the
        /// view sees each layout change as one property change.
        /// </summary>
        private ObservableCollection<CustomItems> _cousoulComponents;

        /// <summary>
        /// Gets or sets the caoursel components.
        /// </summary>
        public ObservableCollection<CustomItems> CaourselComponents
        {
            get { return _cousoulComponents; }
            set
            {
                if (Equals(_cousoulComponents, value))
                    return;

                _cousoulComponents = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The custom items.
        /// </summary>
        public class CustomItems
        {
            /// <summary>
            /// One carousel page of up to three shortcuts. Each slot takes an image file or a font
            /// glyph, a command and a title, and unset slots stay null. The properties raise no
            /// change notifications, so a page is replaced rather than edited.
            /// </summary>
            public string FirstImage { get; set; }
            public string FirstImageGlyph { get; set; }
            public string SecondImage { get; set; }
            public string SecondImageGlyph { get; set; }
            public string ThirdImage { get; set; }
            public string ThirdImageGlyph { get; set; }
            public ICommand FirstCommand { get; set; }

            public ICommand SecondCommand { get; set; }

            public ICommand ThiredCommand { get; set; }
            public string FirstTitle { get; set; }

            public string SecondTitle { get; set; }

            public string ThiredTitle { get; set; }
            public bool HasNewRecords { get; set; }
        }

        /// <summary>
        /// The health list item.
        /// </summary>
        public class HealthListItem : BindableBase, INotifyPropertyChanged
        {
            /// <summary>
            /// Bindable row that uses the same early-return setter pattern as the view model and
            /// raises changes through BindableBase.RaisePropertyChanged.
            /// </summary>
            private Guid? _accountHealthParameterId;
            private Guid? _healthParameterId;
            private string _healthParameterName;
            private DateTime? _dateOfRecord;
            private string iconUrl;
            private string _values;
            /// <summary>
            /// Default box colors: white on top and a fixed hex color below.
            /// </summary>
            Color _upBoxViewColor = Colors.White;
            Color _downBoxViewColor = Color.FromArgb("#99D9D9");

            /// <summary>
            /// Gets or sets the account health parameter id.
            /// </summary>
            public Guid? AccountHealthParameterId
            {
                get
                {
                    return _accountHealthParameterId;
                }
                set
                {
                    // Nullable.Equals treats two nulls as equal, so setting an already null id to
                    // null raises no change.
                    if (Nullable.Equals(_accountHealthParameterId, value))
                        return;

                    _accountHealthParameterId = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the health parameter id.
            /// </summary>
            public Guid? HealthParameterId
            {
                get
                {
                    return _healthParameterId;
                }
                set
                {
                    if (Nullable.Equals(_healthParameterId, value))
                        return;

                    _healthParameterId = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the name of the health parameter.
            /// </summary>
            public string HealthParameterName
            {
                get { return _healthParameterName; }
                set
                {
                    if (string.Equals(_healthParameterName, value, StringComparison.Ordinal))
                        return;

                    _healthParameterName = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the date of record.
            /// </summary>
            public DateTime? DateOfRecord
            {
                get
                {
                    return _dateOfRecord;
                }
                set
                {
                    if (Nullable.Equals(_dateOfRecord, value))
                        return;

                    _dateOfRecord = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the icon url.
            /// </summary>
            public string IconUrl
            {
                get { return iconUrl; }
                set
                {
                    if (string.Equals(iconUrl, value, StringComparison.Ordinal))
                        return;

                    iconUrl = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the values.
            /// </summary>
            public string Values
            {
                get
                {
                    return _values;
                }
                set
                {
                    if (String.Equals(_values, value, StringComparison.Ordinal))
                        return;
                    _values = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the up box view color.
            /// </summary>
            public Color UpBoxViewColor
            {
                get
                {
                    return _upBoxViewColor;
                }
                set
                {
                    if (Equals(_upBoxViewColor, value))
                        return;

                    _upBoxViewColor = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the down box view color.
            /// </summary>
            public Color DownBoxViewColor
            {
                get
                {
                    return _downBoxViewColor;
                }
                set
                {
                    if (Equals(_downBoxViewColor, value))
                        return;

                    _downBoxViewColor = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether empty tile.
            /// </summary>
            public bool EmptyTile
            {
                get { return _emptyTile; }
                set
                {
                    if (_emptyTile == value)
                        return;
                    _emptyTile = value;
                    RaisePropertyChanged();
                }
            }

            private bool _emptyTile = false;

            private bool _hasQRMe;

            /// <summary>
            /// Gets or sets a value indicating whether has q rme.
            /// </summary>
            public bool HasQRMe
            {
                get { return _hasQRMe; }
                set
                {
                    if (_hasQRMe == value)
                        return;
                    _hasQRMe = value;
                    RaisePropertyChanged();
                }
            }

        }

        /// <summary>
        /// The dental list item.
        /// </summary>
        public class DentalListItem : BindableBase, INotifyPropertyChanged
        {
            /// <summary>
            /// Same fields, defaults and setters as CovidListItem, with INotifyPropertyChanged
            /// named explicitly as well.
            /// </summary>
            private Guid? _id;
            private string _name;
            private string _translatedName;
            private string _shortName;
            private string _description;
            private string icon;
            private DateTime? _lastUpdated;
            private Guid? _medicalCaseId;
            private string _numberOfFiles;
            private Color _upBoxViewColor = Colors.White;
            private Color _downBoxViewColor = Color.FromArgb("#99D9D9");

            /// <summary>
            /// Gets or sets the id.
            /// </summary>
            public Guid? Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    if (Nullable.Equals(_id, value))
                        return;

                    _id = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            public string Name
            {
                get { return _name; }
                set
                {
                    if (string.Equals(_name, value, StringComparison.Ordinal))
                        return;

                    _name = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the translated name.
            /// </summary>
            public string TranslatedName
            {
                get { return _translatedName; }
                set
                {
                    if (string.Equals(_translatedName, value, StringComparison.Ordinal))
                        return;

                    _translatedName = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the short name.
            /// </summary>
            public string ShortName
            {
                get { return _shortName; }
                set
                {
                    if (string.Equals(_shortName, value, StringComparison.Ordinal))
                        return;

                    _shortName = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the description.
            /// </summary>
            public string Description
            {
                get { return _description; }
                set
                {
                    if (string.Equals(_description, value, StringComparison.Ordinal))
                        return;

                    _description = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the icon.
            /// </summary>
            public string Icon
            {
                get { return icon; }
                set
                {
                    if (string.Equals(icon, value, StringComparison.Ordinal)) return;
                    icon = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the last updated.
            /// </summary>
            public DateTime? LastUpdated
            {
                get
                {
                    return _lastUpdated;
                }
                set
                {
                    if (Nullable.Equals(_lastUpdated, value))
                        return;

                    _lastUpdated = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the medical case id.
            /// </summary>
            public Guid? MedicalCaseId
            {
                get
                {
                    return _medicalCaseId;
                }
                set
                {
                    if (Nullable.Equals(_medicalCaseId, value))
                        return;

                    _medicalCaseId = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the number of files.
            /// </summary>
            public string NumberOfFiles
            {
                get { return _numberOfFiles; }
                set
                {
                    if (string.Equals(_numberOfFiles, value, StringComparison.Ordinal))
                        return;

                    _numberOfFiles = value;
                    RaisePropertyChanged();
                }
            }

            public Color UpBoxViewColor
            {
                get
                {
                    return _upBoxViewColor;
                }
                set
                {
                    if (Equals(_upBoxViewColor, value))
                        return;

                    _upBoxViewColor = value;
                    RaisePropertyChanged();
                }
            }

            public Color DownBoxViewColor
            {
                get
                {
                    return _downBoxViewColor;
                }
                set
                {
                    if (Equals(_downBoxViewColor, value))
                        return;

                    _downBoxViewColor = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The covid list item.
        /// </summary>
        public class CovidListItem : BindableBase
        {
            /// <summary>
            /// Plain bindable record row; each setter returns early on an equal value and otherwise
            /// raises RaisePropertyChanged.
            /// </summary>
            private Guid? _id;
            private string _name;
            private string _translatedName;
            private string _shortName;
            private string _description;
            private string icon;
            private DateTime? _lastUpdated;
            private Guid? _medicalCaseId;
            private string _numberOfFiles;
            private Color _upBoxViewColor = Colors.White;
            private Color _downBoxViewColor = Color.FromArgb("#99D9D9");

            /// <summary>
            /// Gets or sets the id.
            /// </summary>
            public Guid? Id
            {
                get
                {
                    return _id;
                }
                set
                {
                    if (Nullable.Equals(_id, value))
                        return;

                    _id = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the name.
            /// </summary>
            public string Name
            {
                get { return _name; }
                set
                {
                    if (string.Equals(_name, value, StringComparison.Ordinal))
                        return;

                    _name = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the translated name.
            /// </summary>
            public string TranslatedName
            {
                get { return _translatedName; }
                set
                {
                    if (string.Equals(_translatedName, value, StringComparison.Ordinal))
                        return;

                    _translatedName = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the short name.
            /// </summary>
            public string ShortName
            {
                get { return _shortName; }
                set
                {
                    if (string.Equals(_shortName, value, StringComparison.Ordinal))
                        return;

                    _shortName = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the description.
            /// </summary>
            public string Description
            {
                get { return _description; }
                set
                {
                    if (string.Equals(_description, value, StringComparison.Ordinal))
                        return;

                    _description = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the icon.
            /// </summary>
            public string Icon
            {
                get { return icon; }
                set
                {
                    if (string.Equals(icon, value, StringComparison.Ordinal)) return;
                    icon = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the last updated.
            /// </summary>
            public DateTime? LastUpdated
            {
                get
                {
                    return _lastUpdated;
                }
                set
                {
                    if (Nullable.Equals(_lastUpdated, value))
                        return;

                    _lastUpdated = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the medical case id.
            /// </summary>
            public Guid? MedicalCaseId
            {
                get
                {
                    return _medicalCaseId;
                }
                set
                {
                    if (Nullable.Equals(_medicalCaseId, value))
                        return;

                    _medicalCaseId = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the number of files.
            /// </summary>
            public string NumberOfFiles
            {
                get { return _numberOfFiles; }
                set
                {
                    if (string.Equals(_numberOfFiles, value, StringComparison.Ordinal))
                        return;

                    _numberOfFiles = value;
                    RaisePropertyChanged();
                }
            }

            public Color UpBoxViewColor
            {
                get
                {
                    return _upBoxViewColor;
                }
                set
                {
                    if (Equals(_upBoxViewColor, value))
                        return;

                    _upBoxViewColor = value;
                    RaisePropertyChanged();
                }
            }

            public Color DownBoxViewColor
            {
                get
                {
                    return _downBoxViewColor;
                }
                set
                {
                    if (Equals(_downBoxViewColor, value))
                        return;

                    _downBoxViewColor = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// The vital sign health items.
        /// </summary>
        public class VitalSignHealthItems : BindableBase
        {
            /// <summary>
            /// Wrapper tile held in the list and big-tile collections. The nested card collections
            /// hold the cards shown for that tile, and VitalCode is the key the one-tile refresh
            /// matches.
            /// </summary>
            private string _accountId;
            private string _vitalSignId;
            private ObservableCollection<VitalSignsCarouselItems> vitalSignsCarouselListItems;
            private ObservableCollection<VitalSignsCarouselItems> vitalSignsBigTileCarouselListItems;
            private ObservableCollection<VitalSignsCarouselItems> _dentalCarouselListItems;
            private ObservableCollection<VitalSignsCarouselItems> _dentalBigTileCarouselListItems;
            private string _vitalCode;
            private DateTime? _modifiedOn;

            /// <summary>
            /// Gets or sets the account id.
            /// </summary>
            public string AccountId
            {
                get
                {
                    return _accountId;
                }
                set
                {
                    if (String.Equals(_accountId, value, StringComparison.Ordinal))
                        return;
                    _accountId = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the vital sign id.
            /// </summary>
            public string VitalSignId
            {
                get
                {
                    return _vitalSignId;
                }
                set
                {
                    if (String.Equals(_vitalSignId, value, StringComparison.Ordinal))
                        return;
                    _vitalSignId = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the vital signs carousel list items.
            /// </summary>
            public ObservableCollection<VitalSignsCarouselItems> VitalSignsCarouselListItems
            {
                get
                {
                    return vitalSignsCarouselListItems;
                }
                set
                {
                    if (Equals(vitalSignsCarouselListItems, value))
                        return;

                    // Uses BindableBase.SetProperty after its own equality check. The dental
                    // collections below assign directly and call RaisePropertyChanged, which has
                    // the same effect.
                    SetProperty(ref vitalSignsCarouselListItems, value);
                }
            }

            public ObservableCollection<VitalSignsCarouselItems> VitalSignsBigTileCarouselListItems
            {
                get
                {
                    return vitalSignsBigTileCarouselListItems;
                }
                set
                {
                    if (Equals(vitalSignsBigTileCarouselListItems, value))
                        return;

                    SetProperty(ref vitalSignsBigTileCarouselListItems, value);
                }
            }

            public ObservableCollection<VitalSignsCarouselItems> DentalCarouselListItems
            {
                get
                {
                    return _dentalCarouselListItems;
                }
                set
                {
                    if (Equals(_dentalCarouselListItems, value))
                        return;

                    _dentalCarouselListItems = value;
                    RaisePropertyChanged();
                }
            }

            public ObservableCollection<VitalSignsCarouselItems> DentalBigTileCarouselListItems
            {
                get
                {
                    return _dentalBigTileCarouselListItems;
                }
                set
                {
                    if (Equals(_dentalBigTileCarouselListItems, value))
                        return;

                    _dentalBigTileCarouselListItems = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the vital code.
            /// </summary>
            public string VitalCode
            {
                get
                {
                    return _vitalCode;
                }
                set
                {
                    if (String.Equals(_vitalCode, value, StringComparison.Ordinal))
                        return;
                    _vitalCode = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the modified on.
            /// </summary>
            public DateTime? ModifiedOn
            {
                get
                {
                    return _modifiedOn;
                }
                set
                {
                    if (Nullable.Equals(_modifiedOn, value))
                        return;

                    _modifiedOn = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether is busy.
            /// </summary>
            public bool IsBusy
            {
                get
                {
                    return _isbusy;
                }
                set
                {
                    if (_isbusy == value)
                        return;
                    _isbusy = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Starts true, so a new wrapper reports busy until SetUpVitalSign or LoadSkeletonTiles
            /// sets it false.
            /// </summary>
            private bool _isbusy = true;
        }

        /// <summary>
        /// The vital signs carousel items.
        /// </summary>
        public class VitalSignsCarouselItems
        {
            /// <summary>
            /// Plain card data with no change notifications. SetUpVitalSign fills every card
            /// completely before adding it, so no card needs to change after it is shown.
            /// </summary>
            public bool IsBasicTileVisible { get; set; }

            public bool IsDetailTileVisible { get; set; }

            public bool IsNoDataTileVisible { get; set; }

            public bool IsNormalTile { get; set; }

            public bool IsBloodPressureTile { get; set; }

            public bool IsWeightTile { get; set; }

            public bool IsQRMETile { get; set; }

            public bool IsIFTile { get; set; }

            public bool IsEmptyTile { get; set; }

            public string CategoryTile { get; set; }

            public string CategoryTileHR { get; set; }

            public string VSCode { get; set; }

            public DateTime? TileDateTime { get; set; }

            public string HeartRateValue { get; set; }

            public string HeartRateMeasuredIn { get; set; }

            public string TileValue { get; set; } = string.Empty;

            public string MeasuredIn { get; set; } = string.Empty;

            public string TileValue2 { get; set; } = string.Empty;

            public string MeasuredIn2 { get; set; } = string.Empty;

            public string HRStatusofTile { get; set; }

            public Microsoft.Maui.Graphics.Color HRStatusColor { get; set; }

            public string WeightMeasured { get; set; }

            public string WeightFatStatus { get; set; }

            /// <summary>
            /// Defaults to the status 'Normal' with a fixed status color, unless a builder sets
            /// them.
            /// </summary>
            public string StatusOfTile { get; set; } = "Normal";

            public Microsoft.Maui.Graphics.Color StatusColor { get; set; } = Microsoft.Maui.Graphics.Color.FromArgb("#5AAE65");
            public string Description { get; set; }
            
            public ICommand VSHealthItemTappedCommand { get; set; }

            public ICommand DentalItemTappedCommand { get; set; }
            
            /// <summary>
            /// Defaults to an empty collection, so a card without actions still has a non-null
            /// button source.
            /// </summary>
            public ObservableCollection<LargeTileItemSelect> VSBigTileItemSource { get; set; } = new ObservableCollection<LargeTileItemSelect>();

            public int VSBigTileWidth { get; set; }

            public string VSUrl { get; set; }

            public bool isActionVisible { get; set; }

            public string GraphURL { get; set; }
            /// <summary>
            /// Defaults to true. SetUpVitalSign sets it, on the big tile's basic card only, to the
            /// opposite of the no-data state.
            /// </summary>
            public bool isNoDataBoxview { get; set; } = true;
            public bool isBarVisible { get; set; } = true;

            public string Vaccine { get; set; }

            public string PCR { get; set; }

            public string ART { get; set; }

            /// <summary>
            /// Defaults to true. SetUpVitalSign sets it false on basic cards, while the detail
            /// cards it builds keep the default.
            /// </summary>
            public bool IsBusy { get; set; } = true;
        }

        /// <summary>
        /// The large tile item select.
        /// </summary>
        public class LargeTileItemSelect
        {
            /// <summary>
            /// One action button. id holds the tile code; DentalTileAction routes on id alone,
            /// while VSTileAddAction also reads VSBigTileAction. The strings default to empty, so
            /// recordnumber is passed as empty unless it is set.
            /// </summary>
            public string id { get; set; } = string.Empty;

            public string VSBigTileActionIcon { get; set; } = string.Empty;

            public string VSBigTileAction { get; set; } = string.Empty;

            public string recordnumber { get; set; } = string.Empty;

            public ICommand VSTileActionCommand { get; set; }

            public ICommand DentalTileActionCommand { get; set; }
        }

        /// <summary>
        /// Its setter names the property explicitly, which has the same effect as the
        /// CallerMemberName default.
        /// </summary>
        private ListItems selectedItem;
        
        /// <summary>
        /// Gets or sets the selected item.
        /// </summary>
        public ListItems SelectedItem
        {
            get { return selectedItem; }
            set
            {
                if (Equals(selectedItem, value)) return;
                selectedItem = value;
                OnPropertyChanged("SelectedItem");
            }
        }

        /// <summary>
        /// Starts true, like the IsBusy flags on the nested tile classes.
        /// </summary>
        private bool _isBusy = true;
        /// <summary>
        /// Gets or sets a value indicating whether is busy.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (_isBusy == value) return;
                _isBusy = value;
                OnPropertyChanged();
            }
        }
    }
}
