/*
 * Lets the user choose which vital-sign and dental entries are kept as dashboard settings for the
 * current profile, then saves that choice. OnNavigatedTo takes the entry list and the saved
 * settings from the navigation parameters and, when refresh is on, GetHealthParameters turns each
 * entry into a ListItem. It marks an item selected when it is already saved, splits the items into
 * health and dental lists and puts selected items first. Taps toggle items in
 * SelectedHealthParameters, and the search commands filter copies of the lists. Submit compares
 * the selection with the snapshot taken at load, deletes settings that were dropped, creates
 * settings for every selected item and navigates back.
 */
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Prism.Common;
using Prism.Mvvm;
using Prism.Navigation;
using static Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel;
using VitalSignsModel = Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel;
using Fendavo.Mobile.Helper;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Fendavo.Mobile.Services;
using Command = Microsoft.Maui.Controls.Command;
using System.Threading.Tasks;
using System;
using Fendavo.Mobile.IServices;

namespace Fendavo.Mobile.Views.HealthParameters
{
    /// <summary>
    /// View model for the parameter selection page. SelectedHealthParameters is the live selection
    /// shared by health and dental items, and SelectedVSListToDelete is the selection as it stood
    /// at load time.
    /// </summary>
    public class HealthParametersListViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region fields

        /// <summary>
        /// Raised by the setters in this class for both data properties and command properties; the
        /// view binds to it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]
            string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged only when it differs; static Equals treats
        /// two nulls as equal. Returns whether anything changed.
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
        /// Every health-group item built on load; the source the health search filters from.
        /// </summary>
        private ObservableCollection<ListItem> allHealthParameters = new ObservableCollection<ListItem>();
        /// <summary>
        /// Every dental item the user may pick: with a paid subscription that is all dental items,
        /// otherwise only the five allowed names.
        /// </summary>
        private ObservableCollection<ListItem> allDentalParameters = new ObservableCollection<ListItem>();
        /// <summary>
        /// Dental items held back without a paid subscription; they are kept unselected and are not
        /// in AllDentalParameters.
        /// </summary>
        private ObservableCollection<ListItem> paidParameterList = new ObservableCollection<ListItem>();
        /// <summary>
        /// The health list shown on screen: a filtered and reordered copy of AllHealthParameters
        /// that holds the same ListItem instances.
        /// </summary>
        private ObservableCollection<ListItem> _allHealthParametersSearchList = new ObservableCollection<ListItem>();
        private ObservableCollection<ListItem> _allDentalParametersSearchList = new ObservableCollection<ListItem>();
        private ObservableCollection<ListItem> selectedHealthParameters = new ObservableCollection<ListItem>();
        /// <summary>
        /// Snapshot of the items selected at load. Submit deletes the settings of any snapshot item
        /// that is no longer selected.
        /// </summary>
        private ObservableCollection<ListItem> _selectedVSListToDelete = new ObservableCollection<ListItem>();
        private ListItem _selectedItemAll;
        private ListItem _selectedItemDental;
        private string currentAccountId;
        private bool isDentalVisible;
        /// <summary>
        /// Backs isRefresh and starts true, so the first navigation loads the lists unless
        /// "VSrefresh" is passed as false.
        /// </summary>
        private bool _isappcheck = true;
        /// <summary>
        /// Backs isVitalSignSelected, which starts true; Submit reads it to choose the value passed
        /// to the selection popup.
        /// </summary>
        private bool iscursor = true;
        private string _searchString;
        private string _dentalSearchString;
        private List<VitalSignsModel.Edge> _vitalsignsList;
        private List<VitalSignsModel.Setting> _vitals_settings;
        private bool _loading;

        /// <summary>
        /// Shows SelectionPopUpPage when Submit finds the selection incomplete.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;

        /// <summary>
        /// Turns localization keys and entry names into display names while the list is built.
        /// </summary>
        private readonly ITranslator translator1;

        #endregion fields

        #region Constructor

        public HealthParametersListViewModel(INavigationService navigation, IPopupPageNavigation navigation1, ITranslator translator)
            : base(navigation)
        {
            // The profile id read once here is the account used by every delete and create call in
            // Submit.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            popupNavigation = navigation1;
            translator1 = translator;
        }

        /// <summary>
        /// Reads the optional parameters "VitalSignsList", "VitalSignsSettings" and "VSrefresh" and
        /// then rebuilds the lists when isRefresh is true. Values of the wrong type are ignored,
        /// and the earlier values stay in place.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Passes this instance to the base handler under the "ClassName" key.
            parameters.Add("ClassName",this);
            base.OnNavigatedTo(parameters);
            if (parameters != null && parameters.ContainsKey("VitalSignsList"))
            {
                var VSlist = parameters["VitalSignsList"] as List<VitalSignsModel.Edge>;
                if (VSlist != null)
                {
                    vitalsignsList = VSlist;
                }
            }

            if (parameters != null && parameters.ContainsKey("VitalSignsSettings"))
            {
                var VSSettings = parameters["VitalSignsSettings"] as List<VitalSignsModel.Setting>;
                if (VSSettings != null)
                {
                    VS_Settings = VSSettings;
                }
            }
            if (parameters != null && parameters.ContainsKey("VSrefresh"))
            {
                var ref_res = parameters["VSrefresh"];
                // Only an actual bool is used; any other value leaves isRefresh as it was.
                if(ref_res is bool)
                {
                    bool ref_bool = (bool)ref_res;
                    this.isRefresh = ref_bool;
                }
            }

            // GetHealthParameters catches and logs its own exceptions, so awaiting it from this
            // async void handler does not let a load error escape.
            if (isRefresh)
                await GetHealthParameters();
        }

        /// <summary>
        /// Passes this instance under "ClassName" and sends any exception from the base handler to
        /// crash tracking, so leaving the page does not throw.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            parameters.Add("ClassName", this);
            try
            {
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "HealthParametersListViewModel", "OnNavigatedFrom");
            }
        }
        #endregion Constructor


        #region objects

        /// <summary>
        /// One selectable row. IsVisible serves as the selected flag, Code identifies the entry
        /// when sorting and saving, and Group is the entry's panel group, which Submit checks and
        /// sends with each setting.
        /// </summary>
        public class ListItem : BindableBase, INotifyPropertyChanged
        {
            private string _name;
            private string _code;
            private string _group;
            private bool _isVisible;

            public string Name
            {
                get { return _name; }
                set
                {
                    // Ordinal comparison means a change in letter case counts as a change and
                    // raises the event.
                    if (string.Equals(_name, value, StringComparison.Ordinal))
                        return;
                    _name = value;
                    OnPropertyChanged(nameof(Name));
                }
            }

            public string Code
            {
                get { return _code; }
                set
                {
                    if (string.Equals(_code, value, StringComparison.Ordinal))
                        return;
                    _code = value;
                    OnPropertyChanged(nameof(Code));
                }
            }
            public string Group
            {
                get { return _group; }
                set
                {
                    if (string.Equals(_group, value, StringComparison.Ordinal))
                        return;
                    _group = value;
                    OnPropertyChanged(nameof(Group));
                }
            }

            public bool IsVisible
            {
                get => _isVisible;
                set
                {
                    if (_isVisible == value)
                        return;

                    _isVisible = value;

                    OnPropertyChanged(nameof(IsVisible));
                }
            }
            /// <summary>
            /// Flips the selected state and returns the new state, so callers know whether to add
            /// the item to the selection or remove it.
            /// </summary>
            internal bool ToggleSelection()
            {
                IsVisible = !IsVisible;
                return IsVisible;
            }
        }

        #endregion objects

        #region Properties

        /// <summary>
        /// Bound to the health list's selected row. Each change also raises PropertyChanged for
        /// ItemTappedCommand, and because that property builds a new Command on each read, the
        /// binding picks up a fresh command.
        /// </summary>
        public ListItem SelectedItemAll
        {
            get => _selectedItemAll;
            set
            {
                if (_selectedItemAll != value)
                {
                    _selectedItemAll = value;
                    OnPropertyChanged(nameof(ItemTappedCommand));
                    OnPropertyChanged(nameof(SelectedItemAll));
                }
                else
                {
                    //Forcing a refresh
                    _selectedItemAll = null;
                    // Setting the same item again would normally raise nothing. Briefly switching
                    // to null and back raises two changes, so the bound list sees the selection
                    // change again.
                    OnPropertyChanged(nameof(ItemTappedCommand));
                    OnPropertyChanged(nameof(SelectedItemAll));
                    _selectedItemAll = value;
                    OnPropertyChanged(nameof(ItemTappedCommand));
                    OnPropertyChanged(nameof(SelectedItemAll));
                }
            }
        }

        /// <summary>
        /// Same role as SelectedItemAll for the dental list, paired with DentalItemTappedCommand.
        /// </summary>
        public ListItem SelectedItemDental
        {
            get => _selectedItemDental;
            set
            {
                if (_selectedItemDental != value)
                {
                    _selectedItemDental = value;
                    OnPropertyChanged(nameof(DentalItemTappedCommand));
                    OnPropertyChanged(nameof(SelectedItemDental));
                }
                else
                {
                    //Forcing a refresh
                    OnPropertyChanged(nameof(SelectedItemDental));
                    _selectedItemDental = value;
                    OnPropertyChanged(nameof(DentalItemTappedCommand));
                    OnPropertyChanged(nameof(SelectedItemDental));
                }
            }
        }

        /// <summary>
        /// The command ignores its parameter and acts on SelectedItemAll, so the selected-item
        /// binding must be updated before the command runs.
        /// </summary>
        public ICommand ItemTappedCommand => new Command<object>((e) =>
        {
            ItemTapped(SelectedItemAll);
        });

        public ICommand DentalItemTappedCommand => new Command<object>((e) =>
        {
            DentalItemTapped(SelectedItemDental);
        });

        /// <summary>
        /// Each read builds a new Command; the async lambda awaits Submit, which handles its own
        /// errors.
        /// </summary>
        public ICommand SubmitCommand => new Command(async () =>
        {
            await Submit();
        });

        /// <summary>
        /// Assigning a new collection also raises change events for the search and clear commands
        /// so their bindings are read again.
        /// </summary>
        public ObservableCollection<ListItem> AllHealthParameters
        {
            get => allHealthParameters;
            set
            {
                if (Equals(allHealthParameters, value))
                    return;

                allHealthParameters = value;
                OnPropertyChanged(nameof(SearchHealthConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(AllHealthParameters));
            }
        }

        public ObservableCollection<ListItem> AllDentalParameters
        {
            get => allDentalParameters;
            set
            {
                if (Equals(allDentalParameters, value))
                    return;

                allDentalParameters = value;
                OnPropertyChanged(nameof(SearchDentalConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(AllDentalParameters));
            }
        }
        public ObservableCollection<ListItem> PaidParameterList
        {
            get => paidParameterList;
            set
            {
                if (Equals(paidParameterList, value))
                    return;

                paidParameterList = value;
                OnPropertyChanged(nameof(PaidParameterList));
            }
        }

        /// <summary>
        /// GetHealthParameters and Clear replace this collection, while the search methods refill
        /// it in place.
        /// </summary>
        public ObservableCollection<ListItem> AllHealthParametersSearchList
        {
            get => _allHealthParametersSearchList;
            set
            {
                if (Equals(_allHealthParametersSearchList, value))
                    return;

                _allHealthParametersSearchList = value;
                OnPropertyChanged(nameof(SearchHealthConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(AllHealthParametersSearchList));
            }
        }

        public ObservableCollection<ListItem> AllDentalParametersSearchList
        {
            get => _allDentalParametersSearchList;
            set
            {
                if (Equals(_allDentalParametersSearchList, value))
                    return;

                _allDentalParametersSearchList = value;
                OnPropertyChanged(nameof(SearchDentalConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(AllDentalParametersSearchList));
            }
        }


        /// <summary>
        /// The setter is used only when a new collection is assigned; adding and removing items
        /// goes through the collection's own change events.
        /// </summary>
        public ObservableCollection<ListItem> SelectedHealthParameters
        {
            get => selectedHealthParameters;
            set
            {
                if (Equals(selectedHealthParameters, value))
                    return;

                selectedHealthParameters = value;
                OnPropertyChanged(nameof(ItemTappedCommand));
                OnPropertyChanged(nameof(DentalItemTappedCommand));
                OnPropertyChanged(nameof(SelectedHealthParameters));
            }
        }
        public ObservableCollection<ListItem> SelectedVSListToDelete
        {
            get => _selectedVSListToDelete;
            set
            {
                if (Equals(_selectedVSListToDelete, value))
                    return;

                _selectedVSListToDelete = value;
                OnPropertyChanged(nameof(SelectedVSListToDelete));
            }
        }
        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                    return;
                currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
        /// <summary>
        /// Set while dental items are loaded: true when the subscription is paid, false otherwise.
        /// It is not changed when no dental items arrive.
        /// </summary>
        public bool IsDentalVisible
        {
            get => isDentalVisible;
            set
            {
                if (isDentalVisible == value)
                    return;
                isDentalVisible = value;
                OnPropertyChanged(nameof(IsDentalVisible));
            }
        }
        /// <summary>
        /// Filters the health list by SearchString without changing its order.
        /// </summary>
        public ICommand SearchHealthConditionsCommand => new Command(
            () =>
            {
                SearchHealthConditions();
            });

        public ICommand SearchDentalConditionsCommand => new Command(
            () =>
            {
                SearchDentalConditions();
            });

        /// <summary>
        /// Runs Clear, which filters both lists and puts selected items first.
        /// </summary>
        public ICommand ClearCommand => new Command(
            () =>
            {
                Clear();
            });

        /// <summary>
        /// Changing the health search text also raises change events for the search and clear
        /// commands, so their bindings are read again.
        /// </summary>
        public string SearchString
        {
            get => _searchString;
            set
            {
                if (string.Equals(_searchString, value, StringComparison.Ordinal))
                    return;
                _searchString = value;
                OnPropertyChanged(nameof(SearchHealthConditionsCommand));
                OnPropertyChanged(nameof(SearchDentalConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(SearchString));
            }
        }

        /// <summary>
        /// Dental search text; unlike SearchString, changing it raises only its own change event.
        /// </summary>
        public string DentalSearchString
        {
            get => _dentalSearchString;
            set
            {
                if (string.Equals(_dentalSearchString, value, StringComparison.Ordinal))
                    return;
                _dentalSearchString = value;
                OnPropertyChanged(nameof(DentalSearchString));
            }
        }
        /// <summary>
        /// Entry list passed in on navigation. GetHealthParameters builds items from it, and Submit
        /// looks up entry names in it by code.
        /// </summary>
        public List<VitalSignsModel.Edge> vitalsignsList
        {
            get => _vitalsignsList;
            set
            {
                if (Equals(_vitalsignsList, value))
                    return;
                _vitalsignsList = value;
                OnPropertyChanged(nameof(vitalsignsList));
            }
        }
        /// <summary>
        /// Saved settings passed in on navigation. An entry whose name matches a setting's name
        /// starts as selected.
        /// </summary>
        public List<VitalSignsModel.Setting> VS_Settings
        {
            get => _vitals_settings;
            set
            {
                if (Equals(_vitals_settings, value))
                    return;
                _vitals_settings = value;
                OnPropertyChanged(nameof(VS_Settings));
            }
        }
        /// <summary>
        /// SetProperty compares again, so the check here only avoids a second comparison.
        /// </summary>
        public bool Loading
        {
            get => _loading;
            set
            {
                if (_loading == value)
                    return;
                SetProperty(ref _loading, value);
            }
        }
        /// <summary>
        /// When true, OnNavigatedTo rebuilds the lists. It stays at the last value passed in
        /// "VSrefresh".
        /// </summary>
        public bool isRefresh
        {
            get => _isappcheck;
            set
            {
                if (_isappcheck == value)
                    return;
                _isappcheck = value;
                OnPropertyChanged(nameof(isRefresh));
            }
        }
        /// <summary>
        /// Submit reads this flag to choose the "SelectedTile" value for the popup. Nothing shown
        /// here changes it.
        /// </summary>
        public bool isVitalSignSelected
        {
            get => iscursor;
            set
            {
                if (iscursor == value)
                    return;
                iscursor = value;
                OnPropertyChanged(nameof(isVitalSignSelected));
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Clears every collection and rebuilds them from vitalsignsList and VS_Settings. With no
        /// entry list every collection stays empty. Loading is reset on both normal and failing
        /// paths, and exceptions are sent to crash tracking.
        /// </summary>
        private async Task GetHealthParameters()
        {
            try
            {
                Loading = true;
                // The same collection instances are cleared, so lists bound to them empty at once;
                // the two display lists are replaced with new collections at the end.
                AllHealthParameters.Clear();
                SelectedHealthParameters.Clear();
                SelectedVSListToDelete.Clear();
                PaidParameterList.Clear();
                AllHealthParametersSearchList.Clear();
                AllDentalParameters.Clear();
                AllDentalParametersSearchList.Clear();


                if (this.vitalsignsList != null)
                {
                    foreach (VitalSignsModel.Edge item in vitalsignsList)
                    {
                        bool isdefaultSet = false;

                        if (VS_Settings != null)
                        {
                            // An entry counts as saved when any setting has exactly the same name
                            // as the entry.
                            isdefaultSet = VS_Settings.Any(x => x.name== item.node.name);
                        }
                        // Without saved settings, the entry's own isDefault flag decides; null
                        // counts as not selected.
                        if(VS_Settings == null || VS_Settings.Count == 0)
                        {
                            if (item.node.isDefault is not null)
                            {
                                if ((bool)item.node.isDefault)
                                    isdefaultSet = true;
                            }
                        }
                      

                        ListItem listItem = new ListItem();

                        // The display name comes from the localization key on the entry's
                        // VitalSigns item whose Code matches the entry code, ignoring case. If
                        // that is missing or translates to empty, the entry name is translated
                        // instead.
                        var locName = item.node.VitalSigns.Find(x1=>string.Equals(x1.Code, item.node.code ,StringComparison.InvariantCultureIgnoreCase));
                        if (locName != null && locName.LocalizedInfo.Count>0)
                        {
                            object tl = locName.LocalizedInfo[0].weblatekey;
                            if (tl is not null && !string.IsNullOrEmpty(tl.ToString()))
                            {
                                // Spaces are removed to form the translation key, so a key like
                                // "Heart Rate" is looked up as "HeartRate".
                                string locTrans = translator1.GetTranslation(tl.ToString().Replace(" ", ""));
                                if (!string.IsNullOrEmpty(locTrans))
                                {
                                    listItem.Name = locTrans;
                                }
                                else
                                {
                                    listItem.Name = translator1.GetTranslation(item.node.name.Replace(" ", ""));
                                }
                            }
                            else
                            {
                                listItem.Name = translator1.GetTranslation(item.node.name.Replace(" ", ""));
                            }
                        }
                        else
                        {
                            listItem.Name = translator1.GetTranslation(item.node.name.Replace(" ", ""));
                        }

                        // Blood pressure tiles always use the "BloodPressureHeartrate"
                        // translation, replacing any name chosen above.
                        if (item.node.tileType == "BloodPressure")
                        {
                            listItem.Name = translator1.GetTranslation("BloodPressureHeartrate");
                        }

                        listItem.Code = item.node.code;
                        listItem.Group = item.node.Panelgroup;
                        // IsVisible starts as the saved state, and the same ListItem instance is
                        // used in every list it is added to.
                        listItem.IsVisible = isdefaultSet;

                        // Group membership is a substring test, so a Panelgroup that contains both
                        // "VitalSign" and "Dental" goes through both blocks.
                        if (item.node.Panelgroup != null && item.node.Panelgroup.Contains("VitalSign"))
                        {

                            AllHealthParameters.Add(listItem);

                            if (isdefaultSet)
                            {
                                SelectedHealthParameters.Add(listItem);
                                SelectedVSListToDelete.Add(listItem);
                            }
                        }

                        if (item.node.Panelgroup != null && item.node.Panelgroup.Contains("Dental"))
                        {
                            // A paid subscription makes every dental entry selectable; otherwise
                            // only the named entries below can be selected.
                            if (CacheStorageHelper.IsPaidSubscription())
                            {
                                IsDentalVisible = true;
                                AllDentalParameters.Add(listItem);
                                if (isdefaultSet)
                                {
                                    SelectedHealthParameters.Add(listItem);
                                    SelectedVSListToDelete.Add(listItem);
                                }
                            }
                            else
                            {
                                IsDentalVisible = false;
                                if (item.node.name.Equals("Allergies") || 
                                    item.node.name.Equals("Health Condition") ||
                                    item.node.name.Equals("Health Conditions") ||
                                    item.node.name.Equals("Dentist Notes") || 
                                    item.node.name.Equals("Notes"))
                                {
                                    AllDentalParameters.Add(listItem);
                                    if (isdefaultSet)
                                    {
                                        SelectedHealthParameters.Add(listItem);
                                        SelectedVSListToDelete.Add(listItem);
                                    }
                                }
                                else
                                {
                                    // Entries that need a subscription are forced to unselected,
                                    // so they never enter SelectedHealthParameters.
                                    listItem.IsVisible = false;
                                    PaidParameterList.Add(listItem);
                                }
                            }
                          
                        }
                    }

                    // Orders the display list with selected items first. Selected items are sorted
                    // by Name, then unselected items (those whose Code is not among the selected)
                    // are sorted by Name and appended. For example, selected "Weight" and
                    // "Allergies" with unselected "Height" give Allergies, Weight, Height.
                    var _odefaultOrderedList = new List<ListItem>();
                    AllHealthParameters.ToList().ForEach((xoh) =>
                    {
                                if (xoh.IsVisible)
                                    _odefaultOrderedList.Add(xoh); 
                    }
                        );
                    var odefaultOrderedList = new List<ListItem>(_odefaultOrderedList.ToList().OrderBy(xoh => xoh.Name));
                    var remainingOrderedList = new List<ListItem>(AllHealthParameters.Where(s2 =>
                         !odefaultOrderedList.Any(s1 => s1.Code == s2.Code)).ToList().OrderBy(xoh => xoh.Name));
                    odefaultOrderedList.AddRange(remainingOrderedList);
                    // A new collection goes through the setter, which raises the change event that
                    // makes the view rebind.
                    AllHealthParametersSearchList = new ObservableCollection<ListItem>(odefaultOrderedList);


                    var _odefaultDentalOrderedList = new List<ListItem>();
                    AllDentalParameters.ToList().ForEach((xoh) =>
                    {
                        if (xoh.IsVisible)
                            _odefaultDentalOrderedList.Add(xoh);
                    }
                        );
                    var odefaultDentalOrderedList = new List<ListItem>(_odefaultDentalOrderedList.ToList().OrderBy(xoh => xoh.Name));
                    var remainingDentalOrderedList = new List<ListItem>(AllDentalParameters.Where(s2 =>
                         !odefaultDentalOrderedList.Any(s1 => s1.Code == s2.Code)).ToList().OrderBy(xoh => xoh.Name));
                    odefaultDentalOrderedList.AddRange(remainingDentalOrderedList);

                    AllDentalParametersSearchList = new ObservableCollection<ListItem>(odefaultDentalOrderedList);
                }

                Loading = false;
            }
            catch (Exception ex)
            {
                Loading = false;
                AppCenterHelper.TrackCrashes(ex, "HealthParametersListViewModel", "GetHealthParameters");
            }
        }

        /// <summary>
        /// Checks that the selection includes both a health item and a dental item; if it does not,
        /// it shows the popup instead of saving. With both present it deletes dropped settings one
        /// at a time, creates settings for every selected item and goes back. Loading is reset on
        /// both normal and failing paths, and exceptions are sent to crash tracking.
        /// </summary>
        public async Task Submit()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Submit button pressed from Health Parameter List");
                Loading = true;
                if (SelectedHealthParameters.Count > 0)
                {
                    // These are exact comparisons on Group, unlike the substring tests used while
                    // loading.
                    bool isVitalSignList = SelectedHealthParameters.Any(x => x.Group == "VitalSign");
                    bool isDentalList = SelectedHealthParameters.Any(x => x.Group == "Dental");

                    // No health item is selected. In both branches the value passed works out to
                    // true: if the flag is true it is passed as is, and if false its negation is
                    // passed.
                    if (!isVitalSignList)
                    {
                        if (isVitalSignSelected)
                        {
                            await popupNavigation.NavigateAsync(nameof(SelectionPopUpPage), new NavigationParameters() { { "SelectedTile", isVitalSignSelected } });
                        }
                        else
                        {
                            await popupNavigation.NavigateAsync(nameof(SelectionPopUpPage), new NavigationParameters() { { "SelectedTile", !isVitalSignSelected } });
                        }
                    }
                    else if (!isDentalList)
                    {
                        if (!isVitalSignSelected)
                        {
                            await popupNavigation.NavigateAsync(nameof(SelectionPopUpPage), new NavigationParameters() { { "SelectedTile", isVitalSignSelected } });
                        }
                        else
                        {
                            await popupNavigation.NavigateAsync(nameof(SelectionPopUpPage), new NavigationParameters() { { "SelectedTile", !isVitalSignSelected } });
                        }
                    }
                    else
                    {
                        // Builds one VitalSignsSelection per selected item. Each carries two
                        // method types, "DashBoard" and the item's Group, and one request type
                        // whose Key is the item code and whose Name is the entry name found by
                        // code.
                        List<VitalSignsSelection> vitalSignsSelections = new List<VitalSignsSelection>();

                        VitalSignsSelection vitalSignsitem = new VitalSignsSelection();
                        RequestType Requesttype = new RequestType();
                        // checking for add
                        foreach (var item in SelectedHealthParameters)
                        {
                            MethodType methodtype1 = new MethodType();
                            methodtype1.Mode = "DashBoard";
                            MethodType methodtype2 = new MethodType();
                            methodtype2.Mode = item.Group;
                            Requesttype = new RequestType();
                            Requesttype.Key = item.Code;
                            // The name sent is the entry's original name from vitalsignsList, not
                            // the translated display name.
                            Edge edge = vitalsignsList.Find(x => x.node.code == item.Code);
                            Requesttype.Name = edge.node.name;

                            vitalSignsitem = new VitalSignsSelection();
                            vitalSignsitem.methodType = new List<MethodType>();
                            vitalSignsitem.requestType = new List<RequestType>();

                            vitalSignsitem.methodType.Add(methodtype1);
                            vitalSignsitem.methodType.Add(methodtype2);

                            vitalSignsitem.requestType.Add(Requesttype);

                            vitalSignsSelections.Add(vitalSignsitem);
                        }

                        // checking for remove
                        foreach (var deleteitem in SelectedVSListToDelete)
                        {
                            // A snapshot item counts as still selected when any selected item has
                            // the same Name. Only dropped items are deleted, using the entry name,
                            // "DashBoard" and the item's group.
                            if (SelectedHealthParameters.Any(x => x.Name == deleteitem.Name) == false)
                            {
                                Edge Del_vitalsignitem = vitalsignsList.Find(x => x.node.code == deleteitem.Code);
                                await ServiceManager.Instance
                                    .VitalSignsSettingsService.DeleteVitalSignsSettings(CurrentAccountId, Del_vitalsignitem.node.name, "DashBoard", deleteitem.Group);
                            }
                        }

                        // Items that were already saved are sent again along with new ones; the
                        // whole current selection goes in a single create call.
                        var response = await ServiceManager.Instance.VitalSignsSettingsService.CreateVitalSignsSettings(vitalSignsSelections, CurrentAccountId);
                        if (response)
                        {
                            // Only a true response sets the cache flag and returns to the previous
                            // page with "refresh" set to true; a false response leaves the user on
                            // this page.
                            CacheStorageHelper.RefreshDBWebView = true;
                            await _navigationService.GoBackAsync(new NavigationParameters() { { "refresh", true } });
                        }
                    }
                   
                }
                else
                {
                    // Nothing is selected, so the popup gets the flag unchanged, which is true
                    // unless something else has changed it.
                    await popupNavigation.NavigateAsync(nameof(SelectionPopUpPage), new NavigationParameters() { { "SelectedTile", isVitalSignSelected } });
                }
                Loading = false;
            }
            catch (Exception ex)
            {
                Loading = false;
                AppCenterHelper.TrackCrashes(ex, "HealthParametersListViewModel", "Submit");
            }
        }

        /// <summary>
        /// Toggles the tapped item, then adds it to the shared selection or removes it. UserCanAct
        /// is turned off for the duration of the change and turned back on afterwards.
        /// </summary>
        private void ItemTapped(ListItem item)
        {
            UserCanAct = false;
            if (item.ToggleSelection())
            {
                SelectedHealthParameters.Add(item);
            }
            else
            {
                SelectedHealthParameters.Remove(item);
            }
            UserCanAct = true;

            // Clearing the selected row means a later tap on the same row sets a new value and
            // runs the command again.
            SelectedItemAll = null;
        }

        /// <summary>
        /// Same as ItemTapped for the dental list; both add to and remove from the same
        /// SelectedHealthParameters collection.
        /// </summary>
        private void DentalItemTapped(ListItem item)
        {
            UserCanAct = false;
            if (item.ToggleSelection())
            {
                SelectedHealthParameters.Add(item);
            }
            else
            {
                SelectedHealthParameters.Remove(item);
            }
            UserCanAct = true;

            SelectedItemDental = null;
        }

        /// <summary>
        /// Re-runs the health filter with SearchString (the dental one with DentalSearchString) and
        /// reorders selected items first, as on load. Matching is a case-insensitive substring test
        /// on the translated Name, and an empty or unset string keeps every item.
        /// </summary>
        private void Clear()
        {
            try
            {
                AllHealthParametersSearchList.Clear();
                // A null SearchString is treated as empty, so every health item matches.
                foreach (var x in AllHealthParameters.Where(x => x.Name.ToLowerInvariant().Contains((SearchString ?? string.Empty).ToLowerInvariant())))
                {
                    AllHealthParametersSearchList.Add(x);
                }

                var _odefaultOrderedList = new List<ListItem>();
                AllHealthParametersSearchList.ToList().ForEach((xoh) =>
                {
                    if (xoh.IsVisible)
                        _odefaultOrderedList.Add(xoh);
                }
                    );
                var odefaultOrderedList = new List<ListItem>(_odefaultOrderedList.ToList().OrderBy(xoh => xoh.Name));
                var remainingOrderedList = new List<ListItem>(AllHealthParametersSearchList.Where(s2 =>
                     !odefaultOrderedList.Any(s1 => s1.Code == s2.Code)).ToList().OrderBy(xoh => xoh.Name));
                odefaultOrderedList.AddRange(remainingOrderedList);
                // The old collection is emptied before a new ordered collection is assigned
                // through the setter, which raises the change event.
                AllHealthParametersSearchList.Clear();
                AllHealthParametersSearchList = new ObservableCollection<ListItem>(odefaultOrderedList);

                AllDentalParametersSearchList.Clear();
                // A null DentalSearchString is likewise treated as empty.
                foreach (var x in AllDentalParameters.Where(x => x.Name.ToLowerInvariant().Contains((DentalSearchString ?? string.Empty).ToLowerInvariant())))
                {
                    AllDentalParametersSearchList.Add(x);
                }
                var _odefaultDentalOrderedList = new List<ListItem>();
                AllDentalParameters.ToList().ForEach((xoh) =>
                {
                            if (xoh.IsVisible)
                                _odefaultDentalOrderedList.Add(xoh);
                }
                );
                var odefaultDentalOrderedList = new List<ListItem>(_odefaultDentalOrderedList.ToList().OrderBy(xoh => xoh.Name));
                var remainingDentalOrderedList = new List<ListItem>(AllDentalParametersSearchList.Where(s2 =>
                     !odefaultDentalOrderedList.Any(s1 => s1.Code == s2.Code)).ToList().OrderBy(xoh => xoh.Name));
                odefaultDentalOrderedList.AddRange(remainingDentalOrderedList);
                AllDentalParametersSearchList.Clear();
                AllDentalParametersSearchList = new ObservableCollection<ListItem>(odefaultDentalOrderedList);
            }
            catch (Exception)
            {

            }
        }
        /// <summary>
        /// Refills the displayed health list in place with the items whose Name contains
        /// SearchString, ignoring case, keeping the order of AllHealthParameters rather than
        /// putting selected items first. Exceptions are sent to crash tracking.
        /// </summary>
        private void SearchHealthConditions()
        {
            try
            {
                AllHealthParametersSearchList.Clear();
                foreach (var x in AllHealthParameters.Where(x => x.Name.ToLowerInvariant().Contains(SearchString.ToLowerInvariant())))
                {
                    AllHealthParametersSearchList.Add(x);
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "HealthParametersListViewModel", "SearchHealthConditions");
            }
        }

        /// <summary>
        /// Refills the displayed dental list in place with the items whose Name contains
        /// DentalSearchString, ignoring case; a null search text keeps every item. The order is
        /// that of AllDentalParameters.
        /// </summary>
        private void SearchDentalConditions()
        {
            try
            {
                AllDentalParametersSearchList.Clear();
                foreach (var x in AllDentalParameters.Where(x => x.Name.ToLowerInvariant().Contains((DentalSearchString ?? string.Empty).ToLowerInvariant())))
                {
                    AllDentalParametersSearchList.Add(x);
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "HealthParametersListViewModel", "SearchDentalConditions");
            }
        }
        #endregion Methods
    }
}
