/*
 * Backs the account profile and settings page. Each time the page is shown, it fills the picker
 * lists, loads countries, profile details, allergies, settings, the pairing key and the active
 * subscription, then turns the stored values into picker indices. Edits go back through Done,
 * which builds a new ProfileDetails from the bound fields and the loaded record and saves it. Each
 * settings switch changes the shared SettingsModel and sends it through the accounts API. The
 * lookup functions at the end convert between stored codes and 1-based picker positions, so the
 * source lists, the selected indices and those tables must keep the same order.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using CosmosStorageSDK.Module.Services;
using CosmosStorageSDK.Module.Services.Models;
using DryIoc.ImTools;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IDeviceInfo = Fendavo.Mobile.IServices.IDeviceInfo;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Allergies;
using static Fendavo.Mobile.Services.FilePickerService;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.Services.PersonsServices;
using Fendavo.Mobile.TranslationResources;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using PhoneNumbers;
using Prism.Common;
using Prism.Navigation;
using PropertyChanged;

namespace Fendavo.Mobile.Views.Accounts
{
    /// <summary>
    /// The PropertyChanged weaving attribute adds change notification to the plain auto-properties,
    /// which the view binds to. The hand-written setters below raise the event themselves through
    /// OnPropertyChanged.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class MyUserProfileViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Opens the health-condition, allergy and subscription popups; ordinary pages go through
        /// the inherited _navigationService.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;
        private readonly IAlarmService _alarmService;
        private readonly IAuthenticationService _authenticationService;
        /// <summary>
        /// Supplies the device id that Logout sends, so the server logs out this device.
        /// </summary>
        private readonly IDeviceInfo device;

        public string _firstName;
        public string _lastName;
        public string _nickName;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged only when Equals says it changed, and
        /// returns whether it did. For example, setting AboutFendavoVisibility to true while it is
        /// already true raises nothing and returns false.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Filled from the cached face/touch id flag in OnNavigatedTo.
        /// </summary>
        public bool IsBiometricEnable { get; set; }

        public bool Use24HourFormat { get; set; }
        public bool ReceiveNotificationsAlways { get; set; }
        public bool ShouldReceivePushNotifications { get; set; }
        /// <summary>
        /// Set by Notification and AlwaysNotificatio. It is true only when push notifications are
        /// on and the always switch is off, which is the one case where a time window applies.
        /// </summary>
        public bool ShowTimePicker { get; set; }
        public bool IsHidden { get; set; }
        /// <summary>
        /// Time-of-day values bound to the pickers. TimeFromNotification and TimeToNotification
        /// send them as today's UTC date plus this span.
        /// </summary>
        public TimeSpan ReceiveNotificationsFrom { get; set; }
        public TimeSpan ReceiveNotificationsTo { get; set; }
        /// <summary>
        /// Request object shared by the settings handlers. Each handler writes its own field (most
        /// also write ApId) and then sends the whole object, so fields set by earlier edits go
        /// along again. GetAllSettings replaces it with a new instance built from the server's
        /// answer.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsEditSettingsRequest SettingsModel { get; set; } = new FendavoMobApiServicesFeaturesAccountsEditSettingsRequest();
        /// <summary>
        /// Time pattern for the view, chosen from the 24-hour setting in GetAllSettings and
        /// Format24Hour.
        /// </summary>
        public string TimeFormat { get; set; }
        public bool ShowVisibilityDetail { get; set; }
        public string Nickname { get; set; }
        public string ImageNickname { get; set; }
        public string ImageProfile { get; set; }
        public bool SearchByUserName { get; set; }
        /// <summary>
        /// Starts true, and handlers in this class set it back to true when they finish and in
        /// their catch blocks. This class only ever assigns true to it.
        /// </summary>
        public bool UserCanAct { get; set; } = true;
        public string StatusVisibility { get; set; }
        public bool IsIVFEnabled { get; set; }
        public bool IsPregnancyEnabled { get; set; }
        /// <summary>
        /// Each command getter builds a new Command every time it is read. The toggle commands pass
        /// their command parameter on to the handler, which reads the switch values from it.
        /// </summary>
        public ICommand ExcludeCommand { get { return new Command(async (item) => await Exclude(item)); } }
        public ICommand Toggled24Format { get { return new Command(async (item) => await Format24Hour(item)); } }
        public ICommand ToggledNotification { get { return new Command(async (item) => await Notification(item)); } }
        public ICommand ToggledAlwaysNotification { get { return new Command(async (item) => await AlwaysNotificatio(item)); } }
        public ICommand SelectedTimeFromNotification { get { return new Command(async (item) => await TimeFromNotification(item)); } }
        public ICommand SelectedTimeToNotification { get { return new Command(async (item) => await TimeToNotification(item)); } }
        public ICommand LogoutCommand { get { return new Command(async () => await Logout()); } }
        public ICommand HelpCommand { get { return new Command(async () => await HelpEmail()); } }
        public ICommand AboutCommand { get { return new Command(async () => await AboutFendavo()); } }
        public ICommand LanguageCommand { get { return new Command(async () => await Language()); } }
        public ICommand ProxyCommand { get { return new Command(async () => await ProxyManagement()); } }
        /// <summary>
        /// Flips the visibility detail panel open or closed on each tap.
        /// </summary>
        public ICommand ShowVisibilityDetailCommand { get { return new Command(() => { ShowVisibilityDetail = !ShowVisibilityDetail; UserCanAct = true; }); } }
        /// <summary>
        /// Dialing-code entries collected in the constructor in region order. CountryCode1 holds
        /// the same entries sorted by code text, and the phone fields are matched against that
        /// list.
        /// </summary>
        public ObservableCollection<CountryCodeList> countryCode; public ObservableCollection<CountryCodeList> CountryCode { get => countryCode; set { if (Equals(countryCode, value)) { return; } SetProperty(ref countryCode, value); } }
        public ObservableCollection<CountryCodeList> countryCode1; public ObservableCollection<CountryCodeList> CountryCode1 { get => countryCode1; set { if (Equals(countryCode1, value)) { return; } SetProperty(ref countryCode1, value); } }
        public ICommand InfoPrivateCommand { get { return new Command(async () => await InfoPrivate()); } }
        public ICommand InfoPublicCommand { get { return new Command(async () => await InfoPublic()); } }
        public ICommand SearchByNameCommand { get { return new Command(async () => await SearchByName()); } }
        public ICommand SearchByNicknameCommand { get { return new Command(async () => await SearchByNickname()); } }
        public ICommand GoMyProfileCommand { get { return new Command(async () => await GoMyProfile()); } }
        /// <summary>
        /// IVFCommand and PregnancyCommand start their handlers without awaiting them; each handler
        /// catches its own exceptions.
        /// </summary>
        public ICommand IVFCommand { get { return new Command(() => IVFOption()); } }
        public ICommand PregnancyCommand { get { return new Command(() => PregnancyCommandption()); } }

        /// <summary>
        /// Profile id taken from the cache when the page is shown. The loads, the save and the
        /// settings edits are keyed on it, while ChangeNicknameImage and the pairing key calls read
        /// the cache directly.
        /// </summary>
        private string current; public string CurrentAccountId { get => current; set { if (string.Equals(current, value)) { return; } current = value; OnPropertyChanged(); } }

        private readonly IAuthService _authService;
        private IFilePickerService _imagePickerService;
        private IServiceHelper _serviceHelper;
        private readonly ITranslator translator1;
        /// <summary>
        /// Stores the injected services, hands the service helper to the shared ServiceManager, and
        /// builds the dialing-code lists from every region the phone-number library has a code for.
        /// </summary>
        public MyUserProfileViewModel(INavigationService navigation, IAuthenticationService authenticationService, IAuthService authService, IFilePickerService imagePickerService, IServiceHelper serviceHelper, IDeviceInfo device1, IPopupPageNavigation navigation1, ITranslator translator) : base(navigation)
        {
            _authenticationService = authenticationService;
            _authService = authService;
            translator1 = translator;
            _imagePickerService = imagePickerService;
            _serviceHelper = serviceHelper;
            device = device1;
            popupNavigation = navigation1;

            // ServiceManager is reached through its Instance singleton. It gets the helper here,
            // before OnNavigatedTo uses its person, allergy, medical-record and subscription
            // services.
            ServiceManager.Instance.ServiceManagerIntialization(serviceHelper);
            
            countryCode = new ObservableCollection<CountryCodeList>();           
            // PhoneNumberUtil.GetInstance returns the phone-number library's shared instance,
            // which maps region codes to dialing codes.
            var util = PhoneNumberUtil.GetInstance();
            foreach (var ri in GetCountriesByIso3166())
            {
                // GetCountryCodeForRegion returns 0 for regions the library has no metadata for,
                // so those regions add nothing.
                if (util.GetCountryCodeForRegion(ri.TwoLetterISORegionName).ToString() != "0")
                {
                    // The first accepted region seeds both lists. Later regions are added only if
                    // their code is not yet in CountryCode1, so regions that share a code, such as
                    // the ones under +1, keep the flag image of the first one in English-name
                    // order. ImageText is an image address built from the upper-case two-letter
                    // region code.
                    if (countryCode1 == null)
                    {
                        countryCode.Add(new CountryCodeList() { Type = "+" + util.GetCountryCodeForRegion(ri.TwoLetterISORegionName).ToString(), ImageText = "https://flagsapi.com/" + ri.TwoLetterISORegionName.ToUpper() + "/flat/64.png" });
                        // CountryCode1 is rebuilt after each addition and ordered by the code
                        // text, so +1, +20 and +3 sort as strings and not as numbers.
                        this.countryCode1 = new ObservableCollection<CountryCodeList>(countryCode.OrderBy(x => x.Type));
                    }
                    else
                    {
                        if (!this.countryCode1.Any(x => x.Type == "+" + util.GetCountryCodeForRegion(ri.TwoLetterISORegionName).ToString()))
                        {
                            countryCode.Add(new CountryCodeList() { Type = "+" + util.GetCountryCodeForRegion(ri.TwoLetterISORegionName).ToString(), ImageText = "https://flagsapi.com/" + ri.TwoLetterISORegionName.ToUpper() + "/flat/64.png" });
                            this.countryCode1 = new ObservableCollection<CountryCodeList>(countryCode.OrderBy(x => x.Type));
                        }
                    }
                }                
            }

        }

        /// <summary>
        /// Collects one RegionInfo per region from all specific cultures. en-US and es-US both give
        /// region US, and the Any check on Name keeps only the first. The result is ordered by
        /// English name, which sets the order in which the constructor visits the regions.
        /// </summary>
        public static List<System.Globalization.RegionInfo> GetCountriesByIso3166()
        {
            var countryList = new List<System.Globalization.RegionInfo>();
                                    
            foreach (System.Globalization.CultureInfo culture in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.SpecificCultures))
            {
                System.Globalization.RegionInfo ri = new System.Globalization.RegionInfo(culture.Name);                
                if (!countryList.Any(p => p.Name == ri.Name))
                    countryList.Add(ri);
            }

            return countryList.OrderBy(p => p.EnglishName).ToList();
        }

        /// <summary>
        /// Adds this instance under ClassName and then calls the base handler. Being async void,
        /// the method cannot pass exceptions to its caller, so they are only reported through
        /// TrackCrashes.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception exception)
            {
                AppCenterHelper.TrackCrashes(exception, nameof(MyUserProfileViewModel), nameof(OnNavigatedFrom));
            }
        }
        /// <summary>
        /// Each read of this property creates a new AccountsApi client, so every call below uses
        /// its own instance. _countriesApi works the same way.
        /// </summary>
        private AccountsApi _accountsApi => new AccountsApi();

        private CountriesApi _countriesApi => new CountriesApi();
        
        public string ProfilePicture { get; set; } = "";
        /// <summary>
        /// Settings answer from the server, replaced on each GetAllSettings call.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetSettingsResponse UserSettings { get; set; } = new FendavoMobApiServicesFeaturesAccountsGetSettingsResponse();
        /// <summary>
        /// Last profile record loaded from the server. Done copies every field this page does not
        /// edit from it, so it must be loaded before a save; GetProfileInformation keeps it when a
        /// reload returns null.
        /// </summary>
        public ProfileDetails UserProfileDetails { get; set; } = new ProfileDetails();
        public ProfileDetails Model { get; set; } = new ProfileDetails();
        /// <summary>
        /// Country names added by GetCountry in the same order as Countries, so one picker index
        /// points into both lists.
        /// </summary>
        public ObservableCollection<string> CountrySource { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponseItem> Countries { get; set; } = new ObservableCollection<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponseItem>();
        /// <summary>
        /// Gender, gender identity, ethnicity and blood group labels, filled in enum order. A
        /// label's position plus one is the code the lookup functions use.
        /// </summary>
        public ObservableCollection<string> GenderSource { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> GenderIdentitySource { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> EthnicitySource { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> BloodGroupSource { get; set; } = new ObservableCollection<string>();

        /// <summary>
        /// Both lists hold No then Yes, so index 0 means false and index 1 means true.
        /// </summary>
        public ObservableCollection<string> SmokingSource { get; set; } = new ObservableCollection<string>();
        public ObservableCollection<string> OrganDonorSource { get; set; } = new ObservableCollection<string>();
        public DateTime Now { get; set; } = DateTime.UtcNow;
        public DateTime? Birthday { get; set; }
        public string PassportNumber { get; set; }
        public string EmergencyCode { get; set; }
        public string EmergencyContactNumber { get; set; }
        public string ContactCode { get; set; }
        public string ContactNumber { get; set; }
        public string Address { get; set; }
        public string PostCode { get; set; }
        public string City { get; set; }
        public string PastSugeries { get; set; }
        public string InsuriencePolicyNumber { get; set; }
        /// <summary>
        /// Kept as text. GetProfileInformation writes the date's ToString form and Done parses it
        /// back with the current culture.
        /// </summary>
        public string InsuriencePolicyExpiryDate { get; set; } = "";
        public string InsurienceCompany { get; set; }
        /// <summary>
        /// Setting an empty name raises IsFirstNameHasError and any non-empty value clears it, so
        /// the flag follows the text while the user types.
        /// </summary>
        public string FirstName { get => _firstName; set { if (string.Equals(_firstName, value)) { return; } if (value.Length > 0) { _firstName = value; OnPropertyChanged(); IsFirstNameHasError = false; } else { IsFirstNameHasError = true; _firstName = value; OnPropertyChanged(); } } }
        /// <summary>
        /// Same rule as FirstName, using IsLastNameHasError.
        /// </summary>
        public string LastName { get => _lastName; set { if (string.Equals(_lastName, value)) { return; } if (value.Length > 0) { _lastName = value; OnPropertyChanged(); IsLastNameHasError = false; } else { IsLastNameHasError = true; _lastName = value; OnPropertyChanged(); } } }
        public string NickName { get; set; }
        public string Email { get; set; }
        public string Allergies { get; set; }
        public string HealthConditions { get; set; }
        public string TypeSubscription { get; set; }
        public string FullName { get; set; }
        /// <summary>
        /// Bound error flags, set by the name setters and again by the name check in Done.
        /// </summary>
        public bool IsLastNameHasError { get; set; } = false;
        public bool IsFirstNameHasError { get; set; } = false;
        public string nicknamecolor { get; set; } = string.Empty;
        private string heightInFtStr = string.Empty;
        public string HeightInFtStr { get => heightInFtStr; set { if (string.Equals(heightInFtStr, value)) { return; } heightInFtStr = value; OnPropertyChanged(); } }
        /// <summary>
        /// Picker indices. A value of -1 means nothing is chosen, and Done then keeps the stored
        /// value; otherwise the index plus one is the code passed to the lookup functions.
        /// </summary>
        public int GenderSelected { get; set; }
        public int GenderIdentitySelected { get; set; }
        public int EthnicitySelected { get; set; }
        public int NationalitySelected { get; set; }
        /// <summary>
        /// A single index sets both the address country and the country of residence in Done.
        /// </summary>
        public int CountrySelected { get; set; }
        public int BloodGroupSelected { get; set; }
        public int SmokingSelected { get; set; }
        public double BMI { get; set; }

        public bool Allowed { get; set; } = true;
        public bool HaveHealthConditions { get; set; } = false;
        public bool HaveAllergies { get; set; } = false;
        public bool IsOrganDonor { get; set; } = false;
        public string OrganDonor { get; set; }
        public string SubscriptionExpiryDate { get; set; } = "";
        public string NicknameImage { get; set; }
        public byte[] ImageBytes { get; set; }

        public ICommand SaveCommand { get { return new Command(async () => await Done()); } }
        public ICommand TapCommand { get { return new Command(() => Tap()); } }
        public ICommand HealthConditionsCommand { get { return new Command(async () => await HealthConditionsAction()); } }
        public ICommand AllergiesCommand { get { return new Command(async () => await AllergiesAction()); } }
        public ICommand OrganDonationCommand { get { return new Command(async () => await OrganDonationPopup()); } }
        public ICommand ChangeNicknameImageCommand { get { return new Command(async () => await ChangeNicknameImage()); } }
        public ICommand SubscriptionListCommand { get { return new Command(async () => await SubscriptionListAction()); } }
        public ICommand DeleteCommand { get { return new Command(async () => await DeleteCommandAction()); } }
        public bool VisibleMyDetails { get; set; } = true;
        public bool identityView { get; set; } = true;

        public bool VisibleMode { get; set; } = true;
        public bool VisiblePersonalProfile { get; set; } = true;
        public bool VisiblePersonalContact { get; set; } = true;
        public bool VisibleProfile { get; set; } = true;
        public bool VisibleProfileMedical { get; set; } = true;
        public bool VisibleHealthConditions { get; set; } = true;
        public bool VisibleAllergies { get; set; } = true;
        /// <summary>
        /// Read from the cache once, when the view model is created, not on each visit to the page.
        /// </summary>
        public bool VisibleProxy { get; set; } = CacheStorageHelper.IsProxyEnabled;
        public bool VisibleTransplant { get; set; } = CacheStorageHelper.IsTransplantEnabled;
        public bool VisibleLanguage { get; set; } = true;
        public bool VisibleNotification { get; set; } = true;

        /// <summary>
        /// Account basics from the auth service. Its Permissions list decides whether the IVF and
        /// pregnancy switches may turn on.
        /// </summary>
        public User CurrentAccount { get; set; }

        public bool IsLocationVisible { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Last allergies answer, passed as the allergies parameter to the allergies popup.
        /// </summary>
        public AllergiesResponse allergies { get; set; } = new AllergiesResponse();

        private bool _abouthalzavisibility = true;
        public bool AboutFendavoVisibility { get => _abouthalzavisibility; set => SetProperty(ref _abouthalzavisibility, value); }

        /// <summary>
        /// Dialing-code entry for the emergency number. When it is set, Done uses its Type in place
        /// of the EmergencyCode text.
        /// </summary>
        private CountryCodeList selectedItemEmergency;
        public CountryCodeList SelectedItemEmergency
        {
            get { return selectedItemEmergency; }
            set
            {
                if (Equals(selectedItemEmergency, value))
                {
                    return;
                }

                selectedItemEmergency = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Dialing-code entry for the home number, used by Done in place of the ContactCode text
        /// when set.
        /// </summary>
        private CountryCodeList selectedItemContact;
        public CountryCodeList SelectedItemContact
        {
            get { return selectedItemContact; }
            set
            {
                if (Equals(selectedItemContact, value))
                {
                    return;
                }

                selectedItemContact = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// True until the sequential loads in OnNavigatedTo finish, or until an exception from them
        /// reaches its catch.
        /// </summary>
        public bool Loading { get; set; } = true;

        /// <summary>
        /// Runs the page's full load each time it is shown, including on return from another page.
        /// The awaits run one after another, and GetCountry must finish before
        /// GetProfileInformation because the nationality and country indices are looked up in
        /// Countries.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
                
                // Provides the feature permissions that IVFOption and PregnancyCommandption check.
                CurrentAccount = await _authService.GetCurrentAccountBasicsAsync();
                identityView = true;
                // The picker sources are filled before the profile is read because the selected
                // indices set in GetProfileInformation are positions in these lists. Each list
                // follows its generated enum's order, and position + 1 must equal the codes used
                // by GetBloodGroupValue, GetEthnicity, GetGenderName and GetGenderIdentityName.
                // The lists are filled again each time the page shows (also when coming back to it).
                foreach (var list in new[] { GenderSource, GenderIdentitySource, EthnicitySource, BloodGroupSource, SmokingSource, OrganDonorSource, CountrySource }) list.Clear();
                Countries.Clear();
                // These four fill their lists synchronously from enum values, so they are ready
                // before any index is set.
                GetGender();
                GetGenderIdentity();
                GetEthnicity();
                BloodGroup();
                SmokingSource.Add(translator1.GetTranslation("No"));
                SmokingSource.Add(translator1.GetTranslation("Yes"));
                OrganDonorSource.Add(translator1.GetTranslation("No"));
                OrganDonorSource.Add(translator1.GetTranslation("Yes"));
                // Read from the cache before the loads below, which all send this id.
                CurrentAccountId = CacheStorageHelper.SelectedProfileId();


                IsBiometricEnable = CacheStorageHelper.IsFaceTouchIdEnabled();
                IsIVFEnabled = CacheStorageHelper.IsIVFMenuEnabled();
                IsPregnancyEnabled = CacheStorageHelper.IsPregnancyMenuEnabled();
                await GetUserStorageLocation();
                await GetCountry();
                // Unlike the loaders before it, GetProfileInformation makes its service call
                // outside a try. An exception there reaches this catch, and allergies, settings
                // and the pairing key are then not loaded.
                await GetProfileInformation();
                await GetAllergies();
                await GetAllSettings();
                // GetPairingKey has no try of its own either, so a failure there also ends in the
                // catch below and the subscription is not read.
                await GetPairingKey();
                Loading = false;

                // Started without being awaited, so its result arrives after Loading is already
                // false.
                ReadUserActiveSubscription();
            }
            catch (Exception ex)
            {
                // Clears the spinner even when a load failed, so the page does not stay blocked.
                Loading = false;
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(OnNavigatedTo));
            }
        }

        /// <summary>
        /// Shows the storage-location row only when the medical-records service returns a location
        /// for the current account, and uses that location's Name as the label.
        /// </summary>
        private async Task GetUserStorageLocation()
        {
            try
            {
                PostStorage storageLocation = await ServiceManager.Instance.MedicalRecordService.GetUserStorageLocation(CurrentAccountId);

                if (storageLocation == null)
                {
                    this.IsLocationVisible = false;
                }
                else
                {
                    this.IsLocationVisible = true;
                    this.LocationName = storageLocation.Name;
                }

            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetUserStorageLocation));
            }
        }

        /// <summary>
        /// Builds one comma-separated text from the drug, food and other allergy names; drug [a],
        /// food [b] and other [c] give a,b,c. A null answer changes nothing. An answer whose three
        /// groups are empty stores the object and clears HaveAllergies but keeps the earlier text.
        /// </summary>
        private async Task GetAllergies()
        {
            try
            {
                AllergiesResponse getallAllergies = await ServiceManager.Instance.AllergiessService.GetAllAllergiess(CurrentAccountId);

                if (getallAllergies != null)
                {
                    // The whole answer is kept so AllergiesAction can pass it to the popup
                    // unchanged.
                    this.allergies = getallAllergies;
                    HaveAllergies = false;
                    if (getallAllergies.drugAllergies != null && getallAllergies.drugAllergies.Count > 0)
                    {
                        List<string> allAllergies = new List<string>();

                        foreach (var allergy in getallAllergies.drugAllergies)
                        {
                            allAllergies.Add(allergy.allergiesNames);
                        }

                        // Plain assignment resets the text from an earlier load; the food and
                        // other groups append to text set earlier in this load.
                        this.Allergies = String.Join(",", allAllergies.ToArray()) + ",";
                        HaveAllergies = true;
                    }

                    if (getallAllergies.foodAllergies != null && getallAllergies.foodAllergies.Count > 0)
                    {
                        List<string> allAllergies = new List<string>();

                        foreach (var allergy in getallAllergies.foodAllergies)
                        {
                            allAllergies.Add(allergy.allergiesNames);
                        }
                        // HaveAllergies is still false only when no drug names were added in this
                        // pass, so text from an earlier load is dropped here instead of being
                        // prefixed. Food [b] alone gives b, with a trailing comma.
                        this.Allergies = (HaveAllergies ? this.Allergies : string.Empty) + String.Join(",", allAllergies.ToArray()) + ",";
                        HaveAllergies = true;
                    }

                    if (getallAllergies.otherAllergies != null && getallAllergies.otherAllergies.Count > 0)
                    {
                        List<string> allAllergies = new List<string>();

                        foreach (var allergy in getallAllergies.otherAllergies)
                        {
                            allAllergies.Add(allergy.allergiesNames);
                        }
                        // This group gets no trailing comma, so drug [a] plus other [c] gives a,c,
                        // while drug [a] alone stays a, with its comma.
                        this.Allergies = (HaveAllergies ? this.Allergies : string.Empty) + String.Join(",", allAllergies.ToArray());
                        HaveAllergies = true;
                    }

                }

            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetAllergies));
            }
        }

        /// <summary>
        /// Shows the title of the first active subscription and its expiry as a two-digit day,
        /// short month name and four-digit year. A null answer changes nothing; an empty list
        /// blanks the title but leaves the earlier expiry text.
        /// </summary>
        private async void ReadUserActiveSubscription()
        {
            var subscriptions = await ServiceManager.Instance.SubscriptionService.GetActiveSubscriptions(CurrentAccountId, false);

            if (subscriptions != null)
            {
                this.TypeSubscription = string.Empty;

                if (subscriptions.Count > 0)
                {
                    this.TypeSubscription = subscriptions[0].title;

                    this.SubscriptionExpiryDate = subscriptions[0].expiryDate.ToString("dd MMM yyyy");
                }
            }
        }

        /// <summary>
        /// Saves the profile. It builds a new ProfileDetails from the page's fields, copies the
        /// fields this page does not edit from UserProfileDetails, and sends it only when both
        /// names are filled in. On success it sets the cache's IsAPICallRequired flag and goes back
        /// with refresh set to true.
        /// </summary>
        private async Task Done()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Save");

                var details = new ProfileDetails();

                details.NickName = NickName;
                details.FirstName = FirstName;
                details.LastName = LastName;
                details.FullName = FullName;
                details.Title = UserProfileDetails.Title;
                details.Website = UserProfileDetails.Website;
                // Picker indices start at 0 and the lookup codes at 1, so GenderSelected 1 gives
                // GetGenderName(2), which is Female. An index of -1 keeps the stored gender.
                details.Gender = GenderSelected != -1 ? GetGenderName(GenderSelected + 1) : UserProfileDetails.Gender;
                details.GenderIdentity = GenderIdentitySelected != -1 ? GetGenderIdentityName((GenderIdentitySelected + 1)) : UserProfileDetails.GenderIdentity;
                details.Source = UserProfileDetails.Source;
                details.DateOfBirth = (DateTime)Birthday;
                details.JobTitle = UserProfileDetails.JobTitle;
                // The index picks a name in CountrySource, and the Countries item with that name
                // supplies the Id that is sent. Both lists come from GetCountry in the same order.
                details.NationalityId = NationalitySelected != -1 ? Countries.FirstOrDefault(x => x.Name.Equals(CountrySource.ElementAt(NationalitySelected))).Id.ToString() : UserProfileDetails.NationalityId;
                details.ProfessionId = UserProfileDetails.ProfessionId;
                details.CountryOfPracticeId = UserProfileDetails.CountryOfPracticeId;
                details.ContactIndex = UserProfileDetails.ContactIndex;
                details.Biography = UserProfileDetails.Biography;
                details.Ethnicity = EthnicitySelected != -1 ? GetEthnicity((EthnicitySelected + 1)) : UserProfileDetails.Ethnicity;
                // The request carries exactly one identification, of type Passport, holding
                // PassportNumber.
                details.Identifications = new List<Identification>();
                var passport = new Identification();
                passport.IdType = "Passport";
                passport.Number = PassportNumber;
                details.Identifications.Add(passport);
                details.Email = Email;
                details.GuardiansEmail = UserProfileDetails.GuardiansEmail;
                // Two phone entries are sent, Home then Emergency, each as code, dash, number:
                // code +49 and number 12345 give +49-12345. GetProfileInformation splits this form
                // back apart.
                details.PhoneNumbers = new List<Phonenumber>();

                string Contacts = ContactCode == null ? "" : ContactCode.ToString();
                string EContacts = EmergencyCode == null ? "" : EmergencyCode.ToString();

                var phone = new Phonenumber();
                // A code chosen in the picker wins over the code text read at load. With neither,
                // the number begins with the dash.
                if (this.SelectedItemContact != null)
                {
                    phone.Number = SelectedItemContact.Type.ToString() + "-" + ContactNumber;
                }
                else
                {
                    phone.Number = Contacts + "-" + ContactNumber;
                }
                phone.PhoneNumberType = "Home";
                details.PhoneNumbers.Add(phone);
                var econtacts = new Phonenumber();
                if (this.SelectedItemEmergency != null)
                {
                    econtacts.Number = SelectedItemEmergency.Type.ToString() + "-" + EmergencyContactNumber;
                }
                else
                {
                    econtacts.Number = EContacts + "-" + EmergencyContactNumber;
                }

                econtacts.PhoneNumberType = "Emergency";
                details.PhoneNumbers.Add(econtacts);
                // One address is sent. Line1, City and ZipCode come from the page, and the other
                // fields come from the first loaded address; with no loaded address they are null,
                // Primary is true and the type is Home.
                details.Addresses = new List<Address>();
                var address = new Address();
                address.Line1 = Address;
                address.Line2 = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].Line2 : null;
                address.CityArea = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].CityArea : null;
                address.City = City;
                address.State = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].State : null;
                address.ZipCode = PostCode;
                // Same name-to-Id lookup as the nationality. An index of -1 falls back to the
                // first loaded address's country, or null when there is none.
                address.Country = CountrySelected != -1 ? Countries.FirstOrDefault(x => x.Name.Equals(CountrySource.ElementAt(CountrySelected))).Id.ToString() : UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].Country : null;
                address.CountryCode = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].CountryCode : null;
                address.PhoneNumber = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].PhoneNumber : null;
                address.Email = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].Email : null;
                address.Primary = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].Primary : true;
                address.AddressType = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count != 0 ? UserProfileDetails.Addresses[0].AddressType : "Home";
                details.Addresses.Add(address);
                details.CountryOfResidenceId = CountrySelected != -1 ? Countries.FirstOrDefault(x => x.Name.Equals(CountrySource.ElementAt(CountrySelected))).Id.ToString() : UserProfileDetails.CountryOfResidenceId;
                // BloodGroupSelected 6 gives GetBloodGroupValue(7), which is O+.
                details.BloodGroup = BloodGroupSelected != -1 ? GetBloodGroupValue((BloodGroupSelected + 1)) : UserProfileDetails.BloodGroup;
                // SmokingSelected -1 leaves IsSmoker unset on the new object; 0 sends false and 1
                // sends true.
                if (SmokingSelected != -1)
                {
                    details.IsSmoker = SmokingSelected != 0;
                }
                // Past surgeries go as a one-item list holding the page's text.
                details.PastSurgeries = new List<string>();
                details.PastSurgeries.Add(PastSugeries);
                details.Medications = UserProfileDetails.Medications;
                details.Conditions = UserProfileDetails.Conditions;
                details.DrugAllergies = UserProfileDetails.DrugAllergies;
                details.FoodAllergies = UserProfileDetails.FoodAllergies;
                details.OtherAllergies = UserProfileDetails.OtherAllergies;
                details.Occupation = UserProfileDetails.Occupation;
                details.InsurancePolicyNumber = InsuriencePolicyNumber;
                // Convert.ToDateTime parses with the current culture, matching the ToString used
                // when the value was loaded. A missing date stays missing, while an unparsable
                // string throws, and the catch then ends the save without a request.
                details.InsurancePolicyExpiryDate = string.IsNullOrEmpty(InsuriencePolicyExpiryDate) ? null : Convert.ToDateTime(InsuriencePolicyExpiryDate);
                details.InsuranceCompany = InsurienceCompany;
                details.WorkInfos = new List<WorkInfo>();
                details.WorkInfos = UserProfileDetails.WorkInfos;
                details.MedicalSpecializationCodes = new List<Object>();
                details.MedicalSpecializationCodes = UserProfileDetails.MedicalSpecializationCodes;
                details.MedicalLicenses = new List<MedicalLicens>();
                details.MedicalLicenses = UserProfileDetails.MedicalLicenses;
                // The request is sent only when both names are non-empty. Otherwise one error flag
                // is raised and the page stays open.
                if (!string.IsNullOrEmpty(details.FirstName) && !string.IsNullOrEmpty(details.LastName))
                {
                    IsLastNameHasError = false;
                    IsFirstNameHasError = false;



                    // The person service reports success as a bool. On false the page stays as it
                    // is, with no message.
                    if (await ServiceManager.Instance.PersonService.SaveDetailsPersonsDetails(CurrentAccountId, details))
                    {
                        CacheStorageHelper.IsAPICallRequired = true;
                        await _navigationService.GoBackAsync(new NavigationParameters { { "refresh", true } });
                    }
                }
                else
                {
                    // The last name is checked first. When both names are empty, only
                    // IsLastNameHasError is raised here, although the FirstName setter may already
                    // have raised its own flag.
                    if (String.IsNullOrEmpty(details.LastName))
                    {
                        IsLastNameHasError = true;
                    }
                    else if (String.IsNullOrEmpty(details.FirstName))
                    {
                        IsFirstNameHasError = true;
                    }
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(Done));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Opens the health-conditions popup and re-enables actions once the navigation call
        /// returns.
        /// </summary>
        private async Task HealthConditionsAction()
        {
            await popupNavigation.NavigateAsync("HealthConditionsPopup");
            UserCanAct = true;
        }
        private async Task AllergiesAction()
        {
            AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Allergies");

            // Passes the last loaded allergies answer under the allergies key.
            await popupNavigation.NavigateAsync("AllergiesPopup", new NavigationParameters { { "allergies", this.allergies } });


            UserCanAct = true;
        }
        /// <summary>
        /// Recomputes every picker index from UserProfileDetails with the same rules as
        /// GetProfileInformation, which resets any picker choices not yet saved.
        /// </summary>
        private void Tap()
        {
            try
            {
                if (UserProfileDetails.IsSmoker != null)
                {
                    SmokingSelected = (bool)UserProfileDetails.IsSmoker == true ? 1 : 0;

                }
                else
                {
                    SmokingSelected = -1;
                }

                // A stored O+ maps to 7 and so to index 6. An unknown string maps to 0 and so to
                // -1, which leaves the picker empty.
                BloodGroupSelected = UserProfileDetails.BloodGroup != null ? (GetBloodGroupValue(UserProfileDetails.BloodGroup) - 1) : -1;
                EthnicitySelected = UserProfileDetails.Ethnicity != null ? (GetEthnicityEnumValue(UserProfileDetails.Ethnicity) - 1) : -1;
                // Position of the first country whose Id text equals the stored nationality id.
                NationalitySelected = UserProfileDetails.NationalityId != null ? Countries.IndexOf(Countries.FindFirst(x => x.Id.ToString().Equals(UserProfileDetails.NationalityId))) : -1;
                GenderSelected = UserProfileDetails.Gender != null ? (GetGenderEnumValue(UserProfileDetails.Gender) - 1) : -1;
                GenderIdentitySelected = UserProfileDetails.GenderIdentity != null ? (GetGenderIdentityEnumValue(UserProfileDetails.GenderIdentity) - 1) : -1;
                CountrySelected = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count > 0 && UserProfileDetails.Addresses[0].Country != null ? Countries.IndexOf(Countries.FindFirst(x => x.Id.ToString().Equals(UserProfileDetails.Addresses[0].Country.ToString()))) : -1;
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(Tap));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Adds one localized label per blood-group enum member, looked up by member name in the
        /// Translations resources for the current UI culture. ResourceManager.GetString gives null
        /// for a missing key, so the list length and order always follow the enum.
        /// </summary>
        private void BloodGroup()
        {
            try
            {
                List<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.BloodGroupEnum> bloodGroups = Enum.GetValues(typeof(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.BloodGroupEnum)).Cast<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.BloodGroupEnum>().ToList();

                var culture = System.Globalization.CultureInfo.CurrentUICulture;
                var resManager = new ResourceManager(typeof(Translations));

                foreach (var item in bloodGroups)
                {
                    BloodGroupSource.Add(resManager.GetString(item.ToString(), culture));
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(BloodGroup));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Same pattern as BloodGroup for the ethnicity labels. The order must match the codes in
        /// GetEthnicityEnumValue and GetEthnicity.
        /// </summary>
        private void GetEthnicity()
        {
            try
            {
                var ethnicities = Enum.GetValues(typeof(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.EthnicityEnum)).Cast<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.EthnicityEnum>().ToList();

                var culture = System.Globalization.CultureInfo.CurrentUICulture;
                var resManager = new ResourceManager(typeof(Translations));

                foreach (var item in ethnicities)
                {
                    EthnicitySource.Add(resManager.GetString(item.ToString(), culture));
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetEthnicity));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Same pattern for the gender labels, whose order must match GetGenderEnumValue and
        /// GetGenderName.
        /// </summary>
        private void GetGender()
        {
            try
            {
                var genders = Enum.GetValues(typeof(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.GenderEnum)).Cast<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.GenderEnum>().ToList();

                var culture = System.Globalization.CultureInfo.CurrentUICulture;
                var resManager = new ResourceManager(typeof(Translations));

                foreach (var item in genders)
                {
                    GenderSource.Add(resManager.GetString(item.ToString(), culture));
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetGender));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// These labels are not translated. Each member name goes through GetGenderIdentityName1,
        /// and names outside its table become Agender.
        /// </summary>
        private void GetGenderIdentity()
        {
            try
            {
                var ethnicities = Enum.GetValues(typeof(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.GenderIdentityEnum)).Cast<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest.GenderIdentityEnum>().ToList();

                foreach (var item in ethnicities)
                {
                    GenderIdentitySource.Add(GetGenderIdentityName1(item.ToString()));
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetGenderIdentity));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Fills Countries and CountrySource in the same order from one answer. Any status other
        /// than 200 leaves both lists empty; they were cleared in OnNavigatedTo.
        /// </summary>
        private async Task GetCountry()
        {
            try
            {
                var countries = await _countriesApi.GetAllCountriesAsyncWithHttpInfo();

                if (countries.StatusCode == 200)
                {
                    foreach (var country in countries.Data.Items)
                    {
                        Countries.Add(country);
                        CountrySource.Add(country.Name);
                    }
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetCountry));
                UserCanAct = true;
            }
        }
        /// <summary>
        /// Opens the organ-donation editor as a normal page, not a popup.
        /// </summary>
        private async Task OrganDonationPopup()
        {
            AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Transplant");

            await _navigationService.NavigateAsync($"EditOrganDonation");

            UserCanAct = true;
        }

        /// <summary>
        /// Asks for gallery or camera through an action sheet, shows the picked image and uploads
        /// its bytes as the nickname image of the profile selected in the cache. A null or cancel
        /// answer, or a null pick, ends without a request.
        /// </summary>
        private async Task ChangeNicknameImage()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Change nick name image Clicked in Profile");

                var fileTypeResponse = await Application.Current.MainPage.DisplayActionSheet("", translator1.GetTranslation("Cancel"), null, new[] {
                                                                                                     translator1.GetTranslation("SelectImage"),
                                                                                                     translator1.GetTranslation("TakePhoto")});

                // The sheet returns null or the cancel text when dismissed, and both end here.
                if (!string.IsNullOrEmpty(fileTypeResponse) && !fileTypeResponse.Equals(Translations.Cancel))
                {
                    // Any answer other than the translated SelectImage text counts as TakePhoto.
                    TypeEnum type = fileTypeResponse == translator1.GetTranslation("SelectImage") ? TypeEnum.GalleryImage : TypeEnum.TakePhoto;

                    var ImageBytes = await _imagePickerService.SelectPhoto(type);
                    if (ImageBytes != null)
                    {
                        // The bound image and bytes change before the upload request is made.
                        this.NicknameImage = ImageBytes.FileSource;
                        this.ImageBytes = ImageBytes.FileBytes;

                        FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = new FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest();
                        request.Image = this.ImageBytes;
                        request.ApId = CacheStorageHelper.SelectedProfileId();

                        var response = await _accountsApi.EditNicknameImageAsyncWithHttpInfo(request);
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(ChangeNicknameImage));
            }
        }

        /// <summary>
        /// Opens the delete-account page. This handler does not reset UserCanAct.
        /// </summary>
        private async Task DeleteCommandAction()
        {
            AppCenterHelper.AddTrackEvent("Delete Button Clicked From Profile");
            await _navigationService.NavigateAsync($"DeleteAccount");
        }
        private async Task SubscriptionListAction()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: View subscritpion");

                await _navigationService.NavigateAsync($"SubscriptionWebView");
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(SubscriptionListAction));
            }
        }
        /// <summary>
        /// Reads the account settings and replaces SettingsModel with a new request holding only
        /// the 24-hour format, the hidden flag, the account id and the search mode; its other
        /// fields start unset. It then derives the bound switches and display texts from that
        /// request.
        /// </summary>
        private async Task GetAllSettings()
        {
            try
            {
                UserSettings = (await _accountsApi.GetSettingsAsyncWithHttpInfo(CurrentAccountId)).Data;

                if (UserSettings != null)
                {
                    SettingsModel = new FendavoMobApiServicesFeaturesAccountsEditSettingsRequest
                    {
                        Use24HourFormat = UserSettings.Use24HourFormat,
                        IsHidden = UserSettings.IsHidden,
                        ApId = CurrentAccountId,
                        SearchBy = (FendavoMobApiServicesFeaturesAccountsEditSettingsRequest.SearchByEnum)UserSettings.SearchBy.Value
                    };

                    this.ImageNickname = UserSettings.NicknameUrl;
                    this.ImageProfile = UserSettings.UserAvatar;
                    // Any search mode other than Nickname counts as search by name.
                    this.SearchByUserName = UserSettings.SearchBy.Value == FendavoMobApiServicesFeaturesAccountsGetSettingsResponse.SearchByEnum.Nickname ? false : true;
                    Use24HourFormat = SettingsModel.Use24HourFormat.GetValueOrDefault();
                    IsHidden = SettingsModel.IsHidden.GetValueOrDefault();
                    // HH:mm shows 14:05, and hh:mm tt shows 02:05 PM.
                    TimeFormat = SettingsModel.Use24HourFormat == true ? "HH:mm" : "hh:mm tt";

                    // Picks the translated private or public text from the same hidden flag that
                    // drives IsHidden.
                    StatusVisibility = SettingsModel.IsHidden == true ? translator1.GetTranslation("SettingsPrivateState") : translator1.GetTranslation("SettingsPublicState");

                    UserCanAct = true;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetAllSettings));
                UserCanAct = true;
            }
        }
        /// <summary>
        /// Loads the profile and spreads it over the bound fields and picker indices. A null result
        /// keeps the previously loaded record, so returning to the page after a failed read shows
        /// the old values.
        /// </summary>
        private async Task GetProfileInformation()
        {
            ProfileDetails details = await ServiceManager.Instance.PersonService.GetPersonInforamtion(CurrentAccountId);

            if (details != null)
            {
                UserProfileDetails = details;
            }
            if (UserProfileDetails != null)
            {
                try
                {
                    // Stores the profile's email in the cache as the logged-in email id.
                    CacheStorageHelper.LoggedInEmailID = UserProfileDetails.Email;
                    // Model and UserProfileDetails now refer to the same object.
                    Model = UserProfileDetails;

                    ProfilePicture = UserProfileDetails.PhotoUri;
                    Email = UserProfileDetails.Email;

                    if (UserProfileDetails.IsSmoker != null)
                    {
                        SmokingSelected = (bool)UserProfileDetails.IsSmoker == true ? 1 : 0;
                    }
                    else
                    {
                        SmokingSelected = -1;
                    }

                    BloodGroupSelected = UserProfileDetails.BloodGroup != null ? (GetBloodGroupValue(UserProfileDetails.BloodGroup) - 1) : -1;
                    EthnicitySelected = UserProfileDetails.Ethnicity != null ? (GetEthnicityEnumValue(UserProfileDetails.Ethnicity) - 1) : -1;
                    // Countries and CountrySource share one order, so this position in Countries
                    // also selects the matching name in CountrySource.
                    NationalitySelected = UserProfileDetails.NationalityId != null ? Countries.IndexOf(Countries.FindFirst(x => x.Id.ToString().Equals(UserProfileDetails.NationalityId))) : -1;
                    GenderSelected = UserProfileDetails.Gender != null ? (GetGenderEnumValue(UserProfileDetails.Gender) - 1) : -1;
                    GenderIdentitySelected = UserProfileDetails.GenderIdentity != null ? (GetGenderIdentityEnumValue(UserProfileDetails.GenderIdentity) - 1) : -1;
                    CountrySelected = UserProfileDetails.Addresses != null && UserProfileDetails.Addresses.Count > 0 && UserProfileDetails.Addresses[0].Country != null ? Countries.IndexOf(Countries.FindFirst(x => x.Id.ToString().Equals(UserProfileDetails.Addresses[0].Country.ToString()))) : -1;

                    // These assignments go through the setters, so a stored empty name shows as an
                    // error as soon as the page loads. FullName is the two names joined by one
                    // space.
                    FirstName = UserProfileDetails.FirstName;
                    LastName = UserProfileDetails.LastName;
                    NickName = UserProfileDetails.NickName;
                    FullName = FirstName + " " + LastName;
                    Birthday = UserProfileDetails.DateOfBirth;

                    if (UserProfileDetails.PhoneNumbers != null)
                    {
                        if (UserProfileDetails.PhoneNumbers.Count > 0)
                        {
                            // Only the first Emergency entry and the first Home entry are read.
                            var Econtact = UserProfileDetails.PhoneNumbers.ToList().Find(x => x.PhoneNumberType == "Emergency");

                            if (Econtact != null)
                            {
                                // Numbers saved by Done have the form code-number. +49-12345
                                // splits into +49, which is looked up in CountryCode1 to set the
                                // picker and the code text, and 12345. A code missing from the
                                // list leaves the earlier selection, and a number with no dash is
                                // shown whole.
                                if (Econtact.Number.ToString().Contains('-'))
                                {
                                    string[] econtacts = Econtact.Number.ToString().Split('-');
                                    var index = CountryCode1.IndexOf(CountryCode1.Where(X => X.Type == econtacts[0]).FirstOrDefault());
                                    if (index != -1)
                                    {
                                        SelectedItemEmergency = CountryCode1[index];
                                        EmergencyCode = CountryCode1[index].Type;
                                    }

                                    EmergencyContactNumber = econtacts[1];
                                }
                                else
                                {
                                    EmergencyContactNumber = Econtact.Number;
                                }
                            }

                            var contact = UserProfileDetails.PhoneNumbers.ToList().Find(x => x.PhoneNumberType == "Home");

                            if (contact != null)
                            {
                                if (contact.Number.ToString().Contains('-'))
                                {
                                    // Same split as the emergency number. The number shown is the
                                    // piece after the first dash.
                                    string[] contacts = contact.Number.ToString().Split('-');
                                    var index = CountryCode1.IndexOf(CountryCode1.Where(X => X.Type == contacts[0]).FirstOrDefault());
                                    if (index != -1)
                                    {
                                        SelectedItemContact = CountryCode1[index];
                                        ContactCode = CountryCode1[index].Type;
                                    }
                                    ContactNumber = contacts[1];
                                }
                                else
                                {
                                    ContactNumber = contact.Number;
                                }
                            }
                        }
                    }

                    if(UserProfileDetails.Addresses != null)
                    {
                        if (UserProfileDetails.Addresses.Count > 0)
                        {
                            // Only the first address feeds the page fields; Done copies the rest
                            // of it back on save.
                            Address = UserProfileDetails.Addresses[0].Line1;
                            PostCode = UserProfileDetails.Addresses[0].ZipCode;
                            City = UserProfileDetails.Addresses[0].City;
                        }
                    }
                    

                    if (UserProfileDetails.PastSurgeries != null)
                    {
                        if (UserProfileDetails.PastSurgeries.Count > 0)
                        {
                            // Only the first past-surgery entry is shown, and Done sends the page
                            // text back as a one-item list.
                            PastSugeries = UserProfileDetails.PastSurgeries != null ? UserProfileDetails.PastSurgeries[0] : null;
                        }
                    }
                    if (UserProfileDetails.Identifications != null)
                    {
                        if (UserProfileDetails.Identifications.Count > 0)
                        {
                            // Takes the first identification of type Passport; other
                            // identification types are ignored.
                            var passport = UserProfileDetails.Identifications.ToList().Find(x => x.IdType == "Passport");
                            if (passport != null)
                            {
                                PassportNumber = passport.Number;
                            }
                        }
                    }
                    InsurienceCompany = UserProfileDetails.InsuranceCompany;
                    // Stored as the date's ToString text in the current culture; Done parses it
                    // back.
                    InsuriencePolicyExpiryDate = UserProfileDetails.InsurancePolicyExpiryDate.HasValue ? UserProfileDetails.InsurancePolicyExpiryDate.ToString() : null;
                    InsuriencePolicyNumber = UserProfileDetails.InsurancePolicyNumber;
                    this.NicknameImage = UserProfileDetails.NickNamePhotoUri;

                    // Conditions are joined with a comma and a space, so [x, y] shows as x, y.
                    // HaveHealthConditions is true only when at least one condition exists.
                    if (UserProfileDetails.Conditions != null)
                    {
                        this.HaveHealthConditions = UserProfileDetails.Conditions.Count > 0 ? true : false;
                        this.HealthConditions = String.Join(", ", UserProfileDetails.Conditions.ToArray());
                    }
                }

                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(GetProfileInformation));
                }
            }
        }

        /// <summary>
        /// Handles the visibility switch. It sends the settings only when the switch value differs
        /// from SettingsModel.IsHidden and updates IsHidden on a 200 answer. It then rereads all
        /// settings, which rebuilds SettingsModel from the server.
        /// </summary>
        private async Task Exclude(object item)
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Toggle for Profile Visibility Clicked From Profile");
                // The command parameter must be this view model type. Any other type gives null
                // here, and the property read throws into the catch.
                var settings = item as MyUserProfileViewModel;
                if (settings.IsHidden != SettingsModel.IsHidden)
                {
                    SettingsModel.ApId = CurrentAccountId;
                    SettingsModel.IsHidden = settings.IsHidden;
                    var response = await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel);
                    if (response.StatusCode == 200)
                    {
                        IsHidden = settings.IsHidden;
                    }
                }

                // Computed here from SettingsModel, then again by GetAllSettings from the server's
                // answer.
                StatusVisibility = SettingsModel.IsHidden == true ? translator1.GetTranslation("SettingsPrivateState") : translator1.GetTranslation("SettingsPublicState");

                await GetAllSettings();

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(Exclude));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Updates the time-picker visibility, then sends the push-notification switch when it
        /// differs from SettingsModel and copies it to ShouldReceivePushNotifications on a 200
        /// answer.
        /// </summary>
        private async Task Notification(object item)
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Turn on notifications");
                var settings = item as MyUserProfileViewModel;

                // The three listed cases reduce to one rule: the picker shows only when push is on
                // and always is off. Push on with always off shows it; every other pair of values
                // hides it.
                if (!settings.ShouldReceivePushNotifications && !settings.ReceiveNotificationsAlways ||
                    !settings.ShouldReceivePushNotifications && settings.ReceiveNotificationsAlways ||
                    settings.ShouldReceivePushNotifications && settings.ReceiveNotificationsAlways)
                {
                    ShowTimePicker = false;
                }
                else
                    ShowTimePicker = true;

                if (settings.ShouldReceivePushNotifications != SettingsModel.ShouldReceivePushNotifications)
                {
                    SettingsModel.ShouldReceivePushNotifications = settings.ShouldReceivePushNotifications;
                    SettingsModel.ApId = CurrentAccountId;

                    if ((await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel)).StatusCode == 200)
                    {
                        ShouldReceivePushNotifications = settings.ShouldReceivePushNotifications;

                    }
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(Notification));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Sends the always switch when it differs from SettingsModel, then applies the same picker
        /// rule as Notification. When the value already matches, neither the request nor the picker
        /// update happens.
        /// </summary>
        private async Task AlwaysNotificatio(object item)
        {
            try
            {
                var settings = item as MyUserProfileViewModel;

                if (settings.ReceiveNotificationsAlways != SettingsModel.ReceiveNotificationsAlways)
                {
                    SettingsModel.ReceiveNotificationsAlways = settings.ReceiveNotificationsAlways;
                    SettingsModel.ApId = CurrentAccountId;

                    if ((await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel)).StatusCode == 200)
                    {
                        ReceiveNotificationsAlways = settings.ReceiveNotificationsAlways;
                    }
                    // Hidden when always is on, or when both switches are off.
                    if (settings.ReceiveNotificationsAlways ||
                        !settings.ReceiveNotificationsAlways && !settings.ShouldReceivePushNotifications)
                    {
                        ShowTimePicker = false;
                    }
                    else
                        ShowTimePicker = true;
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(AlwaysNotificatio));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Applies the IVF switch only when CurrentAccount has an enabled IVF permission. The IVF
        /// and pregnancy menus exclude each other, so turning IVF on while pregnancy is on turns
        /// pregnancy off. Without the permission, both menus are turned off in the view and the
        /// cache and the IVF subscription popup opens; an error also turns both off.
        /// </summary>
        private async Task IVFOption()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("IVF Clicked From Profile");
                // IsEnabled.Value throws for a permission whose flag has no value. That lands in
                // the catch and turns both menus off.
                if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.IVF) && x.IsEnabled.Value).Any())
                {
                    // The cache takes the switch's current value, which the binding has already
                    // updated.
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
                    await popupNavigation.NavigateAsync("IVFSubscriptionPage");
                }
            }
            catch (Exception ex)
            {
                IsIVFEnabled = false;
                IsPregnancyEnabled = false;
                CacheStorageHelper.IsIVFMenuEnabled(false);
                CacheStorageHelper.IsPregnancyMenuEnabled(false);
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(IVFOption));
            }
        }

        /// <summary>
        /// Works like IVFOption for the pregnancy menu, with the extra condition that the cache's
        /// IsFemale flag is set. Turning pregnancy on while IVF is on turns IVF off, and a refusal
        /// opens the pregnancy subscription popup.
        /// </summary>
        private async Task PregnancyCommandption()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Pregnancy Clicked From Profile");
                if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Pregnancy) && x.IsEnabled.Value).Any() && CacheStorageHelper.IsFemale)
                {
                    CacheStorageHelper.IsPregnancyMenuEnabled(IsPregnancyEnabled);
                    if (CacheStorageHelper.IsPregnancyMenuEnabled() && CacheStorageHelper.IsIVFMenuEnabled())
                    {
                        IsIVFEnabled = false;
                        CacheStorageHelper.IsIVFMenuEnabled(false);

                    }
                }
                else
                {
                    IsIVFEnabled = false;
                    IsPregnancyEnabled = false;
                    CacheStorageHelper.IsIVFMenuEnabled(false);
                    CacheStorageHelper.IsPregnancyMenuEnabled(false);
                    await popupNavigation.NavigateAsync("PregnancySubscriptionPage");
                }
            }
            catch (Exception ex)
            {
                IsIVFEnabled = false;
                IsPregnancyEnabled = false;
                CacheStorageHelper.IsIVFMenuEnabled(false);
                CacheStorageHelper.IsPregnancyMenuEnabled(false);
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(PregnancyCommandption));
            }
        }
        /// <summary>
        /// Sends the 24-hour switch when it differs from SettingsModel. On a 200 answer it updates
        /// Use24HourFormat and switches TimeFormat between HH:mm and hh:mm tt.
        /// </summary>
        private async Task Format24Hour(object item)
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Turn on 24h time format");
                var settings = item as MyUserProfileViewModel;
                if (settings.Use24HourFormat != SettingsModel.Use24HourFormat)
                {
                    SettingsModel.Use24HourFormat = settings.Use24HourFormat;
                    SettingsModel.ApId = CurrentAccountId;
                    if ((await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel)).StatusCode == 200)
                    {
                        Use24HourFormat = settings.Use24HourFormat;
                        TimeFormat = (bool)SettingsModel.Use24HourFormat == true ? "HH:mm" : "hh:mm tt";
                    }
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(Format24Hour));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Resets local state, logs this device out on the server by its id, signs out, clears the
        /// account basics and the remaining cache flags, then navigates by an absolute path. With
        /// Prism, a path starting with a slash replaces the navigation stack with the loading page.
        /// The steps run in order, and an exception stops the rest and is only reported.
        /// </summary>
        private async Task Logout()
        {
            try
            {
                // The first group returns tutorial counters, list type and flags to their start
                // values and clears the selected profile and the cached first name.
                CacheStorageHelper.SocialTutorialShowingCount(1);
                CacheMonkeyHelper.Current.RemoveAllUrl();
                CacheStorageHelper.VSListType(1);
                CacheStorageHelper.IsDental(false);
                CacheStorageHelper.CurrentSignedInAccountFirstName("");
                CacheStorageHelper.SelectedProfileId(null);
                CacheStorageHelper.IsDialogDisabled(false);
                CacheStorageHelper.IsOnboardingScreen(true);
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Logout");

                // The device id lets the server end the session for this device only.
                await _accountsApi.LogoutAccountDevicesAsyncWithHttpInfo(new FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest()
                {
                    DeviceId = device.GetDeviceID()
                });
                await _authenticationService.SignOutAsyncForNewPolicy();
                await _authService.ClearCurrentAccountBasics();
                // Biometric, IVF and pregnancy flags and the connected-device list are cleared
                // only after the server and auth calls have succeeded.
                CacheStorageHelper.IsFaceTouchIdEnabled(false);
                CacheStorageHelper.IsIVFMenuEnabled(false);
                CacheStorageHelper.IsPregnancyMenuEnabled(false);
                CacheStorageHelper.ConnectedDeviceList("");
                await _navigationService.NavigateAsync("/NavigationPage/LoadingPage");
                
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(Logout));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Navigates to the Help page and re-enables actions; the catch only reports the error.
        /// </summary>
        private async Task HelpEmail()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Help");
                await _navigationService.NavigateAsync($"Help");
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(HelpEmail));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Opens the language selection page.
        /// </summary>
        private async Task Language()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Language");
                await _navigationService.NavigateAsync($"SelectLanguage");
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(Language));
                UserCanAct = true;
            }
        }
        /// <summary>
        /// Opens the about page in a web view.
        /// </summary>
        private async Task AboutFendavo()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: About us");
                await _navigationService.NavigateAsync($"AboutWebView"); ;
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(AboutFendavo));
                UserCanAct = true;
            }
        }
        /// <summary>
        /// Checks the Proxy feature through the base Authorized method; when that returns false,
        /// the handler stops without touching UserCanAct. With access, it reads the account's
        /// proxy. With no ProxyId it asks whether to add one and opens SelectProxy on Yes; an
        /// existing proxy opens RemoveProxy with the answer passed as proxyResponse.
        /// </summary>
        private async Task ProxyManagement()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Proxy");
                var isAuthorized = await this.Authorized(new FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature { FeatureEnum = FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Proxy, IsEnabled = true }, true);
                if (!isAuthorized)
                    return;
                var response = await _accountsApi.GetProxyAsyncWithHttpInfo(CurrentAccountId);
                // A non-200 answer does nothing beyond re-enabling actions.
                if (response.StatusCode == 200)
                {
                    if (!response.Data.ProxyId.HasValue)
                    {
                        string message = translator1.GetTranslation("YouDoNotHaveAnyProxy") + Environment.NewLine + translator1.GetTranslation("AddProxyNow");
                        if (await Application.Current.MainPage.DisplayAlert(null, message, translator1.GetTranslation("Yes"), translator1.GetTranslation("No")))
                        {
                            AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Proxy: Yes");
                            await _navigationService.NavigateAsync($"SelectProxy");
                        }
                        else
                        {
                            AppCenterHelper.AddTrackEvent("myUserProfile.: ButtonClick: Proxy: No");
                        }                        
                    }
                    else
                    {
                        await _navigationService.NavigateAsync($"RemoveProxy", new NavigationParameters { { "proxyResponse", response.Data } });
                    }
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(ProxyManagement));
                UserCanAct = true;
            }
        }
        /// <summary>
        /// Sends the start time when it differs from the time of day stored in SettingsModel. A
        /// null value there never compares equal, so any choice is sent after GetAllSettings has
        /// rebuilt the request. The value goes as today's UTC date plus the span, so 08:30 becomes
        /// midnight UTC today plus eight and a half hours.
        /// </summary>
        private async Task TimeFromNotification(object item)
        {
            try
            {
                if (ReceiveNotificationsFrom != SettingsModel.ReceiveNotificationsFrom?.TimeOfDay)
                {
                    SettingsModel.ReceiveNotificationsFrom = DateTime.UtcNow.Date.Add(ReceiveNotificationsFrom);
                    SettingsModel.ApId = CurrentAccountId;
                    if ((await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel)).StatusCode == 200)
                    {
                        ReceiveNotificationsFrom = ReceiveNotificationsFrom;
                    }
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(TimeFromNotification));
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Same as TimeFromNotification, for the end of the notification window.
        /// </summary>
        private async Task TimeToNotification(object item)
        {
            try
            {
                if (ReceiveNotificationsTo != SettingsModel.ReceiveNotificationsTo?.TimeOfDay)
                {
                    SettingsModel.ReceiveNotificationsTo = DateTime.UtcNow.Date.Add(ReceiveNotificationsTo);
                    SettingsModel.ApId = CurrentAccountId;
                    if ((await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel)).StatusCode == 200)
                    {
                        ReceiveNotificationsTo = ReceiveNotificationsTo;
                    }
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MyUserProfileViewModel), nameof(TimeToNotification));
                UserCanAct = true;
            }
        }
        /// <summary>
        /// Shows the private-state text in an alert. On an exception this handler sends no crash
        /// report and does not reset UserCanAct.
        /// </summary>
        private async Task InfoPrivate()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Privacy Clicked From Profile");
                await Application.Current.MainPage.DisplayAlert("", translator1.GetTranslation("SettingsPrivateState"), translator1.GetTranslation("Ok"));
                UserCanAct = true;
            }
            catch (Exception exception)
            {
                var X = exception.Message;
            }
        }
        /// <summary>
        /// Shows the public-visibility help text in an alert, with the same catch behaviour as
        /// InfoPrivate.
        /// </summary>
        private async Task InfoPublic()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Public Profile Visibility Clicked From Profile");
                await Application.Current.MainPage.DisplayAlert("", translator1.GetTranslation("SettingsProfileVisibiltyPublicInfo"), translator1.GetTranslation("Ok"));
                UserCanAct = true;
            }
            catch (Exception exception)
            {
                var X = exception.Message;
            }
        }

        /// <summary>
        /// Sets the search mode to FullName both locally and in SettingsModel, then sends the
        /// settings with the ApId left by the last load or edit.
        /// </summary>
        private async Task SearchByName()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Search By Name Clicked From Profile");
                SearchByUserName = true;
                SettingsModel.SearchBy = SearchByUserName == true ? FendavoMobApiServicesFeaturesAccountsEditSettingsRequest.SearchByEnum.FullName : FendavoMobApiServicesFeaturesAccountsEditSettingsRequest.SearchByEnum.Nickname;

                await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel);
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Acts only when the Nickname property holds text. It then switches the search mode to
        /// Nickname and sends the settings; otherwise it only re-enables actions.
        /// </summary>
        private async Task SearchByNickname()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Search By Nickname Clicked From Profile");
                if (!string.IsNullOrEmpty(Nickname))
                {
                    SearchByUserName = false;
                    SettingsModel.SearchBy = SearchByUserName == true ? FendavoMobApiServicesFeaturesAccountsEditSettingsRequest.SearchByEnum.FullName : FendavoMobApiServicesFeaturesAccountsEditSettingsRequest.SearchByEnum.Nickname;
                    await _accountsApi.EditSettingsAsyncWithHttpInfo(SettingsModel);
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Opens the MyUserProfile page.
        /// </summary>
        private async Task GoMyProfile()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("myUserProfile.: Opening");
                await _navigationService.NavigateAsync($"MyUserProfile");
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                var message = ex.Message;
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Key read from, or created through, CosmosServiceManager for the selected profile.
        /// IsPairingKeyNotAvailable is true whenever it is null or blank.
        /// </summary>
        string _pairingKey;
        public string PairingKey { get => _pairingKey; set { if (string.Equals(_pairingKey, value)) { return; } _pairingKey = value; OnPropertyChanged(); } }

        bool _isPairingKeyNotAvailable;
        public bool IsPairingKeyNotAvailable { get => _isPairingKeyNotAvailable; set => SetProperty(ref _isPairingKeyNotAvailable, value); }


        /// <summary>
        /// Bound to the button that asks GeneratePairingKey for a new key.
        /// </summary>
        public ICommand GenerateParingKeyCommand { get { return new Command(async () => await GeneratePairingKey()); } }

        /// <summary>
        /// Reads the key for the profile selected in the cache. No try wraps it, so a failure
        /// travels up to OnNavigatedTo.
        /// </summary>
        private async ValueTask GetPairingKey()
        {
            string pairingKey = await CosmosServiceManager.Instance.GettingUserPairingKeyByAccountId(CacheStorageHelper.SelectedProfileId());

            PairingKey = pairingKey;
            IsPairingKeyNotAvailable = string.IsNullOrWhiteSpace(PairingKey);
        }

        /// <summary>
        /// Creates a key only when none exists. It gathers the profile's QR codes using the cached
        /// first name, posts them with the account id, and the returned string becomes the key. A
        /// blank result keeps IsPairingKeyNotAvailable true, so pressing again retries.
        /// </summary>
        private async ValueTask GeneratePairingKey()
        {
            if (string.IsNullOrWhiteSpace(PairingKey))
            {
                var firstName = CacheStorageHelper.CurrentSignedInAccountFirstName();

                List<QrParsingModel> qrLists = new List<QrParsingModel>();

                qrLists = await ServiceManager.Instance.qRmeService.GetQrCodes(CacheStorageHelper.SelectedProfileId(), firstName);

                var postData = new QrDataModel()
                {
                    AccountId = CacheStorageHelper.SelectedProfileId(),
                    qrlist = qrLists,
                };

                var pairingKey = await CosmosServiceManager.Instance.InsertingUserRecord(postData);

                PairingKey = pairingKey;
                IsPairingKeyNotAvailable = string.IsNullOrWhiteSpace(PairingKey);
            }
        }
        #region Functions
        /// <summary>
        /// Maps a stored blood group to its 1-based picker code, from A+ as 1 to O- as 8. Anything
        /// else gives 0, which becomes picker index -1.
        /// </summary>
        public int GetBloodGroupValue(string bloodGroup)
        {
            switch (bloodGroup)
            {
                case "A+":
                    return 1;
                case "A-":
                    return 2;
                case "B+":
                    return 3;
                case "B-":
                    return 4;
                case "AB+":
                    return 5;
                case "AB-":
                    return 6;
                case "O+":
                    return 7;
                case "O-":
                    return 8;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reverse of the string overload: 1 to 8 give A+ to O-, and any other value gives null.
        /// </summary>
        public string GetBloodGroupValue(int value)
        {
            switch (value)
            {
                case 1:
                    return "A+";
                case 2:
                    return "A-";
                case 3:
                    return "B+";
                case 4:
                    return "B-";
                case 5:
                    return "AB+";
                case 6:
                    return "AB-";
                case 7:
                    return "O+";
                case 8:
                    return "O-";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a stored ethnicity name to its code, from Caucasian as 1 to Hispanic as 10, and
        /// anything else to 0. The parameter keeps the name bloodGroup.
        /// </summary>
        public int GetEthnicityEnumValue(string bloodGroup)
        {
            switch (bloodGroup)
            {
                case "Caucasian":
                    return 1;
                case "EasternIndian":
                    return 2;
                case "Asian":
                    return 3;
                case "AmericanIndian":
                    return 4;
                case "African":
                    return 5;
                case "Melanesian":
                    return 6;
                case "Micronesian":
                    return 7;
                case "Polynesian":
                    return 8;
                case "AustralianAborigine":
                    return 9;
                case "Hispanic":
                    return 10;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Reverse of GetEthnicityEnumValue. Codes outside 1 to 10 give an empty string.
        /// </summary>
        public string GetEthnicity(int value)
        {
            switch (value)
            {
                case 1:
                    return "Caucasian";
                case 2:
                    return "EasternIndian";
                case 3:
                    return "Asian";
                case 4:
                    return "AmericanIndian";
                case 5:
                    return "African";
                case 6:
                    return "Melanesian";
                case 7:
                    return "Micronesian";
                case 8:
                    return "Polynesian";
                case 9:
                    return "AustralianAborigine";
                case 10:
                    return "Hispanic";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Male is 1, Female 2 and Other 3; any other text gives 0, so the picker shows nothing.
        /// </summary>
        public int GetGenderEnumValue(string gender)
        {
            switch (gender)
            {
                case "Male":
                    return 1;
                case "Female":
                    return 2;
                case "Other":
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Gender identity codes use the hyphenated forms, from Non-Binary as 1 to Agender as 4,
        /// and anything else gives 0.
        /// </summary>
        public int GetGenderIdentityEnumValue(string genderIdentity)
        {
            switch (genderIdentity)
            {
                case "Non-Binary":
                    return 1;
                case "Trans-Female":
                    return 2;
                case "Trans-Male":
                    return 3;
                case "Agender":
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Codes outside 1 to 3 also give Other, so a gender index out of range is saved as Other.
        /// </summary>
        public string GetGenderName(int value)
        {
            switch (value)
            {
                case 1:
                    return "Male";
                case 2:
                    return "Female";
                case 3:
                    return "Other";
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// Codes outside 1 to 4 also give Agender.
        /// </summary>
        public string GetGenderIdentityName(int value)
        {
            switch (value)
            {
                case 1:
                    return "Non-Binary";
                case 2:
                    return "Trans-Female";
                case 3:
                    return "Trans-Male";
                case 4:
                    return "Agender";
                default:
                    return "Agender";
            }
        }

        /// <summary>
        /// Turns the underscore member names of the generated gender-identity enum into the
        /// hyphenated labels used by the other two lookups, so Trans_Female becomes Trans-Female.
        /// Unknown names become Agender.
        /// </summary>
        public string GetGenderIdentityName1(string value)
        {
            switch (value)
            {
                case "Non_Binary":
                    return "Non-Binary";
                case "Trans_Female":
                    return "Trans-Female";
                case "Trans_Male":
                    return "Trans-Male";
                case "Agender":
                    return "Agender";
                default:
                    return "Agender";
            }
        }
        #endregion
    }
}
