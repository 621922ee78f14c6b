/*
 * Drives the medical-folder list screen. It loads the folders of the profile id cached at
 * construction through the ServiceManager medical record service. It keeps two collections of the
 * same folder objects: MedicalCases for what is shown, and MedicalCasesList as the unfiltered
 * source for searching. Navigating to the page reloads and optionally re-sorts both, then resets
 * search and selection state. Commands toggle a single-select mode, filter by title, and open
 * pages or popups, while UserCanAct drops to false during awaited work and returns to true
 * afterwards.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using System;
using IO.Swagger.Model;
using Prism.Common;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.Services;
using Prism.Navigation;
using Prism.Services;
using Prism.Mvvm;
using Microsoft.Maui.Controls;
using Fendavo.Mobile.ViewModels;
using Folders = Fendavo.Mobile.Services.MedicalRecordsServices.Folders;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    /// <summary>
    /// MedicalCasesListViewModel
    /// </summary>
    public class MedicalCasesListViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Opens the add, sort, delete and rename popups by name; it is separate from the base
        /// navigation service used to open the records list page.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;
        private readonly IAuthService _authService;
        private readonly IPageDialogService _pageDialogService;

        /// <summary>
        /// Use UserCanAct instead of it. Defaut is True.
        /// </summary>
        private bool _canUserAct = true;

        private FendavoMobApiServicesFeaturesAccountsEditSettingsRequest _accountSettings;

        /// <summary>
        /// Bound flag that is false while a load, add, open or delete is being awaited, so the view
        /// can block further input during that work.
        /// </summary>
        public bool UserCanAct
        {
            get => _canUserAct;
            set
            {
                if (_canUserAct == value)
                {
                    return;
                }

                _canUserAct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Readonly to hold class Bottom Navigation Bar.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

        private bool isselectedpressed;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises notifications through the PropertyChanged event declared in this class;
        /// CallerMemberName supplies the calling property's name when none is passed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the stored value already Equals the new one;
        /// otherwise it stores the value, notifies, and returns true.
        /// </summary>
        bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        private readonly ITranslator translator1;

        /// <summary>
        /// Each change also re-raises SelectedTitleCommand, so bindings fetch a fresh Command from
        /// its expression-bodied getter.
        /// </summary>
        public bool IsSelectedPressed
        {
            get => isselectedpressed;
            set
            {
                if (isselectedpressed == value)
                {
                    return;
                }

                _ = SetProperty(ref isselectedpressed, value);
                OnPropertyChanged(nameof(SelectedTitleCommand));
            }
        }

        private string selecttitle;

        public string SelectTitle
        {
            get => selecttitle;
            set
            {
                if (selecttitle == value)
                {
                    return;
                }

                _ = SetProperty(ref selecttitle, value);
                OnPropertyChanged(nameof(SelectedTitleCommand));
            }
        }

        private bool _inselectionmode;

        public bool InSelectionMode
        {
            get => _inselectionmode;
            set
            {
                if (_inselectionmode == value)
                {
                    return;
                }

                _ = SetProperty(ref _inselectionmode, value);
            }
        }

        /// <summary>
        /// When the label equals the translated "Select", it switches to "Cancel" and turns
        /// selection mode on. Any other label, including null, switches back to "Select" and turns
        /// selection mode off. Every folder's IsSelectedPressed and this model's own flag are then
        /// inverted rather than set to a fixed value.
        /// </summary>
        public ICommand SelectedTitleCommand => new Command(() =>
        {
            if (SelectTitle == translator1.GetTranslation("Select"))
            {
                SelectTitle = translator1.GetTranslation("Cancel");
                InSelectionMode = true;
            }
            else
            {
                SelectTitle = translator1.GetTranslation("Select");
                InSelectionMode = false;
            }

            foreach (var medicalcase in MedicalCases)
            {
                medicalcase.IsSelectedPressed = !medicalcase.IsSelectedPressed;
            }

            this.IsSelectedPressed = !IsSelectedPressed;
        });

        /// <summary>
        /// Folders currently shown; searching and sorting rewrite this collection while
        /// MedicalCasesList keeps the full set.
        /// </summary>
        private ObservableCollection<Folders> mc = new ObservableCollection<Folders>();

        /// <summary>
        /// Replacing the collection also re-raises the command properties so that bindings re-read
        /// them.
        /// </summary>
        public ObservableCollection<Folders> MedicalCases
        {
            get => mc;
            set
            {
                if (Equals(mc, value))
                {
                    return;
                }

                mc = value;
                OnPropertyChanged(nameof(SelectedTitleCommand));
                OnPropertyChanged(nameof(SearchRecordsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unfiltered list of the last loaded folders, holding the same objects as MedicalCases;
        /// searches filter from here, so a narrowed MedicalCases can be rebuilt.
        /// </summary>
        private ObservableCollection<Folders> mcl = new ObservableCollection<Folders>();

        public ObservableCollection<Folders> MedicalCasesList
        {
            get => mcl;
            set
            {
                if (Equals(mcl, value))
                {
                    return;
                }

                mcl = value;
                OnPropertyChanged(nameof(SearchRecordsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged();
            }
        }

        private string _sortbtntext;

        /// <summary>
        /// Label of the sort button, which doubles as the cancel-search button: it reads the
        /// translated "Sort" normally and "Cancel" while a search is active.
        /// </summary>
        public string SortBtnText
        {
            get => _sortbtntext;
            set
            {
                if (_sortbtntext == value)
                {
                    return;
                }

                SetProperty(ref _sortbtntext, value);
            }
        }

        private bool _issearching;

        public bool IsSearching
        {
            get => _issearching;
            set
            {
                if (_issearching == value)
                {
                    return;
                }

                SetProperty(ref _issearching, value);
            }
        }

        private string searchString = string.Empty;

        /// <summary>
        /// Changing the text does not filter by itself; filtering happens only when
        /// SearchRecordsCommand or ClearCommand runs.
        /// </summary>
        public string SearchString
        {
            get => searchString;
            set
            {
                if (searchString == value)
                {
                    return;
                }

                searchString = value;

                OnPropertyChanged(nameof(SearchRecordsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged();
            }
        }

        private FendavoMobApiServicesFeaturesMedicalRecordsAddMedicalRecordRequest medicalrecord = new FendavoMobApiServicesFeaturesMedicalRecordsAddMedicalRecordRequest();

        public FendavoMobApiServicesFeaturesMedicalRecordsAddMedicalRecordRequest MedicalRecord
        {
            get => medicalrecord;
            set
            {
                if (Equals(medicalrecord, value))
                {
                    return;
                }

                medicalrecord = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Command properties build a new Command on every get, so raising a change for them hands
        /// bindings a fresh instance.
        /// </summary>
        public ICommand SearchRecordsCommand => new Command(() => SearchRecords());

        public ICommand ClearCommand => new Command(() => Clear());

        public ICommand SortCommandClicked => new Command(async () =>
        {
            await Sort();
        });

        /// <summary>
        /// Input is blocked only while the add popup is awaited; this command does not reload the
        /// list.
        /// </summary>
        public ICommand AddCommand => new Command(async () =>
        {
            UserCanAct = false;
            AppCenterHelper.AddTrackEvent("Start Add Folder in Records");
            await popupNavigation.NavigateAsync("AddMedicalCase");
            UserCanAct = true;
        });

        /// <summary>
        /// Gets or set selected (tapped) medical case object.
        /// </summary>
        public static Folders SelectedFolderObject { get; set; }
        /// <summary>
        /// The tapped item is cast with as, so an item that is not a Folders object reaches
        /// ItemTapped as null.
        /// </summary>
        public ICommand ItemTappedCommand => new Command<object>(async item =>
        {
            await ItemTapped(item as Folders);

        });

        public ICommand OpenCommand => new Command<object>(async item =>
        {
            await Open(item as Folders);
        });

        /// <summary>
        /// Reloads both collections from the service, replacing any filtered or sorted contents
        /// with the service order.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            await GeMedicalCases();
        });

        public ICommand DeleteCommand => new Command(async () =>
        {
            await Delete();
        });

        public ICommand EditFolderCommand => new Command(async () =>
        {
            await EditFolderName();
        });

        private User _currentaccount;

        public User CurrentAccount
        {
            get => _currentaccount;
            set
            {
                if (Equals(_currentaccount, value))
                {
                    return;
                }

                _currentaccount = value;
                OnPropertyChanged();
            }
        }

        private string _currentaccountid;

        public string CurrentAccountId
        {
            get => _currentaccountid;
            set
            {
                if (_currentaccountid == value)
                {
                    return;
                }

                _currentaccountid = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The ServiceManager singleton is initialised here, before any load reads its
        /// MedicalRecordService. The profile id is read once, so later loads use the profile cached
        /// at construction. The select and sort labels are written to their fields directly,
        /// without raising notifications.
        /// </summary>
        public MedicalCasesListViewModel(INavigationService navigation, IAuthService authService, IServiceHelper serviceHelper, IPopupPageNavigation navigation1, ITranslator translator) : base(navigation)
        {
            _authService = authService;
            translator1 = translator;
            popupNavigation = navigation1;

            ServiceManager.Instance.ServiceManagerIntialization(serviceHelper);

            CurrentAccountId = CacheStorageHelper.SelectedProfileId();

            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
            selecttitle = translator1.GetTranslation("Select");
            _sortbtntext = translator1.GetTranslation("Sort");
        }

        /// <summary>
        /// Runs as async void, so its awaited steps finish after the navigation call has already
        /// returned.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            CurrentAccount = await _authService.GetCurrentAccountBasicsAsync();

            //for the DeepLink Case
            if (parameters?.ContainsKey("DeepLinkLoad") is true)
            {
                var data = parameters["DeepLinkLoad"] as string;
                if (data != null && !string.IsNullOrEmpty(data))
                {
                    await GeMedicalCases();
                }
            }

            // A bool LoadData decides whether to reload: true reloads and false keeps the current
            // lists. If the key is missing or not a bool, the lists are always reloaded.
            if (parameters?.ContainsKey("LoadData") is true && parameters["LoadData"] is bool)
            {
                var loadLic = (bool)parameters["LoadData"];

                if (loadLic)
                {
                    await GeMedicalCases();
                }
            }
            else
            {
                await GeMedicalCases();
            }

            // SortData 1 orders both collections by Title ascending, and 2 orders them by
            // CreatedOn descending, newest first. Any other int or a missing key keeps the service
            // order. Each case builds new collections through the setters instead of sorting in
            // place.
            if (parameters?.ContainsKey("SortData") is true && parameters["SortData"] is int)
            {
                var sortData = (int)parameters["SortData"];

                switch (sortData)
                {
                    case 1:
                        MedicalCases = new ObservableCollection<Folders>(MedicalCases.OrderBy(mc => mc.Title));
                        MedicalCasesList = new ObservableCollection<Folders>(MedicalCasesList.OrderBy(mc => mc.Title));
                        break;
                    case 2:
                        MedicalCases = new ObservableCollection<Folders>(MedicalCases.OrderByDescending(mc => mc.CreatedOn));
                        MedicalCasesList = new ObservableCollection<Folders>(MedicalCasesList.OrderByDescending(mc => mc.CreatedOn));
                        break;
                    default:
                        break;
                }
            }

            // Every visit ends with search and selection reset, so search text and the Cancel
            // labels do not survive navigating away and back.
            SearchString = string.Empty;
            IsSearching = false;

            SortBtnText = translator1.GetTranslation("Sort");
            SelectTitle = translator1.GetTranslation("Select");
            InSelectionMode = false;
            IsSelectedPressed = false;

            // This instance is passed to the base handler under the key "ClassName".
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        /// <summary>
        /// Errors from the base handler go to crash tracking instead of escaping this async void
        /// method.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, GetType().Name, nameof(OnNavigatedFrom));
            }
        }

        /// <summary>
        /// Outside a search, this opens the sort popup. During a search, it empties the text,
        /// clears IsSearching and restores the Sort label.
        /// </summary>
        private async Task Sort()
        {
            AppCenterHelper.AddTrackEvent("Sort Clicked From Medical Cases List");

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
        /// Loads folders for CurrentAccountId. A null result leaves both collections as they were.
        /// Otherwise both are cleared and refilled with the same objects in service order.
        /// </summary>
        private async Task GeMedicalCases()
        {
            try
            {
                UserCanAct = false;
                var result = await ServiceManager.Instance.MedicalRecordService.GetMedicalFolders(this.CurrentAccountId);

                if (result == null)
                {
                    UserCanAct = true;
                    return;
                }

                this.MedicalCases.Clear();
                MedicalCasesList.Clear();

                foreach (Folders mc in result)
                {
                    // IsNoPreview is cleared only for a non-blank PreviewUri; folders without one
                    // keep whatever value they arrived with.
                    if (!string.IsNullOrWhiteSpace(mc.PreviewUri))
                    {
                        mc.IsNoPreview = false;
                    }

                    this.MedicalCases.Add(mc);
                    MedicalCasesList.Add(mc);
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                // Re-enables input so that a failed load does not leave the page blocked.
                UserCanAct = true;
                AppCenterHelper.TrackCrashes(ex, GetType().Name, nameof(GeMedicalCases));            
            }
        }

        /// <summary>
        /// Outside selection mode, a tap opens the folder's records, passing its id parsed as a
        /// Guid and its title; an id that is not a Guid makes Guid.Parse throw, and that goes to
        /// crash tracking. In selection mode, the tap toggles selection and stores the folder in
        /// the static SelectedFolderObject, even when the tap deselected it.
        /// </summary>
        private async Task ItemTapped(Folders mc)
        {
            try
            {
                if (!InSelectionMode)
                {
                    UserCanAct = false;
                    AppCenterHelper.AddTrackEvent("Folder in records");
                    await _navigationService.NavigateAsync("MedicalCaseRecordsList", new NavigationParameters
                    {
                        {"MedicalCaseId", Guid.Parse(mc.Id) },
                        {"MedicalCaseName", mc.Title },
                    });
                    UserCanAct = true;
                }
                else
                {
                    SelectedAction(mc);
                    SelectedFolderObject = mc;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, GetType().Name, nameof(ItemTapped));              
            }
        }

        /// <summary>
        /// Keeps at most one folder selected: the tapped folder's flag is flipped, then every other
        /// selected folder is cleared. Example: with A selected, tapping B selects B and clears A;
        /// tapping A again clears A and leaves nothing selected.
        /// </summary>
        private void SelectedAction(Folders selectedObject)
        {
            selectedObject.Selected = !selectedObject.Selected;

            foreach (var item in MedicalCases)
            {
                if (item != selectedObject && item.Selected)
                {
                    item.Selected = !item.Selected;
                }
            }
        }

        /// <summary>
        /// Reads the static SelectedFolderObject and opens the delete popup with its id only when
        /// that id is non-empty; this method itself deletes nothing.
        /// </summary>
        private async Task Delete()
        {
            try
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Delete Clicked From Medical Cases List");

				if (!string.IsNullOrEmpty(SelectedFolderObject.Id))
				{
					await popupNavigation.NavigateAsync("DeleteFoldersPopUp", new NavigationParameters { { "FolderId", SelectedFolderObject.Id } });
				}

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, GetType().Name, nameof(Delete));
            }
        }

        /// <summary>
        /// Opens the rename popup with the title and id of the static SelectedFolderObject; unlike
        /// Delete, it neither checks the id nor blocks input.
        /// </summary>
        private async Task EditFolderName()
        {
            AppCenterHelper.AddTrackEvent("Edit Folder Name Clicked From Medical Cases List");

            await popupNavigation.NavigateAsync("EditMedicalCaseName", new NavigationParameters
            {
                { "MedicalCaseName", SelectedFolderObject.Title },
                {"MedicalCaseId", SelectedFolderObject.Id }
            });

        }

        /// <summary>
        /// Navigates only when NumberOfFiles is not 1, for example 0 or 3; a folder with exactly
        /// one file leads to no navigation here. Only the Guid id is passed, whereas ItemTapped
        /// also passes the title.
        /// </summary>
        private async Task Open(Folders mc)
        {
            try
            {
                UserCanAct = false;
                if (mc.NumberOfFiles != 1)
                {
                    await _navigationService.NavigateAsync("MedicalCaseRecordsList", new NavigationParameters
                    {
                        {"MedicalCaseId", Guid.Parse(mc.Id) }
                    });
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, GetType().Name, nameof(Open));
            }
        }

        /// <summary>
        /// Rebuilds MedicalCases from MedicalCasesList with folders whose title contains
        /// SearchString, ignoring case through ToLowerInvariant; "knee" matches "Left Knee Scan".
        /// An empty SearchString matches every folder. It also switches the sort button into its
        /// Cancel role.
        /// </summary>
        private void SearchRecords()
        {
            UserCanAct = false;

            SortBtnText = translator1.GetTranslation("Cancel");
            IsSearching = true;

            MedicalCases.Clear();
            foreach (var mc in this.MedicalCasesList.Where(x => x.Title.ToLowerInvariant().Contains(SearchString.ToLowerInvariant())))
            {
                MedicalCases.Add(mc);
            }

            UserCanAct = true;
        }

        /// <summary>
        /// Applies the same title filter and Cancel state as SearchRecords using the current
        /// SearchString, without touching UserCanAct; SearchString itself is left unchanged.
        /// </summary>
        private void Clear()
        {
            SortBtnText = translator1.GetTranslation("Cancel");
            IsSearching = true;

            this.MedicalCases.Clear();
            foreach (var mc in MedicalCasesList.Where(x => x.Title.ToLowerInvariant().Contains(SearchString.ToLowerInvariant())))
                MedicalCases.Add(mc);
        }

    }
}
