/*
 * Loads one profile's medicines as two lists, ongoing and archived, and handles searching,
 * archiving, editing and sharing them. GetAllMedicines fetches both sets through the medicine
 * service and turns each Medicine into a ListModelItem. It fills each displayed list and a second
 * "search source" list, then sorts the displayed list by start date. The search commands rebuild a
 * displayed list from its search source with a text filter. Tapping an item copies it back into a
 * Medicine and passes it to the edit page. OnNavigatedTo decides, from navigation parameters,
 * whether to reload, and runs the reminder refresh when a cache flag asks for it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Drawing;
using banditoth.MAUI.Multilanguage.Interfaces;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Microsoft.Identity.Client;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Fendavo.Mobile.Helper;
using System.Threading.Tasks;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Plugin.FilePicker;
using Plugin.FilePicker.Abstractions;
using System.IO;
using Fendavo.Mobile.ViewModels;
using Newtonsoft.Json.Linq;
using Fendavo.Mobile.Services.MedicinesServices;
using static Fendavo.Mobile.Views.Medicines.MedicinesListViewModel;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Storage;
using Syncfusion.Maui.Inputs;
using Medicine = Fendavo.Mobile.Services.MedicinesServices.Medicine;

namespace Fendavo.Mobile.Views.Medicines
{
    using Fendavo.Mobile.IServices;
    using Fendavo.Mobile.Services.ReminersAlarmService;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Input;
    using banditoth.MAUI.Multilanguage.Interfaces;
    using Fendavo.Mobile.ViewModels;
    using Fendavo.Mobile.Helper;
    using Microsoft.Maui.Controls;
    using Mopups.Enums;
    using Mopups.Interfaces;
    using Mopups.Pages;
    using Mopups.Services;
    using Syncfusion.Maui.Picker;

    /// <summary>
    /// View model for the medicines page. It keeps paired collections for each tab: the displayed
    /// list that search filters in place, and a search-source list that holds every named item from
    /// the last load.
    /// </summary>
    public class MedicinesListViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        private readonly ITranslator translator;
        private readonly IPageDialogService _pageDialogService;
        /// <summary>
        /// Reminder service built in the constructor around the injected notification manager;
        /// OnNavigatedTo uses it only when CacheStorageHelper.RefreshMedicineNotification is set.
        /// </summary>
        public RemindersAlarmService oReminderAlarmService;
        private readonly INotificationManager manager;
        private readonly IAuthService _authService;

        bool hasNewMedicine;

        /// <summary>
        /// Like every bool flag in this class, raises PropertyChanged only when the value actually
        /// changes, so rebinding the same value causes no UI work.
        /// </summary>
        public bool HasNewMedicine
        {
            get => hasNewMedicine;
            set
            {
                if (hasNewMedicine == value) return;
                hasNewMedicine = value;
                OnPropertyChanged(nameof(HasNewMedicine));
            }
        }
        bool hasNewHistory;

        public bool HasNewHistory
        {
            get => hasNewHistory;
            set
            {
                if (hasNewHistory == value) return;
                hasNewHistory = value;
                OnPropertyChanged(nameof(HasNewHistory));
            }
        }

        bool hasNewOngoingNotifications;

        public bool HasNewOngoingNotifications
        {
            get => hasNewOngoingNotifications;
            set
            {
                if (hasNewOngoingNotifications == value) return;
                hasNewOngoingNotifications = value;
                OnPropertyChanged(nameof(HasNewOngoingNotifications));
            }
        }

        bool hasNewArchivedNotifications;

        public bool HasNewArchivedNotifications
        {
            get => hasNewArchivedNotifications;
            set
            {
                if (hasNewArchivedNotifications == value) return;
                hasNewArchivedNotifications = value;
                OnPropertyChanged(nameof(HasNewArchivedNotifications));
            }
        }

        private bool hasNoOngoingMedicines;

        /// <summary>
        /// Kept as the inverse of HasOngoingMedicines; GetAllMedicines always sets the pair
        /// together so exactly one of them is true after a load.
        /// </summary>
        public bool HasNoOngoingMedicines
        {
            get => hasNoOngoingMedicines;
            set
            {
                if (hasNoOngoingMedicines == value)
                    return;
                hasNoOngoingMedicines = value;
                OnPropertyChanged(nameof(HasNoOngoingMedicines));
            }
        }

        /// <summary>
        /// Holds the Medicine most recently built by ItemTapped or ArchivedItemTapped, the same
        /// instance that is passed to the edit page.
        /// </summary>
        Medicine _med = new Medicine();

        public Medicine med
        {
            get => _med;
            set
            {
                if (Equals(_med, value))
                    return;
                _med = value;
                OnPropertyChanged(nameof(med));
            }
        }

        bool _userCanAct = true;
        /// <summary>
        /// Cleared while a command runs and set back when it finishes, so bound controls can block
        /// repeated taps during navigation or loading.
        /// </summary>
        public bool UserCanAct
        {
            get => _userCanAct;
            set
            {
                if (_userCanAct == value) return;
                _userCanAct = value;
                OnPropertyChanged(nameof(UserCanAct));
            }
        }

        private bool hasOngoingMedicines;

        public bool HasOngoingMedicines
        {
            get => hasOngoingMedicines;
            set
            {
                if (hasOngoingMedicines == value)
                    return;
                hasOngoingMedicines = value;
                OnPropertyChanged(nameof(HasOngoingMedicines));
            }
        }

        private bool hasNoArchivedMedicines;

        public bool HasNoArchivedMedicines
        {
            get => hasNoArchivedMedicines;
            set
            {
                if (hasNoArchivedMedicines == value)
                    return;
                hasNoArchivedMedicines = value;
                OnPropertyChanged(nameof(HasNoArchivedMedicines));
            }
        }

        private bool hasArchivedMedicines;

        public bool HasArchivedMedicines
        {
            get => hasArchivedMedicines;
            set
            {
                if (hasArchivedMedicines == value)
                    return;
                hasArchivedMedicines = value;
                OnPropertyChanged(nameof(HasArchivedMedicines));
            }
        }

        private string searchtext = string.Empty;

        /// <summary>
        /// Text for the ongoing-list filter. The comparison is ordinal, so a change only in letter
        /// case still counts as a change. It also raises a change for SearchCommandInMedicines,
        /// which makes bindings read that property again and get a new Command instance.
        /// </summary>
        public string SearchTextInOngoingMedicines
        {
            get => searchtext;
            set
            {
                if (string.Equals(searchtext, value, StringComparison.Ordinal))
                    return;
                searchtext = value;
                OnPropertyChanged("SearchCommandInMedicines");
                OnPropertyChanged(nameof(SearchTextInOngoingMedicines));
            }
        }

        private string searchtexthist = string.Empty;

        /// <summary>
        /// Text for the archived-list filter; it raises changes for ClearCommand and
        /// SearchCommandInMedicinesHistory in the same way, so bindings pick up fresh command
        /// instances.
        /// </summary>
        public string SearchTextInArchivedMedicines
        {
            get => searchtexthist;
            set
            {
                if (string.Equals(searchtexthist, value, StringComparison.Ordinal))
                    return;
                searchtexthist = value;
                OnPropertyChanged("ClearCommand");
                OnPropertyChanged("SearchCommandInMedicinesHistory");
                OnPropertyChanged(nameof(SearchTextInArchivedMedicines));
            }
        }


        private string _ViewedOnlyBy;

        /// <summary>
        /// Built by GetViewedBy as a comma-joined list of the selected group names; it is empty
        /// after a successful fetch with no selected groups.
        /// </summary>
        public string ViewedOnlyBy
        {
            get => _ViewedOnlyBy;
            set
            {
                if (string.Equals(_ViewedOnlyBy, value, StringComparison.Ordinal))
                    return;
                _ViewedOnlyBy = value;
                OnPropertyChanged(nameof(ViewedOnlyBy));
            }
        }

        private string medicinemessage;

        /// <summary>
        /// Initialised in the constructor from the "AddMedicineDescription" translation and not
        /// changed elsewhere in this class.
        /// </summary>
        public string MedicineMessage
        {
            get => medicinemessage;
            set
            {
                if (string.Equals(medicinemessage, value, StringComparison.Ordinal))
                    return;
                medicinemessage = value;
                OnPropertyChanged(nameof(MedicineMessage));
            }
        }

        /// <summary>
        /// Dependencies come from the injected navigation service, notification manager and
        /// translator; the account id and the helper objects are set up here once for the page's
        /// lifetime.
        /// </summary>
        public MedicinesListViewModel(INavigationService navigation, INotificationManager manager, ITranslator translator) : base(navigation)
        {
            // The profile id is read once here; every later load and update uses this stored
            // value, so a profile switch needs a new view model or an explicit CurrentAccountId
            // assignment.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            this.manager = manager;
            this.translator = translator;
            oReminderAlarmService = new RemindersAlarmService(this.manager);
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
            MedicineMessage = translator.GetTranslation("AddMedicineDescription");
        }

        /// <summary>
        /// Each access creates a new SharingMedicalDataApi instance, so no client state is kept
        /// between calls.
        /// </summary>
        private IO.Swagger.Api.SharingMedicalDataApi _sharingMedicalDataApi
        {
            get { return new IO.Swagger.Api.SharingMedicalDataApi(); }
        }

        private List<Medicine> _Model = new List<Medicine>();
        /// <summary>
        /// Raw ongoing Medicine list from the last successful load. The setter compares by
        /// reference, so assigning a new list always notifies even if it holds the same items.
        /// </summary>
        public List<Medicine> Model
        {
            get => _Model;
            set
            {
                if (object.Equals(_Model, value))
                    return;
                _Model = value;
                OnPropertyChanged(nameof(Model));
            }
        }

        private ObservableCollection<ListModelItem> _ongoingMedicines =
            new ObservableCollection<ListModelItem>();

        /// <summary>
        /// Ongoing items currently shown. GetAllMedicines replaces the whole collection with a
        /// sorted copy, and the search methods clear and refill it in place.
        /// </summary>
        public ObservableCollection<ListModelItem> OngoingMedicines
        {
            get => _ongoingMedicines;
            set
            {
                if (Equals(_ongoingMedicines, value))
                    return;
                _ongoingMedicines = value;
                OnPropertyChanged("ClearCommand");
                OnPropertyChanged("SearchCommandInMedicines");
                OnPropertyChanged(nameof(OngoingMedicines));
            }
        }

        private ObservableCollection<ListModelItem> _SearchOngoingMedicinesList =
            new ObservableCollection<ListModelItem>();

        /// <summary>
        /// Every ongoing item with a non-empty name from the last load, kept in server order.
        /// SearchOngoingMedicines and Clear filter this list back into OngoingMedicines, so unnamed
        /// items never reappear after a search.
        /// </summary>
        public ObservableCollection<ListModelItem> SearchOngoingMedicinesList
        {
            get => _SearchOngoingMedicinesList;
            set
            {
                if (Equals(_SearchOngoingMedicinesList, value))
                    return;
                _SearchOngoingMedicinesList = value;
                OnPropertyChanged("ClearCommand");
                OnPropertyChanged("SearchCommandInMedicines");
                OnPropertyChanged(nameof(SearchOngoingMedicinesList));
            }
        }

        private ObservableCollection<ListModelItem> _ArchivedMedicines =
            new ObservableCollection<ListModelItem>();

        /// <summary>
        /// Archived items currently shown, handled in the same way as OngoingMedicines.
        /// </summary>
        public ObservableCollection<ListModelItem> ArchivedMedicines
        {
            get => _ArchivedMedicines;
            set
            {
                if (Equals(_ArchivedMedicines, value))
                    return;
                _ArchivedMedicines = value;
                OnPropertyChanged("SearchCommandInMedicinesHistory");
                OnPropertyChanged(nameof(ArchivedMedicines));
            }
        }

        private ObservableCollection<ListModelItem> _SearchArchivedMedicinesList =
            new ObservableCollection<ListModelItem>();

        /// <summary>
        /// Named archived items from the last load, used as the source for SearchArchivedMedicines.
        /// </summary>
        public ObservableCollection<ListModelItem> SearchArchivedMedicinesList
        {
            get => _SearchArchivedMedicinesList;
            set
            {
                if (Equals(_SearchArchivedMedicinesList, value))
                    return;
                _SearchArchivedMedicinesList = value;
                OnPropertyChanged("SearchCommandInMedicinesHistory");
                OnPropertyChanged(nameof(SearchArchivedMedicinesList));
            }
        }

        private string _currentAccountId;

        /// <summary>
        /// Account id passed to every medicine service call in this class; the ordinal comparison
        /// means only an exact string change notifies.
        /// </summary>
        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
                    return;
                _currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }

        private bool _loading;

        /// <summary>
        /// The early-return check makes a repeated assignment a no-op before SetProperty raises the
        /// change for Loading.
        /// </summary>
        public bool Loading
        {
            get => _loading;
            set
            {
                if (_loading == value)
                    return;
                SetProperty(ref _loading, value, nameof(Loading));
            }
        }

        public int first = 0;

        /// <summary>
        /// Each command getter in this class returns a new Command on every read; the setters that
        /// raise changes for a command name rely on this so that bound controls pick up a fresh
        /// instance.
        /// </summary>
        public ICommand AddNewMedicineCommand
        {
            get
            {
                return new Command(async () => await AddNewMedicine());
            }
        }

        /// <summary>
        /// Runs Clear, which re-applies only the name part of the ongoing filter.
        /// </summary>
        public ICommand ClearCommand
        {
            get
            {
                return new Command(() => Clear());
            }
        }

        public ICommand SearchCommandInMedicines
        {
            get
            {
                return new Command(() => SearchOngoingMedicines());
            }
        }

        public ICommand SearchCommandInMedicinesHistory
        {
            get
            {
                return new Command(() => SearchArchivedMedicines());
            }
        }

        /// <summary>
        /// Bound with the tapped ListModelItem as parameter and sends it to OngoingMedicine, which
        /// archives it.
        /// </summary>
        public ICommand OngoingCommand
        {
            get
            {
                return new Command<ListModelItem>(OngoingMedicine);
            }
        }

        private ListModelItem _SelectedItemOngoing;

        /// <summary>
        /// Set by the list's selection binding. Raising ItemTappedCommand here lets the binding
        /// read a new command, and that command reads this property at the moment it runs.
        /// </summary>
        public ListModelItem SelectedItemOngoing
        {
            get
            {
                return _SelectedItemOngoing;
            }
            set
            {
                if (Equals(_SelectedItemOngoing, value))
                    return;
                _SelectedItemOngoing = value;
                OnPropertyChanged("ItemTappedCommand");
                OnPropertyChanged(nameof(SelectedItemOngoing));
            }
        }

        private ListModelItem _SelectedItemArchived;

        public ListModelItem SelectedItemArchived
        {
            get
            {
                return _SelectedItemArchived;
            }
            set
            {
                if (Equals(_SelectedItemArchived, value))
                    return;
                _SelectedItemArchived = value;
                OnPropertyChanged("ArchivedItemTappedCommand");
                OnPropertyChanged(nameof(SelectedItemArchived));
            }
        }

        /// <summary>
        /// The command parameter is ignored; the item comes from SelectedItemOngoing, so the
        /// selection must already be updated when the command fires.
        /// </summary>
        public ICommand ItemTappedCommand
        {
            get
            {
                return new Command<object>((e) => ItemTapped(SelectedItemOngoing));
            }
        }

        public ICommand ArchivedItemTappedCommand
        {
            get
            {
                // Same pattern for the archived list, reading SelectedItemArchived.
                return new Command<object>((e) => ArchivedItemTapped(SelectedItemArchived));
            }
        }

        public ICommand ShareCommand
        {
            get
            {
                return new Command(async () => await Share());
            }
        }

        public ICommand RefreshCommand
        {
            get
            {
                // Pull-to-refresh reloads both lists through the same path used on navigation.
                return new Command(async () => await GetAllMedicines());
            }
        }

        /// <summary>
        /// Rebuilds OngoingMedicines from the search source, matching by name only and ignoring
        /// case. With empty search text, Contains("") is true for every item, so the full named
        /// list returns. A null Name would throw here, but the search source only ever receives
        /// named items.
        /// </summary>
        private void Clear()
        {
            OngoingMedicines.Clear();

            foreach (var listModelItem in SearchOngoingMedicinesList.Where(x => x.Name.ToLowerInvariant().Contains(SearchTextInOngoingMedicines.ToLowerInvariant())))
            {
                OngoingMedicines.Add(listModelItem);
            }
        }

        /// <summary>
        /// Filters the ongoing search source into the displayed list. An item matches if the search
        /// text, ignoring case, occurs in its name, its start year, its start day, or its
        /// abbreviated start month name in the current culture.
        /// </summary>
        private void SearchOngoingMedicines()
        {
            try
            {
                UserCanAct = false;
                OngoingMedicines.Clear();

                // Conditions are checked left to right and stop at the first match. For example,
                // "20" matches "Aspirin 200" by name, and also any item starting in 2024 or on the
                // 20th. In an English culture "mar" matches any March start date through the "MMM"
                // month name. The year and day tests need StartDate to have a value whenever the
                // name test fails.
                foreach (var listModelItem in SearchOngoingMedicinesList.Where(x => x.Name.ToLowerInvariant().Contains(SearchTextInOngoingMedicines.ToLowerInvariant()) || x.StartDate.Value.Year.ToString().Contains(SearchTextInOngoingMedicines) || x.StartDate.Value.Day.ToString().ToLowerInvariant().Contains(SearchTextInOngoingMedicines.ToLowerInvariant()) || x.StartDate.Value.ToString("MMM").ToLowerInvariant().Contains(SearchTextInOngoingMedicines.ToLowerInvariant())))
                {
                    OngoingMedicines.Add(listModelItem);
                }

                // The result is not sorted again; items keep the server order of the search source
                // rather than the start-date order set by GetAllMedicines.
                UserCanAct = true;
            }
            catch (Exception e)
            {
                // Restored on failure too, so a filter exception leaves the controls usable; the
                // list may then hold only the items added before the exception.
                UserCanAct = true;
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "SearchOngoingMedicines");
            }
        }

        /// <summary>
        /// Archived counterpart of SearchOngoingMedicines, using the same four match rules against
        /// SearchTextInArchivedMedicines.
        /// </summary>
        private void SearchArchivedMedicines()
        {
            try
            {
                UserCanAct = false;
                ArchivedMedicines.Clear();
                foreach (var listModelItem in SearchArchivedMedicinesList.Where(x => x.Name.ToLowerInvariant().Contains(SearchTextInArchivedMedicines.ToLowerInvariant()) || x.StartDate.Value.Year.ToString().Contains(SearchTextInArchivedMedicines) || x.StartDate.Value.Day.ToString().ToLowerInvariant().Contains(SearchTextInArchivedMedicines.ToLowerInvariant()) || x.StartDate.Value.ToString("MMM").ToLowerInvariant().Contains(SearchTextInArchivedMedicines.ToLowerInvariant())))
                {
                    ArchivedMedicines.Add(listModelItem);
                }
                UserCanAct = true;
            }
            catch (Exception e)
            {
                UserCanAct = true;
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "SearchOngoingMedicines");
            }
        }

        /// <summary>
        /// Reloads both lists for CurrentAccountId. The service call with 0 fills the ongoing tab
        /// and the call with 1 fills the archived tab. The two requests run one after the other, so
        /// any exception, including one from the second request, skips all list updates and goes to
        /// the catch block.
        /// </summary>
        private async Task GetAllMedicines()
        {
            try
            {

                Loading = true;
                UserCanAct = false;
                // The two requests are both awaited before either list is touched, so a failure of
                // the archived request leaves the ongoing list unchanged as well.
                var medicineResponses = await ServiceManager.Instance.MedicineService.GetMedicinesByAccountId(CurrentAccountId, 0);
                var OngoingmedicineResponses = medicineResponses;
                var medicineResponsesArchived = await ServiceManager.Instance.MedicineService.GetMedicinesByAccountId(CurrentAccountId, 1);
                List<Medicine> output = new List<Medicine>();
                List<Medicine> OngoingOutput = new List<Medicine>();
                // With a null or empty ongoing response, this branch is skipped. The existing
                // collections keep their old items and only the two flags change.
                if (OngoingmedicineResponses != null && OngoingmedicineResponses.Length > 0)
                {
                    foreach (Medicine medicineResponse in OngoingmedicineResponses)
                    {
                        OngoingOutput.Add(medicineResponse);
                    }

                    if (OngoingOutput != null)
                    {
                        // Both ongoing collections are cleared before refilling, so repeated
                        // refreshes never duplicate items.
                        SearchOngoingMedicinesList.Clear();
                        OngoingMedicines.Clear();
                        Model = OngoingOutput;
                        foreach (var item in Model)
                        {
                            // DosageWithUnitOfMeasurement gets the plain Dosage value here.
                            // ImageUri holds the decoded ImageSource while ImageContentUri keeps
                            // the raw URI string for sending back later. Reminders is
                            // "MedicineReminder" only when the first tag has exactly that name;
                            // later tags are not checked. A missing frequency becomes -1, which is
                            // not a defined MedicineFreqEnum member.
                            var addmed = new ListModelItem
                            {
                                Name = item.Name,
                                Id = item.Id,
                                StartDate = item.StartDate,
                                EndDate = item.EndDate,
                                Dosage = item.Dosage,
                                DosageWithUnitOfMeasurement = item.Dosage,
                                UnitOfMeasurement = item.UnitOfMeasurement,

                                ImageUri = GetImage(item.ImageUri, item.ImageContent),
                                ImageContent = item.ImageContent,

                                ImageContentUri = item.ImageUri,
                                IsImageUploaded = (item.ImageContent == null && item.ImageUri == null) ? false : true,

                                Reminders = item.Tags != null && item.Tags.Length > 0 ? (item.Tags[0].Name == "MedicineReminder" ? item.Tags[0].Name : "") : string.Empty,
                                MedicineFrequency = (MedicineFreqEnum?)(item.MedicineFrequency.HasValue ? item.MedicineFrequency : -1),
                                Tags = item.Tags
                            };

                            OngoingMedicines.Add(addmed);

                            // Unnamed items are shown after a load but left out of the search
                            // source, which keeps the name filters in the search methods from
                            // meeting a null Name.
                            if (!string.IsNullOrEmpty(item.Name))
                            {
                                SearchOngoingMedicinesList.Add(addmed);
                            }
                        }

                        // The sort runs after all items are added. Nullable DateTime values
                        // compare null as smallest, so items without a start date end up last in
                        // descending order; for example 2024-05-01, 2023-11-10, then null.
                        var testItem = OngoingMedicines
                            .OrderByDescending(x => x.StartDate)
                            .ToList();


                        // Assigning a new collection, rather than reordering in place, raises
                        // PropertyChanged for OngoingMedicines along with the ClearCommand and
                        // search command names.
                        OngoingMedicines = new ObservableCollection<ListModelItem>(testItem);


                        // The count is of the displayed list, which includes unnamed items, so a
                        // load made up only of unnamed medicines still counts as having ongoing
                        // medicines.
                        if (OngoingMedicines.Count > 0)
                        {
                            HasOngoingMedicines = true;
                            HasNoOngoingMedicines = false;
                        }
                        else
                        {
                            HasNoOngoingMedicines = true;
                            HasOngoingMedicines = false;
                        }
                    }
                }
                else
                {
                    HasNoOngoingMedicines = true;
                    HasOngoingMedicines = false;
                }


                // Archived response handled like the ongoing one; a null or empty response leaves
                // the archived collections as they were and only sets the flags.
                if (medicineResponsesArchived != null && medicineResponsesArchived.Length > 0)
                {

                    foreach (Medicine medicineResponse in medicineResponsesArchived)
                    {
                        output.Add(medicineResponse);
                    }

                    if (output != null)
                    {
                        ArchivedMedicines.Clear();

                        SearchArchivedMedicinesList.Clear();

                        foreach (var item in output)
                        {
                            // Same mapping as the ongoing items, except Reminders is always empty
                            // for archived items whatever their tags hold.
                            var addmedArchived = new ListModelItem
                            {
                                Name = item.Name,
                                Id = item.Id,
                                StartDate = item.StartDate,
                                EndDate = item.EndDate,
                                Dosage = item.Dosage,
                                DosageWithUnitOfMeasurement = item.Dosage,
                                UnitOfMeasurement = item.UnitOfMeasurement,

                                ImageUri = GetImage(item.ImageUri, item.ImageContent),
                                ImageContent = item.ImageContent,
                                ImageContentUri = item.ImageUri,

                                IsImageUploaded = (item.ImageContent == null && item.ImageUri == null) ? false : true,
                                Reminders = string.Empty,
                                MedicineFrequency = (MedicineFreqEnum?)(item.MedicineFrequency.HasValue ? item.MedicineFrequency : -1),
                                Tags = item.Tags
                            };

                            ArchivedMedicines.Add(addmedArchived);

                            if (!string.IsNullOrEmpty(item.Name))
                            {
                                SearchArchivedMedicinesList.Add(addmedArchived);
                            }
                        }

                        var testItemArchived = ArchivedMedicines
                            .OrderByDescending(x => x.StartDate)
                            .ToList();


                        // Replaces the collection with the start-date-descending copy, with null
                        // dates last, and notifies the archived bindings.
                        ArchivedMedicines = new ObservableCollection<ListModelItem>(testItemArchived);

                        if (ArchivedMedicines.Count > 0)
                        {
                            HasNoArchivedMedicines = false;
                            HasArchivedMedicines = true;
                        }
                        else
                        {
                            HasNoArchivedMedicines = true;
                            HasArchivedMedicines = false;
                        }
                    }
                }
                else
                {
                    HasNoArchivedMedicines = true;
                    HasArchivedMedicines = false;
                }


                UserCanAct = true;
                Loading = false;
            }
            catch (Exception e)
            {
                // Loading and UserCanAct are reset on failure so the refresh indicator stops and
                // the page accepts input again.
                Loading = false;
                UserCanAct = true;
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "GetAllMedicines");
            }
        }


        /// <summary>
        /// Fetches the medicine sharing groups and, only on HTTP 200, rebuilds ViewedOnlyBy from
        /// the groups marked selected. For example, selected groups "Family" and "Doctors" give "
        /// Family, Doctors," with a leading space and a trailing comma. Any other status leaves the
        /// previous text in place. Exceptions are not caught here; the caller OnNavigatedTo catches
        /// them.
        /// </summary>
        private async Task GetViewedBy()
        {
            var resultGetMedicinesGroupsApiResponse = await _sharingMedicalDataApi.GetMedicinesGroupsAsyncWithHttpInfo();
            if (resultGetMedicinesGroupsApiResponse.StatusCode == 200)
            {
                ViewedOnlyBy = string.Empty;
                foreach (var item in resultGetMedicinesGroupsApiResponse.Data.Items)
                {
                    if (item.IsSelected.Value)
                    {
                        ViewedOnlyBy = ViewedOnlyBy + " " + item.FriendCircleName + ",";
                    }
                }
            }
        }

        /// <summary>
        /// Builds an ImageSource from a base64 string or a URI string, returning null when neither
        /// is given or decoding fails.
        /// </summary>
        private ImageSource GetImage(string imageUri, string imageContent)
        {
            ImageSource img = null;
            try
            {
                // Inline content takes priority: if imageContent is present, imageUri is not
                // looked at.
                if (imageContent != null)
                {
                    Byte[] Base64Stream = System.Convert.FromBase64String(imageContent);
                    // The stream factory creates a new MemoryStream over the same decoded bytes on
                    // each call, so the image can be loaded again without the stream having been
                    // used up.
                    img = ImageSource.FromStream(() => { return new MemoryStream(Base64Stream); });
                }
                else
                if (imageContent == null && imageUri != null)
                {
                    try
                    {
                        // Uses the implicit Uri-to-ImageSource conversion. The Uri constructor
                        // throws for a string that is not an absolute URI, which sends control to
                        // the base64 fallback below.
                        img = new Uri(imageUri);
                    }
                    catch (Exception ex)
                    {
                        // Fallback for a value stored in the URI field that is not a valid URI:
                        // the string is treated as base64 image data. If that also fails, the
                        // outer catch leaves img null.
                        Byte[] Base64Stream = System.Convert.FromBase64String(imageUri);
                        img = ImageSource.FromStream(() => { return new MemoryStream(Base64Stream); });
                    }
                }
            }
            catch (Exception e)
            {
            }

            return img;
        }


        /// <summary>
        /// Opens the AddMedicine page. UserCanAct is set back only after the navigation completes
        /// normally.
        /// </summary>
        private async Task AddNewMedicine()
        {
            try
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Start Medicine" );
                await _navigationService.NavigateAsync("AddMedicine");
                UserCanAct = true;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "AddNewMedicine");
            }
        }

        /// <summary>
        /// Archives an ongoing medicine. The update request carries only the Id and IsArchived =
        /// true, and after a true result both lists are reloaded. For example, archiving "Aspirin"
        /// sends that one item's id, then GetAllMedicines refetches it under the archived set.
        /// </summary>
        public async void OngoingMedicine(ListModelItem medicine)
        {
            try
            {
                UserCanAct = false;
                var medicineRequest = new Medicine
                {
                    Id = medicine.Id,
                    IsArchived = true
                };
                
                // The medicine id goes both inside the request body and as a string path argument,
                // along with the current account id.
                var result = await ServiceManager.Instance.MedicineService.UpdateMedicineByAccountIdAndMedicineId(medicineRequest, CurrentAccountId, medicine.Id.ToString());
                if (result)
                {
                    // A false result skips the reload, so the lists stay as they were.
                    await GetAllMedicines();
                }
                
                UserCanAct = true;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "OngoingMedicine");
            }
        }

        /// <summary>
        /// Rebuilds a Medicine from the tapped archived item and opens EditMedicine with it under
        /// the "Archivedmedicine" key; ItemTapped uses "medicine" for ongoing items, so the target
        /// page can tell which list the item came from.
        /// </summary>
        private async void ArchivedItemTapped(ListModelItem medicine)
        {
            try
            {
                 UserCanAct = false;
                AppCenterHelper.AddTrackEvent(medicine.Name +" Clicked In Archived Medicines");
                Medicine medicineRequest = new Medicine
                {
                    Id = medicine.Id,
                    Name = medicine.Name,
                };
                
                // The date goes through ToString and TryParse in the current culture. A null date
                // gives an empty string, parsing fails and the value becomes DateTime.MinValue.
                // The general format also drops any fractional seconds.
                DateTime.TryParse(medicine.StartDate.ToString(),out var sDate);
                medicineRequest.StartDate = sDate;
                DateTime.TryParse(medicine.EndDate.ToString(),out var eDate);
                medicineRequest.EndDate = eDate;
                medicineRequest.Dosage = medicine.Dosage;
                medicineRequest.UnitOfMeasurement = medicine.UnitOfMeasurement;
                    // A null frequency is sent as -1, the same marker GetAllMedicines uses for a
                    // missing frequency.
                    medicineRequest.MedicineFrequency = medicine.MedicineFrequency == null ? -1 : (int)medicine.MedicineFrequency;
                    // The raw URI string and the base64 content are sent back, not the ImageSource
                    // shown in the list.
                    medicineRequest.ImageUri = medicine.ImageContentUri;
                    medicineRequest.ImageContent = medicine.ImageContent;
                    medicineRequest.Tags = medicine.Tags;
                med = medicineRequest;
               // The same instance stored in med is passed as the navigation parameter, so changes
               // the edit page makes to that object are also visible through med.
               var navigationResult =  await _navigationService.NavigateAsync("EditMedicine", new NavigationParameters
                {
                    {"Archivedmedicine", med }
                });
               
               UserCanAct = true;
            }
            catch (Exception e)
            {
                UserCanAct = true;
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "ArchivedItemTapped");
            }
        }

        /// <summary>
        /// Ongoing counterpart of ArchivedItemTapped: builds the same Medicine copy and passes it
        /// under the "medicine" key.
        /// </summary>
        private async void ItemTapped(ListModelItem medicine)
        {
            try
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent(medicine.Name +" Clicked In Medicines");
                Medicine medicineRequest = new Medicine
                {
                    Id = medicine.Id, Name = medicine.Name,
                };

                // Same round trip as in ArchivedItemTapped: a missing date becomes
                // DateTime.MinValue and sub-second precision is lost.
                DateTime.TryParse(medicine.StartDate.ToString(),out var sDate);
                medicineRequest.StartDate = sDate;
                DateTime.TryParse(medicine.EndDate.ToString(),out var eDate);
                medicineRequest.EndDate = eDate;
                medicineRequest.Dosage = medicine.Dosage;
                medicineRequest.UnitOfMeasurement = medicine.UnitOfMeasurement;
                    medicineRequest.MedicineFrequency = medicine.MedicineFrequency == null ? -1 : (int)medicine.MedicineFrequency;
                    medicineRequest.ImageUri = medicine.ImageContentUri;
                    medicineRequest.ImageContent = medicine.ImageContent;
                    medicineRequest.Tags = medicine.Tags;

                med = medicineRequest;
                await _navigationService.NavigateAsync("EditMedicine", new NavigationParameters
                {
                    {"medicine", med }
                });
                UserCanAct = true;

            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "ItemTapped");
            }
        }

        /// <summary>
        /// Opens ShareMedicines with the ProfileMedicine permission value, so the sharing page is
        /// given the medicine scope.
        /// </summary>
        private async Task Share()
        {
            try
            {
                UserCanAct = false;
                
                AppCenterHelper.AddTrackEvent("Share Medicine Clicked In Medicines" );
                // The permission enum value is passed as it is under the "permission" key.
                await _navigationService.NavigateAsync("ShareMedicines",
                    new NavigationParameters()
                    {
                        { "permission", FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsResponse.ItemsEnum.ProfileMedicine },
                    });
                UserCanAct = true;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "Share");
            }
        }

        /// <summary>
        /// Handles page arrival. It reloads when asked by parameters, refreshes reminders when the
        /// cache flag is set, then tags the parameters with this instance before passing them to
        /// the base class.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                if (parameters != null)
                {
                    // The reload runs only when "LoadData" holds a boolean true; a missing key, a
                    // false value or a value of another type does nothing. The lists load before
                    // the viewed-by text is fetched.
                    if (parameters.ContainsKey("LoadData"))
                    {
                        var load = parameters["LoadData"];
                        if (load is bool)
                        {
                            var bLoad = (bool)load;
                            if (bLoad)
                            {
                                await GetAllMedicines();
                                await GetViewedBy();
                            }
                        }
                    }

                    // A non-empty "DeepLinkLoad" string reloads the lists but does not fetch the
                    // viewed-by text. When both keys are present, GetAllMedicines runs twice.
                    if(parameters.ContainsKey("DeepLinkLoad"))
                    {
                        var deepLinkString = parameters["DeepLinkLoad"] as string;

                        if(deepLinkString is not null && !string.IsNullOrEmpty(deepLinkString))
                        {
                            await GetAllMedicines();
                        }
                    }
                }

                // The flag is cleared after the reminder service call, so later arrivals skip this
                // work until something sets the flag again.
                if(CacheStorageHelper.RefreshMedicineNotification)
                {
                    oReminderAlarmService.StoreRemindersTillNextThreeMonthInLocalDB();
                    CacheStorageHelper.RefreshMedicineNotification=false;
                }
                // The "ClassName" entry is added before the base call, so the base OnNavigatedTo
                // can read this view model from the parameters.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "OnNavigatedTo");
            }
        }

        /// <summary>
        /// Adds this instance under "ClassName" before passing the parameters to the base class,
        /// the same as in OnNavigatedTo.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MedicinesListViewModel", "OnNavigatedFrom");
            }
        }

        /// <summary>
        /// The class lists INotifyPropertyChanged itself, so the interface's PropertyChanged maps
        /// to this event; bindings that subscribe through the interface receive the changes raised
        /// by OnPropertyChanged below.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the given name, or the caller's member name when none is passed, to this class's
        /// PropertyChanged subscribers.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and does nothing when the new value equals the stored one. Otherwise it
        /// stores the value, raises the change and returns true.
        /// </summary>
        bool SetProperty<T>(ref T storage,
            T value,
            [CallerMemberName] string propertyName = null)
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
        /// Values 1 to 6 map to the integer frequency on Medicine. The code uses -1, which is not a
        /// member, for a missing frequency.
        /// </summary>
        public enum MedicineFreqEnum
        {
            OnceADay = 1,
            TwicePerDay = 2,
            ThreeTimesPerDay = 3,
            FourTimesPerDay = 4,
            Hourly = 5,
            AsNeeded = 6
        }
        /// <summary>
        /// Bindable row model for both lists. Each setter compares before assigning so the UI is
        /// notified only on real changes.
        /// </summary>
        public class ListModelItem : BindableBase
        {
            private Guid _Id;

            public Guid Id
            {
                get => _Id;
                set
                {
                    if (_Id == value)
                        return;
                    _Id = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
                }
            }

            private string _Name;

            public string Name
            {
                get => _Name;
                set
                {
                    if (string.Equals(_Name, value, StringComparison.Ordinal))
                        return;
                    SetProperty(ref _Name, value);
                }
            }

            private string _Reminders = string.Empty;

            public string Reminders
            {
                get => _Reminders;
                set
                {
                    if (string.Equals(_Reminders, value, StringComparison.Ordinal))
                        return;
                    _Reminders = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Reminders)));
                }
            }

            /// <summary>
            /// Holds the ImageSource built by GetImage, not a string. The original URI string is
            /// kept in ImageContentUri.
            /// </summary>
            private ImageSource _ImageUri;

            public ImageSource ImageUri
            {
                get => _ImageUri;
                set
                {
                    if (Equals(_ImageUri, value))
                        return;
                    _ImageUri = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(ImageUri)));
                }
            }

            private string _ImageContent = string.Empty;

            public string ImageContent
            {
                get => _ImageContent;
                set
                {
                    if (string.Equals(_ImageContent, value, StringComparison.Ordinal))
                        return;
                    _ImageContent = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(ImageContent)));
                }
            }

            /// <summary>
            /// Raw URI string from the Medicine, copied back into Medicine.ImageUri when an item is
            /// tapped.
            /// </summary>
            private string _ImageContentUri = string.Empty;

            public string ImageContentUri
            {
                get => _ImageContentUri;
                set
                {
                    if (string.Equals(_ImageContentUri, value, StringComparison.Ordinal))
                        return;
                    _ImageContentUri = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(ImageContentUri)));
                }
            }

            private bool _IsImageUploaded;

            public bool IsImageUploaded
            {
                get => _IsImageUploaded;
                set
                {
                    if (_IsImageUploaded == value)
                        return;
                    _IsImageUploaded = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsImageUploaded)));
                }
            }

            private DateTime? _startTime;

            public DateTime? StartDate
            {
                get => _startTime;
                set
                {
                    // The check reads through the StartDate getter, which returns the same
                    // _startTime field the other setters compare directly.
                    if (Equals(StartDate, value))
                        return;
                    SetProperty(ref _startTime, value);
                }
            }

            private DateTime? _EndDate;

            public DateTime? EndDate
            {
                get => _EndDate;
                set
                {
                    if (Equals(_EndDate, value))
                        return;
                    SetProperty(ref _EndDate, value);
                }
            }

            private long? _Dosage;

            public long? Dosage
            {
                get => _Dosage;
                set
                {
                    if (Equals(_Dosage, value))
                        return;
                    SetProperty(ref _Dosage, value);
                }
            }
            
            public string _UnitOfMeasurement;

            public string UnitOfMeasurement
            {
                get => _UnitOfMeasurement;
                set
                {
                    if (string.Equals(_UnitOfMeasurement, value, StringComparison.Ordinal))
                        return;
                    SetProperty(ref _UnitOfMeasurement, value);
                }
            }
            
            /// <summary>
            /// GetAllMedicines fills this with the same value as Dosage.
            /// </summary>
            public long? _DosageWithUnitOfMeasurement;

            public long? DosageWithUnitOfMeasurement
            {
                get => _DosageWithUnitOfMeasurement;
                set
                {
                    if (Equals(_DosageWithUnitOfMeasurement, value))
                        return;
                    SetProperty(ref _DosageWithUnitOfMeasurement, value);
                }
            }

            private System.Drawing.Color _searchtextcolor;

            public System.Drawing.Color searchtextcolor
            {
                get => _searchtextcolor;
                set
                {
                    if (_searchtextcolor == value)
                        return;
                    _searchtextcolor = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(searchtextcolor)));
                }
            }

            /// <summary>
            /// May hold -1 cast to the enum when the server gave no frequency; the tap handlers
            /// turn null back into -1 and otherwise send the cast integer.
            /// </summary>
            public MedicineFreqEnum? _MedicineFrequency;

            public MedicineFreqEnum? MedicineFrequency
            {
                get => _MedicineFrequency;
                set
                {
                    if (Equals(_MedicineFrequency, value))
                        return;
                    SetProperty(ref _MedicineFrequency, value);
                }
            }

            private bool _IsSelected;

            public bool IsSelected
            {
                get => _IsSelected;
                set
                {
                    if (_IsSelected == value)
                        return;
                    _IsSelected = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected)));
                }
            }

            private Tag[] _Tags;

            public Tag[] Tags
            {
                get => _Tags;
                set
                {
                    if (Equals(_Tags, value))
                        return;
                    _Tags = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Tags)));
                }
            }
        }
    }
}
