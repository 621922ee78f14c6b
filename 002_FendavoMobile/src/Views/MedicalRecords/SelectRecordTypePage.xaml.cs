/*
 * Drives a records page that shows a storage-location picker, a list of medical-record folders, or
 * a vaccination web view, depending on the current account's permissions. OnNavigatedTo controls
 * the flow. It loads the account, reads the navigation parameters, and then either checks for a
 * saved storage location or builds the vaccination URL. Picking a location goes through
 * GetStorageLocations and OK, and then LoadMedicalRecords. GeMedicalCases fills two folder
 * collections: MedicalCases is the list on screen and MedicalCasesList is the source that search
 * filters from. Commands route taps to folder navigation, selection mode and popups. Boolean flags
 * choose the visible panel, and UserCanAct is set to false while asynchronous work runs.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.ViewModels;
using Fendavo.Mobile.Views.Dashboard;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Controls;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.MedicalRecords;

/// <summary>
/// Property setters in this class notify through the PropertyChanged event and OnPropertyChanged
/// declared here, and most skip notification when the new value equals the old one.
/// </summary>
public class SelectRecordTypeViewModel : ViewModelBase, INotifyPropertyChanged
{
    /// <summary>
    /// Built in the constructor from the same navigation service that this view model passes to its
    /// base class.
    /// </summary>
    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
    private readonly IServiceProvider _serviceProvider;
    // User Variables
    private readonly IAuthService _authService;
    private readonly IPopupPageNavigation popupNavigation;
    /// <summary>
    /// One HttpClient kept for the view model's lifetime; GetAuthenticatedHttpClient rewrites its
    /// default headers on every call and hands out this same instance.
    /// </summary>
    private HttpClient httpClient = new HttpClient();
    /// <summary>
    /// Taken from the "refresh" navigation parameter; when true, OnNavigatedTo loads records again
    /// after the storage-location branch. It keeps its value across visits until a later "refresh"
    /// parameter overwrites it.
    /// </summary>
    private bool _refresh;
    /// <summary>
    /// Set from outside through SwitchToVaccineTab and invoked with true when navigation asks for
    /// the vaccine tab; the null-conditional calls do nothing until a handler is assigned.
    /// </summary>
    private Action<bool> switchToVaccineTab;
    public event PropertyChangedEventHandler PropertyChanged;
    private int visibleHeaderCount = 2;
    /// <summary>
    /// Cleared at the start of every OnNavigatedTo and set only from a "reloadURL" parameter, so a
    /// value never carries over from an earlier visit.
    /// </summary>
    private string reloadURL = string.Empty;
    /// <summary>
    /// OnNavigatedTo calls Reload on this instance when the "Webviewreload" parameter is true.
    /// </summary>
    public Components.HybridWebView webView = new Components.HybridWebView();
    private Action<bool> switchToSelectTab;
    private ObservableCollection<ListElement> recordTypes = new ObservableCollection<ListElement>();

    /// <summary>
    /// CallerMemberName fills in the calling property's name, so setters call this with no
    /// argument; explicit names are passed where a different property, such as a command, must be
    /// re-read by bindings.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Returns false and raises nothing when object.Equals reports no change; object.Equals also
    /// copes with null on either side, so assigning null over null raises no event.
    /// </summary>
    bool SetProperty<T>(
        ref T storage,
        T value,
        [CallerMemberName] string propertyName = null)
    {
        if (object.Equals(storage, value))
            return false;

        storage = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    public int VisibleHeaderCount
    {
        get => visibleHeaderCount;
        set
        {
            if (visibleHeaderCount == value)
                return;

            visibleHeaderCount = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// ObservableCollection does not override Equals, so this compares references: assigning a new
    /// collection with the same items still notifies, while adding to the existing one relies on
    /// the collection's own change events.
    /// </summary>
    public ObservableCollection<ListElement> RecordTypes
    {
        get => recordTypes;
        set
        {
            if (Equals(recordTypes, value))
                return;

            recordTypes = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Delegate equality compares target and method, so assigning the same handler again raises no
    /// change.
    /// </summary>
    public Action<bool> SwitchToVaccineTab
    {
        get => switchToVaccineTab;
        set
        {
            if (Equals(switchToVaccineTab, value))
                return;

            switchToVaccineTab = value;
            OnPropertyChanged();
        }
    }

    public Action<bool> SwitchToSelectTab
    {
        get => switchToSelectTab;
        set
        {
            if (Equals(switchToSelectTab, value))
                return;

            switchToSelectTab = value;
            OnPropertyChanged();
        }
    }

    private string currentAccountId;
    /// <summary>
    /// Set once in the constructor from the cached selected profile id and never changed afterwards
    /// in this class; the storage-location and folder requests use it.
    /// </summary>
    public string CurrentAccountId
    {
        get { return currentAccountId; }
        set
        {
            if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                return;

            currentAccountId = value;
            OnPropertyChanged();
        }
    }

    private User currentAccount;
    /// <summary>
    /// Fetched in OnNavigatedTo and again in GetRecordsData. Its Permissions, AuthToken and Id feed
    /// the feature checks, the web URLs and the bearer header, so methods that read it need
    /// OnNavigatedTo to have run first.
    /// </summary>
    public User CurrentAccount
    {
        get { return currentAccount; }
        set
        {
            if (Equals(currentAccount, value))
                return;

            currentAccount = value;
            OnPropertyChanged();
        }
    }

    private bool hasNewRecords = true;
    public bool HasNewRecords
    {
        get { return hasNewRecords; }
        set
        {
            if (hasNewRecords == value)
                return;

            hasNewRecords = value;
            OnPropertyChanged();
        }
    }

    private bool userCanAct = true;
    /// <summary>
    /// Starts true; methods set it to false before awaited navigation or loading and back to true
    /// when the work finishes.
    /// </summary>
    public bool UserCanAct
    {
        get { return userCanAct; }
        set
        {
            if (userCanAct == value)
                return;

            userCanAct = value;
            OnPropertyChanged();
        }
    }

    private bool loading;
    /// <summary>
    /// True only while GetStorageLocations waits for the service.
    /// </summary>
    public bool Loading
    {
        get { return loading; }
        set
        {
            if (loading == value)
                return;

            loading = value;
            OnPropertyChanged();
        }
    }

    private int recordsCount = 1;
    public int RecordsCount
    {
        get { return recordsCount; }
        set
        {
            if (recordsCount == value)
                return;

            recordsCount = value;
            OnPropertyChanged();
        }
    }

    private bool isMedicalCasesView;
    /// <summary>
    /// Set together with IsStorageLocationView: every assignment in this class makes one of the two
    /// true and the other false, so the folder list and the location picker are never shown at once
    /// after navigation.
    /// </summary>
    public bool IsMedicalCasesView
    {
        get { return isMedicalCasesView; }
        set
        {
            if (isMedicalCasesView == value)
                return;

            isMedicalCasesView = value;
            OnPropertyChanged();
        }
    }

    private bool isShowNavigationBarVisible;
    public bool IsShowNavigationBarVisible
    {
        get { return isShowNavigationBarVisible; }
        set
        {
            if (isShowNavigationBarVisible == value)
                return;

            isShowNavigationBarVisible = value;
            OnPropertyChanged();
        }
    }

    private bool isStorageLocationView;
    /// <summary>
    /// True when the account has the medical records feature but no saved storage location; OK
    /// switches it back to false once a location is stored.
    /// </summary>
    public bool IsStorageLocationView
    {
        get { return isStorageLocationView; }
        set
        {
            if (isStorageLocationView == value)
                return;

            isStorageLocationView = value;
            OnPropertyChanged();
        }
    }

    private bool isDescriptionVisible = true;
    /// <summary>
    /// Gets or sets a value indicating whether the description is visible.
    /// </summary>
    /// <value><c>true</c> if the description is visible; otherwise, <c>false</c>.</value>
    public bool IsDescriptionVisible
    {
        get => isDescriptionVisible;
        set
        {
            if (isDescriptionVisible == value)
            {
                return;
            }

            isDescriptionVisible = value;
            OnPropertyChanged();
        }
    }

    private bool isSaveVisible;
    /// <summary>
    /// Gets or sets a value indicating whether this instance is save visible.
    /// </summary>
    /// <value><c>true</c> if this instance is save visible; otherwise, <c>false</c>.</value>
    public bool IsSaveVisible
    {
        get => isSaveVisible;
        set
        {
            if (isSaveVisible == value)
            {
                return;
            }

            isSaveVisible = value;
            OnPropertyChanged();
        }
    }

    private bool isBackGroundVailable;
    /// <summary>
    /// Set to true only in the branch for accounts without the medical records feature, and only
    /// when ReloadVaccinationPageAftercomingBack is false; ReloadWebviewUrl sets it back to false.
    /// </summary>
    public bool IsBackGroundVailable { 

        get { return isBackGroundVailable; }
        set 
        {
            if (isBackGroundVailable == value)
                return;

            isBackGroundVailable = value;
            OnPropertyChanged();
        }
    }

    private bool isSelectTopBarItemAvailable;
    /// <summary>
    /// True whenever the medical records feature is enabled, and false in the vaccination-only
    /// branch.
    /// </summary>
    public bool IsSelectTopBarItemAvailable
    {

        get { return isSelectTopBarItemAvailable; }
        set
        {
            if (isSelectTopBarItemAvailable == value)
                return;

            isSelectTopBarItemAvailable = value;
            OnPropertyChanged();
        }
    }

    private bool isMedicalRecordsFeatureEnableForUser;
    /// <summary>
    /// Set when the account has an enabled MedicalRecords permission; nothing in this class sets it
    /// back to false.
    /// </summary>
    public bool IsMedicalRecordsFeatureEnableForUser
    {
        get { return isMedicalRecordsFeatureEnableForUser; }
        set
        {
            if (isMedicalRecordsFeatureEnableForUser == value)
                return;

            isMedicalRecordsFeatureEnableForUser = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Holds the translated "SelectStorageLocation" text, assigned in the constructor.
    /// </summary>
    public string _tagvalue;

    // Translation for placeholders

    private readonly ITranslator translator1;

    #region Vaccine tab
    private bool isHelpPageEnabled;
    /// <summary>
    /// True while a help page is open over the page; back closes it.
    /// </summary>
    public bool IsHelpPageEnabled
    {
        get => isHelpPageEnabled;
        set => SetProperty(ref isHelpPageEnabled, value);
    }

    private string timeZone;
    /// <summary>
    /// The appointment's time zones as "start - end".
    /// </summary>
    public string TimeZone
    {
        get => timeZone;
        set => SetProperty(ref timeZone, value);
    }

    /// <summary>
    /// The vaccination appointment; its time zones stay empty until one is set.
    /// </summary>
    public AppointmentDetails Appointment { get; set; } = new AppointmentDetails();

    private string vaccineCountry;
    public string VaccineCountry
    {
        get => vaccineCountry;
        set => SetProperty(ref vaccineCountry, value);
    }

    /// <summary>
    /// Vaccines are recorded for the device's region.
    /// </summary>
    public Task GetVaccineCountry()
    {
        VaccineCountry = System.Globalization.RegionInfo.CurrentRegion.EnglishName;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Only TimeZone is created up front; its StartTimeZone and EndTimeZone stay null until
    /// something assigns them.
    /// </summary>
    public class AppointmentDetails
    {
        public AppointmentTimeZone TimeZone { get; set; } = new AppointmentTimeZone();
    }

    public class AppointmentTimeZone
    {
        public TimeZoneName StartTimeZone { get; set; }
        public TimeZoneName EndTimeZone { get; set; }
    }

    public class TimeZoneName
    {
        public string Value { get; set; }
    }
    #endregion

    #region Storage Location

    private string locationName;
    /// <summary>
    /// Starts as the translated "SelectStorageLocation" prompt from the constructor.
    /// </summary>
    public string LocationName
    {
        get { return locationName; }
        set
        {
            if (string.Equals(locationName, value, StringComparison.Ordinal))
                return;

            locationName = value;
            OnPropertyChanged();
        }
    }

    private LocationList selectedLocation;
    /// <summary>
    /// One storage-location choice: Place comes from the service item's Name and Region from its
    /// Region, and the Region is what OK sends when saving. It inherits Prism's BindableBase, so it
    /// raises its own change events with explicit names.
    /// </summary>
    public class LocationList : BindableBase
    {
        private string place;
        public string Place
        {
            get { return place; }
            set
            {
                if (string.Equals(place, value, StringComparison.Ordinal))
                    return;

                place = value;
                OnPropertyChanged(nameof(Place));
            }
        }

        private string region;
        public string Region
        {
            get { return region; }
            set
            {
                if (string.Equals(region, value, StringComparison.Ordinal))
                    return;

                region = value;
                OnPropertyChanged(nameof(Region));
            }
        }
    }
    /// <summary>
    /// LocationList does not override Equals, so this is reference equality; OK relies on the same
    /// reference to find the choice in Location.
    /// </summary>
    public LocationList SelectedLocation
    {
        get => selectedLocation;
        set
        {
            if (Equals(selectedLocation, value))
                return;

            selectedLocation = value;
            OnPropertyChanged(nameof(SelectedLocation));
        }
    }

    /// <summary>
    /// Filled by GetStorageLocations, which appends to this collection and never clears it.
    /// </summary>
    public ObservableCollection<LocationList> location;
    public ObservableCollection<LocationList> Location
    {
        get => location;
        set
        {

            if (Equals(location, value))
                return;

            SetProperty(ref location, value);
        }
    }
    #endregion

    private bool isselectedpressed;

    /// <summary>
    /// Page-level flag flipped by SelectedTitleCommand together with each displayed folder's own
    /// IsSelectedPressed, and reset to false on every navigation to the page.
    /// </summary>
    public bool IsSelectedPressed
    {
        get => isselectedpressed;
        set
        {
            if (isselectedpressed == value)
                return;

            SetProperty(ref isselectedpressed, value, nameof(IsSelectedPressed));
        }
    }

    private string selecttitle;
    /// <summary>
    /// Starts as the translated "Select" text; SelectedTitleCommand compares it against that
    /// translation to decide the mode.
    /// </summary>
    public string SelectTitle
    {
        get => selecttitle;
        set
        {
            if (string.Equals(selecttitle, value, StringComparison.Ordinal))
                return;

            SetProperty(ref selecttitle, value, nameof(SelectTitle));
        }
    }

    private bool _inselectionmode;
    /// <summary>
    /// Decides whether tapping a folder opens it or toggles its selection in ItemTapped.
    /// </summary>
    public bool InSelectionMode
    {
        get => _inselectionmode;
        set
        {
            if (_inselectionmode == value)
                return;

            SetProperty(ref _inselectionmode, value, nameof(InSelectionMode));
        }
    }

    /// <summary>
    /// Enters selection mode when SelectTitle matches the translated "Select", and leaves it
    /// otherwise. Then it flips every displayed folder's IsSelectedPressed and the page flag.
    /// Example: title "Select" with all flags false gives InSelectionMode true and every flag true.
    /// </summary>
    public void SelectedTitleCommand()
    {
        if (SelectTitle == translator1.GetTranslation("Select"))
        {
            InSelectionMode = true;
        }
        else
        {
            InSelectionMode = false;
        }
        // Only folders in MedicalCases are flipped, so folders hidden by an active search keep
        // their previous flag.
        foreach (var medicalCase in MedicalCases)
        {
            medicalCase.IsSelectedPressed = !medicalCase.IsSelectedPressed;
        }

        IsSelectedPressed = !IsSelectedPressed;
    }

    /// <summary>
    /// The collection on screen: GeMedicalCases refills it, SearchRecords and Clear filter into it,
    /// and sorting replaces it.
    /// </summary>
    ObservableCollection<Services.MedicalRecordsServices.Folders> medicalCases = new ObservableCollection<Services.MedicalRecordsServices.Folders>();
    public ObservableCollection<Services.MedicalRecordsServices.Folders> MedicalCases
    {
        get => medicalCases;
        set
        {

            if (Equals(medicalCases, value))
                return;

            medicalCases = value;
            // Recalculate the search command when the MedicalCases change.
            OnPropertyChanged(nameof(SearchRecordsCommand));
            OnPropertyChanged(nameof(ClearCommand));
            OnPropertyChanged(nameof(MedicalCases));
        }
    }

    /// <summary>
    /// Holds the items that SearchRecords and Clear filter from. GeMedicalCases adds the same
    /// Folders instances here and to MedicalCases, so a change to a folder's fields shows in both.
    /// </summary>
    ObservableCollection<Services.MedicalRecordsServices.Folders> medicalCasesList = new ObservableCollection<Services.MedicalRecordsServices.Folders>();
    
    public ObservableCollection<Services.MedicalRecordsServices.Folders> MedicalCasesList
    {
        get => medicalCasesList;
        set
        {
            if (Equals(medicalCasesList, value))
                return;

            medicalCasesList = value;

            OnPropertyChanged(nameof(SearchRecordsCommand));
            OnPropertyChanged(nameof(ClearCommand));
            OnPropertyChanged(nameof(MedicalCasesList));
        }
    }

    /// <summary>
    /// Starts empty; an empty search string matches every title in SearchRecords, because
    /// Contains("") is always true.
    /// </summary>
    private string searchString = string.Empty;
    public string SearchString
    {
        get { return searchString; }
        set
        {
            if (string.Equals(searchString, value, StringComparison.Ordinal))
                return;

            searchString = value;

            OnPropertyChanged(nameof(SearchRecordsCommand));
            OnPropertyChanged(nameof(ClearCommand));
            OnPropertyChanged(nameof(SearchString));
        }
    }

    private IO.Swagger.Model.FendavoMobApiServicesFeaturesMedicalRecordsAddMedicalRecordRequest medicalRecord = new IO.Swagger.Model.FendavoMobApiServicesFeaturesMedicalRecordsAddMedicalRecordRequest();
    /// <summary>
    /// A request model created up front so that bindings start with a non-null object.
    /// </summary>
    public IO.Swagger.Model.FendavoMobApiServicesFeaturesMedicalRecordsAddMedicalRecordRequest MedicalRecord
    {
        get { return medicalRecord; }
        set
        {
            if (Equals(medicalRecord, value))
                return;

            medicalRecord = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Each read returns a new Command with no CanExecute, so the action is always enabled.
    /// </summary>
    public ICommand SearchRecordsCommand
    {
        get
        {
            return new Command(() => SearchRecords());
        }
    }

    public ICommand ClearCommand
    {
        get
        {
            return new Command(() => Clear());
        }
    }

    /// <summary>
    /// The button doubles as sort and cancel-search; Sort decides which by IsSearching.
    /// </summary>
    public ICommand SortCommandClicked
    {
        get
        {
            return new Command(async () =>
            {
                await Sort();
            });
        }
    }

    /// <summary>
    /// Blocks interaction, records a tracking event, then opens the add-folder popup, and
    /// re-enables interaction once that navigation call returns.
    /// </summary>
    public ICommand AddCommand
    {
        get
        {
            return new Command(async () =>
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Start Add Folder in Records");
                // Add New Folder
                await popupNavigation.NavigateAsync("AddMedicalCase");
                UserCanAct = true;
            });
        }
    }
    /// <summary>
    /// Static, so it is shared by every instance of this view model. ItemTapped sets it in
    /// selection mode, and Delete and EditFolderName read it, so a folder must have been tapped
    /// first.
    /// </summary>
    public static Services.MedicalRecordsServices.Folders SelectedFolderObject { get; set; }
    public ICommand ItemTappedCommand
    {
        get
        {
            // The "as" cast turns any parameter that is not a Folders into null, and it makes the
            // compiler choose the Folders overload of ItemTapped rather than the ListElement one.
            return new Command<object>(async (item) => await ItemTapped(item as Services.MedicalRecordsServices.Folders));
        }
    }

    public ICommand OpenCommand
    {
        get
        {
            return new Command<object>(async (item) => await Open(item as Services.MedicalRecordsServices.Folders));
        }
    }


    public ICommand RefreshCommand
    {
        get
        {
            // Reloads only the folder list: no storage-location check and no vaccine URL rebuild.
            return new Command(async () => await GeMedicalCases());
        }
    }

    // ICommand for deleting Folders
    public ICommand DeleteCommand
    {
        get
        {
            return new Command(async () => await Delete());
        }
    }

    // ICommnad for the edit button
    public ICommand EditFolderCommand
    {
        get
        {
            return new Command(async () => await EditFolderName());
        }
    }

    /// <summary>
    /// Shows the translated "Sort" normally and "Cancel" while a search is active.
    /// </summary>
    private string _sortbtntext;

    public string SortBtnText
    {
        get => _sortbtntext;
        set
        {
            if (string.Equals(_sortbtntext, value, StringComparison.Ordinal))
                return;

            SetProperty(ref _sortbtntext, value, nameof(SortBtnText));
        }
    }

    private bool _issearching;
    public bool IsSearching
    {
        get => _issearching;
        set
        {
            if (_issearching == value)
                return;

            SetProperty(ref _issearching, value, nameof(IsSearching));
        }
    }

    #region Vaccine

    private Action<bool> reloadWebview;
    /// <summary>
    /// Invoked with true when the "Webviewreload" parameter is true.
    /// </summary>
    public Action<bool> ReloadWebview
    {
        get => reloadWebview;
        set
        {
            if (Equals(reloadWebview, value))
                return;

            reloadWebview = value;
            OnPropertyChanged();
        }
    }

    private Action<bool> deepLinkVaccine;
    /// <summary>
    /// Invoked after the vaccine URL is rebuilt, but only when isVaccineDeeplink is set.
    /// </summary>
    public Action<bool> DeepLinkVaccine
    {
        get => deepLinkVaccine;
        set
        {
            if (Equals(deepLinkVaccine, value))
                return;

            deepLinkVaccine = value;
            OnPropertyChanged();
        }
    }

    private bool reloadVaccinationPageAftercomingBack;
    /// <summary>
    /// Set to true by the "Webviewreload" parameter; in the vaccination-only branch it keeps the
    /// background flag false.
    /// </summary>
    public bool ReloadVaccinationPageAftercomingBack
    {
        get { return reloadVaccinationPageAftercomingBack; }
        set
        {
            if (reloadVaccinationPageAftercomingBack == value)
                return;

            reloadVaccinationPageAftercomingBack = value;
            OnPropertyChanged();
        }
    }

    private bool vaccineIsSwitched;
    /// <summary>
    /// Also notifies SwitchedCommand and VaccineTapCommand, so bindings fetch fresh command
    /// instances.
    /// </summary>
    public bool VaccineIsSwitched
    {
        get { return vaccineIsSwitched; }
        set
        {
            if (vaccineIsSwitched == value)
                return;
            vaccineIsSwitched = value;
            OnPropertyChanged(nameof(SwitchedCommand));
            OnPropertyChanged(nameof(VaccineTapCommand));
            OnPropertyChanged();
        }
    }


    private bool vaccineIsTapped = true;
    public bool VaccineIsTapped
    {
        get { return vaccineIsTapped; }
        set
        {
            if (vaccineIsTapped == value)
                return;

            vaccineIsTapped = value;
            OnPropertyChanged(nameof(VaccineTapCommand));
            OnPropertyChanged();
        }
    }
    public ICommand AddVaccineCommand
    {
        get
        {
            return new Command(async () => await NewVaccine());
        }
    }

    public ICommand SwitchedCommand
    {
        get
        {
            return new Command(() => VaccineIsSwitched = !VaccineIsSwitched);
        }
    }

    /// <summary>
    /// Flips both flags at once: starting from Tapped true and Switched false, one tap gives Tapped
    /// false and Switched true.
    /// </summary>
    public ICommand VaccineTapCommand
    {
        get
        {
            return new Command(() =>
            {
                VaccineIsTapped = !VaccineIsTapped;
                VaccineIsSwitched = !VaccineIsSwitched;
            });
        }
    }

    Uri webViewURL;
    /// <summary>
    /// Uri's == operator compares the URIs themselves rather than the references, so rebuilding an
    /// identical URL raises no change.
    /// </summary>
    public Uri WebViewURL
    {
        get => webViewURL;
        set
        {
            if (webViewURL == value)
                return;

            webViewURL = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Set when the "DeepLinkLoad" parameter equals "Vaccine", compared case-sensitively and
    /// ordinally. Nothing in this class clears it.
    /// </summary>
    public bool isVaccineDeeplink;

    #endregion
    /// <summary>
    /// Reads the selected profile id once, so CurrentAccountId stays fixed for this instance. The
    /// sort and select texts are written to their backing fields directly, so no change events fire
    /// during construction.
    /// </summary>
    public SelectRecordTypeViewModel(INavigationService navigation, IAuthService authService, IPopupPageNavigation popupNavigation, IServiceProvider serviceProvider, ITranslator translator) : base(navigation)
    {
        this._authService = authService;

        this.CurrentAccountId = CacheStorageHelper.SelectedProfileId();

        location = new ObservableCollection<LocationList>();

        translator1 = translator;
        this.popupNavigation = popupNavigation;

        _serviceProvider = serviceProvider;

        IsShowNavigationBarVisible = false;

        this.bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);

        _tagvalue = translator1.GetTranslation("SelectStorageLocation");
        LocationName = translator1.GetTranslation("SelectStorageLocation");
        _sortbtntext = translator1.GetTranslation("Sort");
        selecttitle = translator1.GetTranslation("Select");

    }


    /// <summary>
    /// Order matters here. The account is fetched before any permission check, because every later
    /// branch reads CurrentAccount.Permissions. The parameters are read before the panels are
    /// chosen, because the branches use the values taken from them. A permission whose IsEnabled is
    /// null makes .Value throw.
    /// </summary>
    public async override void OnNavigatedTo(INavigationParameters parameters)
    {
        SwitchToSelectTab?.Invoke(true);
        // Adds this view model to the parameters under "ClassName" before the base handler sees
        // them.
        parameters.Add("ClassName",this);
        base.OnNavigatedTo(parameters);
        reloadURL = string.Empty;

        CurrentAccount = await _authService.GetCurrentAccountBasicsAsync();

        if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords) && x.IsEnabled.Value).Any())
        {
            IsMedicalRecordsFeatureEnableForUser = true;
        }

        // Only a boolean true triggers the reload: it shows the vaccine tab, marks the page for
        // reload, invokes the callback and reloads webView. Non-boolean values are ignored.
        if (parameters != null && parameters.ContainsKey("Webviewreload"))
        {
            var result = parameters["Webviewreload"];
            if (result is bool)
            {
                var refresh = (bool)result;
                if (refresh)
                {
                    SwitchToVaccineTab?.Invoke(true);
                    ReloadVaccinationPageAftercomingBack = true;
                    ReloadWebview?.Invoke(true);
                    webView.Reload();
                }
            }
        }

        if (parameters != null && parameters.ContainsKey("refresh"))
        {
            var result = parameters["refresh"];
            if (result is bool)
            {
                var refresh = (bool)result;
                _refresh = refresh;
            }
        }

        // Only the exact string "Vaccine" sets the deep-link flag; any other value leaves it as it
        // was.
        if (parameters != null && parameters.ContainsKey("DeepLinkLoad"))
        {
            var colourParam = parameters["DeepLinkLoad"] as string;
            if (colourParam != null && colourParam.Equals("Vaccine"))
            {
                isVaccineDeeplink = true;
            }
        }

        if (parameters != null && parameters.ContainsKey("reloadURL"))
        {
            var colourParam = parameters["reloadURL"] as string;
            if (colourParam != null)
            {
                reloadURL = colourParam;
            }
        }
        // The vaccine URL is built here only when the account has an enabled Vaccination
        // permission and the "LoadVaccineData" parameter is true.
        if(CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Vaccination) && x.IsEnabled.Value).Any())
        {
            if (parameters != null && parameters.ContainsKey("LoadVaccineData"))
            {
                var result = parameters["LoadVaccineData"];
                if (result is bool)
                {
                    var refresh = (bool)result;
                    if (refresh)
                    {
                        SwitchToVaccineTab?.Invoke(true);
                        var culture = translator1.CurrentCulture;
                        // For example, token "abc" and account id 42 give the Immunization base
                        // followed by "/?tokenId=abc&accountId=42&language=" and the translator's
                        // current culture.
                        WebViewURL = new Uri(Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Immunization + "/?tokenId=" + CurrentAccount.AuthToken + "&accountId=" + CurrentAccount.Id + "&language=" + culture);
                    }
                }
            }
        }

        if (IsMedicalRecordsFeatureEnableForUser)
        {
            // A null storage location means none has been chosen yet, so the picker is shown and
            // filled; otherwise the folder list is shown and loaded.
            if (await Services.ServiceManager.Instance.MedicalRecordService.GetUserStorageLocation(CurrentAccountId) == null)
            {
                IsShowNavigationBarVisible = false;
                IsStorageLocationView = true;
                IsMedicalCasesView = false;
                IsBackGroundVailable = false;
                IsSelectTopBarItemAvailable = true;
                await GetStorageLocations();
            }
            else
            {
                IsShowNavigationBarVisible = true;
                IsStorageLocationView = false;
                IsMedicalCasesView = true;
                IsBackGroundVailable = false;
                IsSelectTopBarItemAvailable = true;
                // Get medical cases from cloud and change items status.
                await LoadMedicalRecords();
            }

            // In the branch with a saved location, this loads the records a second time, so
            // folders are fetched twice when "refresh" is true.
            if (_refresh)
            {
                await LoadMedicalRecords();
            }
            if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords) && x.IsEnabled.Value).Any())
            {
                if (parameters != null && parameters.ContainsKey("SortData"))
                {
                    var result = parameters["SortData"];
                    if (result is int)
                    {
                        var value = (int)result;

                        // 1 orders by Title ascending and 2 by CreatedOn newest first; any other
                        // number leaves the order alone. Case 1 builds both collections from
                        // MedicalCases, while case 2 sorts each collection from itself.
                        switch(value)
                        {
                            case 1:
                                MedicalCases = new ObservableCollection<Services.MedicalRecordsServices.Folders>(MedicalCases.OrderBy(mc => mc.Title));
                                MedicalCasesList = new ObservableCollection<Services.MedicalRecordsServices.Folders>(MedicalCases.OrderBy(mc => mc.Title));
                                break;
                            case 2:
                                MedicalCases = new ObservableCollection<Services.MedicalRecordsServices.Folders>(MedicalCases.OrderByDescending(mc => mc.CreatedOn));
                                MedicalCasesList = new ObservableCollection<Services.MedicalRecordsServices.Folders>(MedicalCasesList.OrderByDescending(mc => mc.CreatedOn));
                                break;
                        }
                    }
                }

                // Every visit leaves the search and selection states with the texts reset to
                // "Sort" and "Select".
                SearchString = string.Empty;
                IsSearching = false;
                SortBtnText = translator1.GetTranslation("Sort");

                SelectTitle = translator1.GetTranslation("Select");
                InSelectionMode = false;
                IsSelectedPressed=false;
                IsBackGroundVailable = false;
            }
        }
        else
        {
            // Accounts without the medical records feature get the folder-view flags and the
            // vaccination content instead.
            IsShowNavigationBarVisible = true;
            IsStorageLocationView = false;
            IsMedicalCasesView = true;
            SearchString = string.Empty;
            IsSearching = false;
            SortBtnText = translator1.GetTranslation("Sort");

            SelectTitle = translator1.GetTranslation("Select");
            InSelectionMode = false;
            IsSelectedPressed = false;

            UserCanAct = true;
            if (ReloadVaccinationPageAftercomingBack)
            {
                IsBackGroundVailable = false;
            }
            else
            {
                IsBackGroundVailable = true;
            }
            IsSelectTopBarItemAvailable = false;
            await LoadVaccinationTabAndGrothBookData();
        }

    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        // Adds itself under "ClassName" here as well, before the base handler runs.
        parameters.Add("ClassName",this);

        base.OnNavigatedFrom(parameters);
    }


    public ICommand OKCommand => new Command(async () =>
        await OK());


    public ICommand SubscriptionCommand => new Command(async () =>
        await GoToSubscriptionPage());

    private async Task OK()
    {
        // Looks up SelectedLocation by reference in the list; if nothing is selected, or the
        // selection is not in the list, the method does nothing.
        var tempLocation = location.ToList().Find(x => x == SelectedLocation);
        if (tempLocation != null)
        {
            Services.MedicalRecordsServices.PostStorage postStorage = new Services.MedicalRecordsServices.PostStorage();

            postStorage.AccountId = CacheStorageHelper.SelectedProfileId();
            postStorage.Region = tempLocation.Region;

            var result = await Services.ServiceManager.Instance.MedicalRecordService.SetSelectedStorageLocations(postStorage, CacheStorageHelper.SelectedProfileId(), tempLocation.Region);
            // Only a true result switches to the folder view and loads records; any other result
            // leaves the picker on screen.
            if (result == true)
            {
                IsShowNavigationBarVisible = true;
                IsStorageLocationView = false;
                IsMedicalCasesView = true;
               await LoadMedicalRecords();
            }
        
        }
    }

    /// <summary>
    /// The two permission checks are independent, so folders, the vaccine URL, both or neither may
    /// load. Any exception is logged and not rethrown.
    /// </summary>
    private async Task LoadMedicalRecords()
    {
        try
        {
            if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords) && x.IsEnabled.Value).Any())
            {
                await GetRecordsData();
            }

            if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Vaccination) && x.IsEnabled.Value).Any())
            {
                var culture = translator1.CurrentCulture;
                WebViewURL = new Uri(Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Immunization + "/?tokenId=" + CurrentAccount.AuthToken + "&accountId=" + CurrentAccount.Id + "&language=" + culture);
                if (isVaccineDeeplink)
                {
                    DeepLinkVaccine?.Invoke(true);
                }
            }
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(SelectRecordTypeViewModel), nameof(LoadMedicalRecords));
        }
    }

    private async Task GoToSubscriptionPage()
    {
        await _navigationService.NavigateAsync("SubscriptionWebView");
    }

    /// <summary>
    /// Does only the vaccination part of LoadMedicalRecords: it builds the same URL and raises the
    /// deep-link callback when the flag is set.
    /// </summary>
    private async Task LoadVaccinationTabAndGrothBookData()
    {
        if (CurrentAccount.Permissions.Where(x => x.FeatureEnum.Equals(IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Vaccination) && x.IsEnabled.Value).Any())
        {
            try
            {
                var culture = translator1.CurrentCulture;
                WebViewURL = new Uri(Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Immunization + "/?tokenId=" + CurrentAccount.AuthToken + "&accountId=" + CurrentAccount.Id + "&language=" + culture);
                if (isVaccineDeeplink)
                {
                    DeepLinkVaccine?.Invoke(true);
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(SelectRecordTypeViewModel), nameof(LoadMedicalRecords));
            }
        }
    }
    /// <summary>
    /// Fetches the account again before loading folders, so the token that
    /// GetAuthenticatedHttpClient reads is the latest one.
    /// </summary>
    private async Task GetRecordsData()
    {
        CurrentAccount = await _authService.GetCurrentAccountBasicsAsync();
        await GeMedicalCases();
    }

    private async Task Sort()
    {
        // When a search is active, the same button cancels it: it empties the search text and
        // restores the "Sort" label instead of opening the popup.
        if (!IsSearching)
        {
            await popupNavigation.NavigateAsync("SortPopup");
        }
        else
        {
            SearchString = string.Empty;
            IsSearching = false;
            SortBtnText = translator1.GetTranslation("Sort");
        }
    }

    /// <summary>
    /// A null result leaves both collections untouched. Otherwise it empties both lists and
    /// rebuilds them from the result. A folder titled "Hide Export Folder" is skipped. Every other
    /// folder gets its title replaced in place with the translated text, so later code sees only
    /// the translated title.
    /// </summary>
    private async Task GeMedicalCases()
    {
        try
        {
            UserCanAct = false;
            var result = await Services.ServiceManager.Instance.MedicalRecordService.GetMedicalFolders(CurrentAccountId);
            if (result == null)
            {
                UserCanAct = true;
                return;
            }

            MedicalCases.Clear();
            MedicalCasesList.Clear();
            foreach (var medicalCase in result)
            {
                // Folders with a non-blank PreviewUri are marked as having a preview; the others
                // keep whatever IsNoPreview value the service gave them.
                if (!string.IsNullOrWhiteSpace(medicalCase.PreviewUri))
                {
                    medicalCase.IsNoPreview = false;
                }
                if (medicalCase.Title != "Hide Export Folder")
                {
                    var config = new FFImageLoading.Config.Configuration()
                    {
                        // Inject with authentication header

                        HttpClient = GetAuthenticatedHttpClient(),
                    };

                    // Runs once per kept folder and re-initializes the image service with the same
                    // shared HttpClient, so image requests carry the current bearer header.
                    FFImageLoading.Helpers.ServiceHelper.GetService<FFImageLoading.IImageService>().Initialize((FFImageLoading.Config.IConfiguration)config); // Override service instance configuration
                    if (medicalCase.Title == "XRays")
                    {
                        medicalCase.Title = translator1.GetTranslation(Fendavo.Mobile.TranslationResources.Translations.X_rays);
                    }
                    else
                    {
                        // Spaces are removed to form the translation key: "Lab Results" is looked
                        // up as "LabResults". "XRays" is the one title that maps to a separate
                        // resource key.
                        medicalCase.Title = translator1.GetTranslation(medicalCase.Title.Replace(" ", ""));
                    }

                    MedicalCases.Add(medicalCase);
                    MedicalCasesList.Add(medicalCase);
                }
            }

            UserCanAct = true;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(SelectRecordTypeViewModel), nameof(GeMedicalCases));
        }
    }

    /// <summary>
    /// Sets the bearer token from CurrentAccount, then removes the subscription header before
    /// adding it again, so repeated calls keep a single value instead of piling up entries.
    /// </summary>
    public HttpClient GetAuthenticatedHttpClient()
    {
        httpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer", CurrentAccount.AuthToken);
        httpClient.DefaultRequestHeaders.Remove("Ocp-Apim-Subscription-Key");
        httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", "YOUR_SUBSCRIPTION_KEY");
        return httpClient;
    }


    /// <summary>
    /// Outside selection mode it opens the folder, passing its id parsed as a Guid and its title. A
    /// non-GUID id or a null folder throws, and the exception is caught and logged.
    /// </summary>
    private async Task ItemTapped(Services.MedicalRecordsServices.Folders medicalCase)
    {
        try
        {
            if (!InSelectionMode)
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Folder in records");
                await _navigationService.NavigateAsync("MedicalCaseRecordsList", new NavigationParameters
            {
                { "MedicalCaseId",Guid.Parse(medicalCase.Id)},
                {"MedicalCaseName", medicalCase.Title }
            });

                UserCanAct = true;
            }
            else
            {
                // In selection mode the tap toggles the folder and remembers it for Delete and
                // EditFolderName.
                SelectedAction(medicalCase);

                SelectedFolderObject = medicalCase;
            }
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(SelectRecordTypeViewModel), nameof(ItemTapped));
        }

    }

    /// <summary>
    /// Toggles the tapped folder, then deselects every other selected folder on screen, so at most
    /// one displayed folder stays selected. Example: with folder A selected, tapping B leaves only
    /// B selected; tapping B again leaves none.
    /// </summary>
    private void SelectedAction(Services.MedicalRecordsServices.Folders selectedObject)
    {
        selectedObject.Selected = !selectedObject.Selected;
        foreach (var medicalCase in MedicalCases)
        {
            if (medicalCase != selectedObject)
            {
                if (medicalCase.Selected == true)
                    medicalCase.Selected = !medicalCase.Selected;
            }
        }
    }

    /// <summary>
    /// Opens the delete popup only when the remembered folder has a non-empty Id; a null
    /// SelectedFolderObject throws, and the exception is caught and logged.
    /// </summary>
    private async Task Delete()
    {
        try
        {
            UserCanAct = false;
            if (!string.IsNullOrEmpty(SelectedFolderObject.Id))
            {
                await popupNavigation.NavigateAsync("DeleteFoldersPopUp", new NavigationParameters { { "FolderId", SelectedFolderObject.Id } });

            }

            UserCanAct = true;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(SelectRecordTypeViewModel), nameof(Delete));
        }
    }

    private async Task EditFolderName()
    {
        // Passes the remembered folder's title, which GeMedicalCases has already replaced with the
        // translated text, together with its id.
        await popupNavigation.NavigateAsync("EditMedicalCaseName", new NavigationParameters { { "MedicalCaseName", SelectedFolderObject.Title }, { "MedicalCaseId", SelectedFolderObject.Id } });
    }

    private async Task Open(Services.MedicalRecordsServices.Folders medicalCase)
    {
        try
        {
            UserCanAct = false;
            // Navigates only when the file count is not exactly 1; a folder with a single file
            // does nothing here. Only the id is passed, with no name.
            if (medicalCase.NumberOfFiles != 1)
            {
                await _navigationService.NavigateAsync("MedicalCaseRecordsList", new NavigationParameters
            {
                { "MedicalCaseId",Guid.Parse(medicalCase.Id)},
            }); ;
            }

            UserCanAct = true;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(SelectRecordTypeViewModel), nameof(Open));
        }
    }

    /// <summary>
    /// Matching ignores case because both sides are lowered: "lab" matches "Lab Results". The
    /// filter always starts from MedicalCasesList, so narrowing the search never loses items for a
    /// later, broader search.
    /// </summary>
    private void SearchRecords()
    {
        UserCanAct = false;
        SortBtnText = translator1.GetTranslation("Cancel");
        IsSearching = true;
        MedicalCases.Clear();
        foreach (var item in MedicalCasesList.Where(x => x.Title.ToLowerInvariant().Contains(SearchString.ToLowerInvariant())))
        {
            MedicalCases.Add(item);
        }
        UserCanAct = true;
    }

    /// <summary>
    /// Applies the same filter as SearchRecords and enters the search state, but leaves UserCanAct
    /// unchanged.
    /// </summary>
    private void Clear()
    {
        SortBtnText = translator1.GetTranslation("Cancel");
        IsSearching = true;
        MedicalCases.Clear();
        foreach (var item in MedicalCasesList.Where(x => x.Title.ToLowerInvariant().Contains(SearchString.ToLowerInvariant())))
        {
            MedicalCases.Add(item);
        }
    }

    private async Task GetStorageLocations()
    {
        try
        {
            Loading = true;
            // A null result adds nothing; each returned item becomes one LocationList entry, added
            // to the existing list.
            var result = await Services.ServiceManager.Instance.MedicalRecordService.GetStorageLocations();

            if (result != null)
            {
                foreach (var item in result)
                {
                    location.Add(new LocationList
                    {
                        Place = item.Name,Region = item.Region
                    });
                }
                
            }
            Loading = false;
            
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(SelectRecordTypeViewModel), nameof(GetStorageLocations));
        }
    }

    /// <summary>
    /// Matches the item's name against translated labels. Medical records opens the folder list
    /// with an enabled MedicalRecords permission; dental goes back with "dental" and "refresh" both
    /// true. Any other name only toggles UserCanAct.
    /// </summary>
    private async Task ItemTapped(ListElement item)
    {
        UserCanAct = false;
        if (item.Name.Equals(translator1.GetTranslation("DashboardRecordsMedicalRecordsTrigger")))
        {
            AppCenterHelper.AddTrackEvent("Medical Records in records");
            await _navigationService.NavigateAsync("MedicalCasesList", new NavigationParameters { { "LoadData", true }, { "permission", new IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature { FeatureEnum = IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords, IsEnabled = true } } });
        }
        else if (item.Name.Equals(translator1.GetTranslation("Dental")))
        {
            await _navigationService.GoBackAsync(new NavigationParameters { { "dental", true },{"refresh", true } });
            AppCenterHelper.AddTrackEvent("Dental in Records");
        }
        UserCanAct = true;
    }

    /// <summary>
    /// Is triggered when the user selects dental
    /// </summary>
    public async Task DentalTap()
    {
        // Same back navigation as the dental branch of ItemTapped, but with "refresh" false and
        // without touching UserCanAct.
        await _navigationService.GoBackAsync(new NavigationParameters { { "dental", true },{ "refresh",false } });
        AppCenterHelper.AddTrackEvent("Dental in Records");
    }

    /// <summary>
    /// The new URL is delivered through WebViewURL; the returned string stays empty. It also hides
    /// the background flag.
    /// </summary>
    public string ReloadWebviewUrl()
    {
        var culture = translator1.CurrentCulture;
        string result = string.Empty;

        WebViewURL = new Uri(Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Immunization + "/?tokenId=" + CurrentAccount.AuthToken + "&accountId=" + CurrentAccount.Id + "&language=" + culture);
        IsBackGroundVailable = false;
        return result;
    }


    public async Task GoToNewPage(string inptt)
    {
        // The given text is passed on unchanged under the "GoToNewPage" key.
        await _navigationService.NavigateAsync("VaccineWebView", new NavigationParameters { { "GoToNewPage", inptt} });
    }

    /// <summary>
    /// Builds the add-new-vaccinee URL with token, account and language, and hands it to the web
    /// view page under "AddVaccine" without changing WebViewURL.
    /// </summary>
    private async Task NewVaccine()
    {
        UserCanAct = false;
        var culture = translator1.CurrentCulture;
        string result = string.Empty;

        result = Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Immunization + "/add-new-vaccinee?tokenId=" + CurrentAccount.AuthToken + "&accountId=" + CurrentAccount.Id + "&language=" + culture;
        await _navigationService.NavigateAsync("VaccineWebView", new NavigationParameters { { "AddVaccine", result } });
        UserCanAct = true;
    }

    public async Task VaccineAppointment()
    {
        UserCanAct = false;
        var culture = translator1.CurrentCulture;
        string result = string.Empty;

        // Unlike the other vaccine URLs, this schedule URL carries no language parameter.
        result = Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Immunization + "/schedule-vaccinees?tokenId=" + CurrentAccount.AuthToken + "&acountId=" + CurrentAccount.Id;
        await _navigationService.NavigateAsync("VaccineWebView", new NavigationParameters { { "AddVaccineSchedule", result } });
        UserCanAct = true;
    }
}
