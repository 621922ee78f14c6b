/*
 * Backs a list screen of medical record files for one case or folder. It fetches the files through
 * ServiceManager's medical record service, keeps the full result in SearchListRecords and shows a
 * possibly filtered or reordered view in MedicalCaseRecords. Navigation parameters decide what is
 * loaded and how it is sorted, and each arrival resets search and selection state. Selection mode,
 * switched by a toolbar item, makes taps add or remove files in the static
 * CacheStorageHelper.FilesList, which the delete and move commands read, and the sort button
 * becomes a cancel-search button while a search is active.
 */
namespace Fendavo.Mobile.Views.MedicalRecords
{
    using banditoth.MAUI.Multilanguage.Interfaces;
    using Fendavo.Mobile.Helper;
    using Fendavo.Mobile.IServices;
    using Fendavo.Mobile.Services;
    using Fendavo.Mobile.Services.MedicalRecordsServices;
    using Fendavo.Mobile.ViewModels;
    using IO.Swagger.Model;
    using Microsoft.Maui.Controls;
    using Prism.Navigation;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Input;

    public class MedicalCaseRecordsListViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Built in the constructor from the same navigation service this view model receives, and
        /// exposed so the page can bind its bottom bar to it.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        private readonly IPopupPageNavigation popupNavigation;
        private readonly IAuthService _authService;
        private FendavoMobApiServicesFeaturesAccountsEditSettingsRequest _accountSettings;
        private readonly ITranslator translator1;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises this class's own PropertyChanged event; with CallerMemberName, a call from inside
        /// a property setter reports that property's name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the stored value already equals the new one
        /// (object.Equals, so two nulls count as equal). Otherwise it stores the value and notifies
        /// under the caller's property name.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            this.OnPropertyChanged(propertyName);

            return true;
        }

        /// <summary>
        /// Lowered while a command or load is running and raised again when it finishes. It starts
        /// true so the screen is usable before the first load.
        /// </summary>
        private bool userCanAct = true;

        public bool UserCanAct
        {
            get => this.userCanAct;

            set
            {
                if (this.userCanAct == value)
                {
                    return;
                }

                this.userCanAct = value;
                this.OnPropertyChanged(nameof(this.UserCanAct));
            }
        }

        private ObservableCollection<Files> medicalCaseRecords = new ObservableCollection<Files>();

        /// <summary>
        /// Holds the items currently shown, which can be a filtered or reordered subset of
        /// SearchListRecords. Replacing the instance also raises change notices for
        /// SearchRecordsCommand and ClearCommand, so bindings read those properties again and get
        /// new Command objects.
        /// </summary>
        public ObservableCollection<Files> MedicalCaseRecords
        {
            get => this.medicalCaseRecords;

            set
            {
                if (object.Equals(this.medicalCaseRecords, value))
                {
                    return;
                }

                this.medicalCaseRecords = value;
                this.OnPropertyChanged(nameof(this.SearchRecordsCommand));
                this.OnPropertyChanged(nameof(this.ClearCommand));
                this.OnPropertyChanged(nameof(this.MedicalCaseRecords));
            }
        }

        private ObservableCollection<Files> searchListRecords = new ObservableCollection<Files>();

        /// <summary>
        /// Full copy of the last fetched result, used as the source for search filtering and
        /// sorting. It holds the same Files instances as MedicalCaseRecords, so flags set on an
        /// item are seen through both collections.
        /// </summary>
        public ObservableCollection<Files> SearchListRecords
        {
            get => this.searchListRecords;

            set
            {
                if (object.Equals(this.searchListRecords, value))
                {
                    return;
                }

                this.searchListRecords = value;
                this.OnPropertyChanged(nameof(this.SearchRecordsCommand));
                this.OnPropertyChanged(nameof(this.ClearCommand));
                this.OnPropertyChanged(nameof(this.SearchListRecords));
            }
        }

        private string searchString = string.Empty;

        /// <summary>
        /// Text matched against each file's DisplayName by SearchRecords and Clear. Every change
        /// also makes bindings re-read both search commands.
        /// </summary>
        public string SearchString
        {
            get => this.searchString;

            set
            {
                if (string.Equals(this.searchString, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.searchString = value;
                this.OnPropertyChanged(nameof(this.SearchRecordsCommand));
                this.OnPropertyChanged(nameof(this.ClearCommand));
                this.OnPropertyChanged(nameof(this.SearchString));
            }
        }

        private string medicalCaseName;

        public string MedicalCaseName
        {
            get => this.medicalCaseName;

            set
            {
                if (string.Equals(this.medicalCaseName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.medicalCaseName = value;
                this.OnPropertyChanged(nameof(this.MedicalCaseName));
            }
        }

        /// <summary>
        /// Starts empty and is set from the "MedicalCaseId" navigation parameter, which may arrive
        /// as a Guid or a string. It is passed on to the add and rename pages and used by the
        /// unfiltered fetch.
        /// </summary>
        private string medicalCaseId = string.Empty;

        public string MedicalCaseId
        {
            get => this.medicalCaseId;

            set
            {
                if (string.Equals(this.medicalCaseId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.medicalCaseId = value;
                this.OnPropertyChanged(nameof(this.MedicalCaseId));
            }
        }

        /// <summary>
        /// Set from the item count after each successful fetch, and set to false when the service
        /// returns null.
        /// </summary>
        private bool hasMedicalCaseRecords = true;

        public bool HasMedicalCaseRecords
        {
            get => this.hasMedicalCaseRecords;

            set
            {
                if (this.hasMedicalCaseRecords == value)
                {
                    return;
                }

                this.hasMedicalCaseRecords = value;
                this.OnPropertyChanged(nameof(this.HasMedicalCaseRecords));
            }
        }

        private string emptyStateHeader;

        public string EmptyStateHeader
        {
            get => this.emptyStateHeader;

            set
            {
                if (string.Equals(this.emptyStateHeader, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.emptyStateHeader = value;
                this.OnPropertyChanged(nameof(this.EmptyStateHeader));
            }
        }

        private string emptyStateMessage;

        public string EmptyStateMessage
        {
            get => this.emptyStateMessage;

            set
            {
                if (string.Equals(this.emptyStateMessage, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.emptyStateMessage = value;
                this.OnPropertyChanged(nameof(this.EmptyStateMessage));
            }
        }

        private bool hasNewRecord = true;

        /// <summary>
        /// Starts true and is not changed anywhere in this class.
        /// </summary>
        public bool HasNewRecord
        {
            get => this.hasNewRecord;

            set
            {
                if (this.hasNewRecord == value)
                {
                    return;
                }

                this.hasNewRecord = value;
                this.OnPropertyChanged(nameof(this.HasNewRecord));
            }
        }

        /// <summary>
        /// Set from the "FolderName" or "DeepLinkLoad" navigation parameter. When set, loading goes
        /// by folder name instead of case id.
        /// </summary>
        private string folderName;

        public string FolderName
        {
            get => this.folderName;

            set
            {
                if (string.Equals(this.folderName, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.folderName = value;
                this.OnPropertyChanged(nameof(this.FolderName));
            }
        }

        private bool isselectedpressed;

        /// <summary>
        /// Flipped by SelectedTitleCommand and reset to false on every arrival at the page.
        /// </summary>
        public bool IsSelectedPressed
        {
            get => this.isselectedpressed;

            set
            {
                if (this.isselectedpressed == value)
                {
                    return;
                }

                this.SetProperty(ref this.isselectedpressed, value);
            }
        }

        private bool _inselectionmode;

        /// <summary>
        /// While true, tapping an item toggles its selection instead of opening the viewer. Reset
        /// to false on every arrival at the page.
        /// </summary>
        public bool InSelectionMode
        {
            get => this._inselectionmode;

            set
            {
                if (this._inselectionmode == value)
                {
                    return;
                }

                this.SetProperty(ref this._inselectionmode, value);
            }
        }

        private string _sortbtntext;

        /// <summary>
        /// Shows the translated "Sort" normally and "Cancel" while a search is active, and Sort
        /// uses IsSearching to choose which action to take.
        /// </summary>
        public string SortBtnText
        {
            get => this._sortbtntext;

            set
            {
                if (string.Equals(this._sortbtntext, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.SetProperty(ref this._sortbtntext, value);
            }
        }

        private bool _issearching;

        /// <summary>
        /// Set by SearchRecords and Clear, and cleared by Sort and by OnNavigatedTo.
        /// </summary>
        public bool IsSearching
        {
            get => this._issearching;

            set
            {
                if (this._issearching == value)
                {
                    return;
                }

                this.SetProperty(ref this._issearching, value);
            }
        }

        /// <summary>
        /// Opens the delete confirmation popup only when at least one file sits in the shared
        /// selection list. With nothing selected the tap does nothing.
        /// </summary>
        public ICommand DeleteCommand => new Command(async () =>
        {
            if (CacheStorageHelper.FilesList.Count > 0)
            {
                await this.popupNavigation.NavigateAsync("MedicalDeletePopUpPage");
            }
        });

        /// <summary>
        /// Like DeleteCommand, navigates only when CacheStorageHelper.FilesList holds at least one
        /// selected file; the list stays in the static helper for the next page to read.
        /// </summary>
        public ICommand MoveCommand => new Command(async () =>
        {
            if (CacheStorageHelper.FilesList.Count > 0)
            {
                await this._navigationService.NavigateAsync("MovingFilesPage");
            }
        });

        public ICommand SortCommandClicked => new Command(async () =>
        {
            await this.Sort();
        });

        private ToolbarItem toolbarItem;

        /// <summary>
        /// The Select/Cancel toolbar item created by AddToolbarItem. SelectedTitleCommand reads its
        /// Text, so the item must exist before that method runs.
        /// </summary>
        public ToolbarItem newItem
        {
            get => this.toolbarItem;

            set
            {
                if (object.Equals(this.toolbarItem, value))
                {
                    return;
                }

                this.toolbarItem = value;
                this.OnPropertyChanged(nameof(this.newItem));
            }
        }

        /// <summary>
        /// Switches selection mode by comparing the toolbar text with the translated "Select". If
        /// they match, the text becomes "Cancel" and selection mode turns on; otherwise the reverse
        /// happens. Every shown item's IsSelectedPressed is then flipped rather than set, so items
        /// and the view model's flag stay in step only if they started in step, as OnNavigatedTo
        /// ensures by resetting all of them to false.
        /// </summary>
        public void SelectedTitleCommand()
        {
            if (this.newItem.Text == this.translator1.GetTranslation("Select"))
            {
                this.newItem.Text = this.translator1.GetTranslation("Cancel");
                this.InSelectionMode = true;
            }
            else
            {
                this.newItem.Text = this.translator1.GetTranslation("Select");
                this.InSelectionMode = false;
            }

            foreach (var item in this.MedicalCaseRecords)
            {
                item.IsSelectedPressed = !item.IsSelectedPressed;
            }

            this.IsSelectedPressed = !this.IsSelectedPressed;
        }

        /// <summary>
        /// Disables the screen for the duration of the navigation to the add page and passes the
        /// current case id under the key "MedicalCaseId".
        /// </summary>
        public ICommand AddCommand => new Command(async () =>
        {
            this.UserCanAct = false;
            AppCenterHelper.AddTrackEvent("Start Creating a File");
            await this._navigationService.NavigateAsync(nameof(AddMedicalCaseRecord), new NavigationParameters
            {
                { nameof(this.MedicalCaseId), this.MedicalCaseId },
            });
            this.UserCanAct = true;
        });

        private Files selectedItem;

        /// <summary>
        /// Changing the selection also raises a change notice for ItemTappedCommand, so a binding
        /// re-reads it and gets a fresh command.
        /// </summary>
        public Files SelectedItem
        {
            get => this.selectedItem;

            set
            {
                if (object.Equals(this.selectedItem, value))
                {
                    return;
                }

                this.selectedItem = value;
                this.OnPropertyChanged(nameof(this.ItemTappedCommand));
                this.OnPropertyChanged(nameof(this.SelectedItem));
            }
        }

        /// <summary>
        /// The command parameter is not used; the tapped item is taken from SelectedItem, which the
        /// list binding must set before the command runs. The task returned by ItemTapped is not
        /// awaited here.
        /// </summary>
        public ICommand ItemTappedCommand => new Command<object>((e) =>
        {
            this.ItemTapped(this.SelectedItem);
        });

        /// <summary>
        /// Reloads by case id only, because no folder name is passed, even when the list was first
        /// loaded by folder name.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () =>
        {
            await this.GeMedicalCaseRecords();
        });

        /// <summary>
        /// The command parameter is cast with as, so anything other than a Files instance reaches
        /// OpenFile as null.
        /// </summary>
        public ICommand OpenFileCommand => new Command(async (item) =>
        {
            await this.OpenFile(item as Files);
        });

        /// <summary>
        /// Opens the rename popup with the current id and name under the keys "MedicalCaseId" and
        /// "MedicalCaseName".
        /// </summary>
        public ICommand EditMedicalCaseNameCommand => new Command(async () =>
        {
            await this.popupNavigation.NavigateAsync(nameof(EditMedicalCaseName), new NavigationParameters
            {
                { nameof(this.MedicalCaseId), this.MedicalCaseId },
                { nameof(this.MedicalCaseName), this.MedicalCaseName },
            });
        });

        /// <summary>
        /// Each read of this property, and of ClearCommand below, builds a new Command instance
        /// because the property is expression-bodied.
        /// </summary>
        public ICommand SearchRecordsCommand => new Command(() =>
        {
            this.SearchRecords();
        });

        public ICommand ClearCommand => new Command(() =>
        {
            this.Clear();
        });

        /// <summary>
        /// Profile id read from CacheStorageHelper at construction and sent with every fetch.
        /// </summary>
        private string currentAccountId;

        public string CurrentAccountId
        {
            get => this.currentAccountId;

            set
            {
                if (string.Equals(this.currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }

                this.currentAccountId = value;
                this.OnPropertyChanged(nameof(this.CurrentAccountId));
            }
        }

        /// <summary>
        /// ServiceManager is initialized before the account id is read and before any fetch. The
        /// shared selection list is reset here so earlier selections are dropped. The sort text is
        /// written to the field directly, so no change notice is raised for it.
        /// </summary>
        public MedicalCaseRecordsListViewModel(INavigationService navigation, IAuthService authService, IServiceHelper serviceHelper, IPopupPageNavigation navigation1, ITranslator translator)
            : base(navigation)
        {
            this._authService = authService;
            this.translator1 = translator;
            this.popupNavigation = navigation1;
            ServiceManager.Instance.ServiceManagerIntialization(serviceHelper);
            this.CurrentAccountId = CacheStorageHelper.SelectedProfileId();

            CacheStorageHelper.FilesList = new List<Files>();
            this.bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
            this._sortbtntext = this.translator1.GetTranslation("Sort");
            this.EmptyStateHeader = this.translator1.GetTranslation("NoDataYet");
            this.EmptyStateMessage = this.translator1.GetTranslation("MedicalRecordsEmptyStateDescription");
        }

        /// <summary>
        /// Does nothing while _page is null. Otherwise it replaces every toolbar item with a single
        /// Select item that runs SelectedTitleCommand.
        /// </summary>
        private void AddToolbarItem()
        {
            if (this._page != null)
            {
                this._page.ToolbarItems.Clear();
                this.newItem = new ToolbarItem
                {
                    AutomationId = "AddButton",
                    Text = this.translator1.GetTranslation("Select"),
                    Command = new Command(this.SelectedTitleCommand),
                };
                this._page.ToolbarItems.Add(this.newItem);
            }
        }

        private void ClearToolbarItem()
        {
            if (this._page != null)
            {
                this._page.ToolbarItems.Clear();
            }
        }

        private Microsoft.Maui.Controls.ContentPage _page;

        /// <summary>
        /// Handles the parameter keys in a fixed order: load by Guid case id, load by string case
        /// id, load by folder name, load by deep-link folder, reload on goBack, then reorder on
        /// SortData. Several loads can run on one arrival. The search and selection state is reset
        /// only after all of them, and the view model adds itself under "ClassName" before calling
        /// the base method.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("MedicalCaseId"))
            {
                var medicalCaseKey = parameters["MedicalCaseId"];
                // A Guid value takes this branch; a string value is handled by the next block,
                // where the as cast yields null for a Guid, so only one of the two id branches
                // fetches.
                if (medicalCaseKey is Guid)
                {
                    Guid medicalCaseId = (Guid)parameters["MedicalCaseId"];

                    if (parameters != null && parameters.ContainsKey("MedicalName"))
                    {
                        if (parameters["MedicalName"] is string medicalName)
                        {
                            // Overrides the translated empty-state text with fixed English, for
                            // example a MedicalName of "X-rays" gives "No X-rays yet".
                            this.EmptyStateHeader = "No " + medicalName + " yet";
                            this.EmptyStateMessage = "Tap D  to add";
                        }
                    }

                    if (parameters != null && parameters.ContainsKey("MedicalCaseName"))
                    {
                        if (parameters["MedicalCaseName"] is string medicalCaseName)
                        {
                            this.MedicalCaseName = medicalCaseName;
                        }
                    }

                    this.MedicalCaseId = medicalCaseId.ToString();
                    await this.GeMedicalCaseRecords();
                }
            }

            if (parameters != null && parameters.ContainsKey("MedicalCaseId"))
            {
                var medicalCaseIdString = parameters["MedicalCaseId"] as string;
                if (medicalCaseIdString != null)
                {
                    this.MedicalCaseId = medicalCaseIdString;
                    await this.GeMedicalCaseRecords();
                }
            }

            if (parameters != null && parameters.ContainsKey("FolderName"))
            {
                var folderName = parameters["FolderName"] as string;
                if (folderName != null)
                {
                    // A folder name also becomes the shown case name, and the fetch then goes by
                    // name instead of id.
                    this.MedicalCaseName = folderName;
                    this.FolderName = folderName;
                    await this.GeMedicalCaseRecords(this.FolderName);
                }
            }

            if (parameters != null && parameters.ContainsKey("DeepLinkLoad"))
            {
                if (parameters["DeepLinkLoad"] is string deepLinkName)
                {
                    if (deepLinkName != null)
                    {
                        this.FolderName = deepLinkName;
                        await this.GeMedicalCaseRecords(this.FolderName);
                    }
                }
            }

            // Reloads by case id only when "goBack" is the boolean true; false or a non-bool value
            // causes no reload.
            if (parameters != null && parameters.ContainsKey("goBack"))
            {
                var goBackQuery = parameters["goBack"];
                if (goBackQuery is bool)
                {
                    bool canGoBack = (bool)goBackQuery;
                    if (canGoBack)
                    {
                        await this.GeMedicalCaseRecords();
                    }
                }
            }

            if (parameters != null && parameters.ContainsKey("SortData"))
            {
                var sortByNumber = parameters["SortData"];
                if (sortByNumber is int)
                {
                    // 1 sorts by DisplayName ascending and 2 by DateOfRecord newest first. Any
                    // other number leaves the order unchanged. Both collections are replaced with
                    // new instances, so their setters raise change notices; the second line sorts
                    // the already-sorted first collection again.
                    switch ((int)sortByNumber)
                    {
                        case 1:
                            this.MedicalCaseRecords = new ObservableCollection<Files>(this.MedicalCaseRecords.OrderBy((mc) => mc.DisplayName));
                            this.SearchListRecords = new ObservableCollection<Files>(this.MedicalCaseRecords.OrderBy((mc) => mc.DisplayName));
                            break;

                        case 2:
                            this.MedicalCaseRecords = new ObservableCollection<Files>(this.MedicalCaseRecords.OrderByDescending((mc) => mc.DateOfRecord));
                            this.SearchListRecords = new ObservableCollection<Files>(this.MedicalCaseRecords.OrderByDescending((mc) => mc.DateOfRecord));
                            break;
                    }
                }
            }

            // Each arrival leaves search off, the sort text restored and no file selected, both in
            // the shared list and on each item's flags.
            this.SearchString = string.Empty;
            this.IsSearching = false;
            this.SortBtnText = this.translator1.GetTranslation("Sort");
            this.InSelectionMode = false;
            this.IsSelectedPressed = false;
            CacheStorageHelper.FilesList = new List<Files>();

            foreach (Files item in this.MedicalCaseRecords)
            {
                item.Selected = false;
                item.IsSelectedPressed = false;
            }

            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Passes itself under "ClassName" to the base handler. Any exception is reported to crash
        /// tracking instead of being thrown out of the async void method.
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
                AppCenterHelper.TrackCrashes(ex, nameof(MedicalCaseRecordsListViewModel), nameof(this.OnNavigatedFrom));
            }
        }

        /// <summary>
        /// While searching, the button acts as cancel: it clears the search text and flags without
        /// opening the sort popup. Otherwise it opens the sort popup, and the chosen order comes
        /// back later as the "SortData" parameter.
        /// </summary>
        private async Task Sort()
        {
            AppCenterHelper.AddTrackEvent("Sort Clicked From Medical Record List View");
            if (!this.IsSearching)
            {
                await this.popupNavigation.NavigateAsync("SortPopup");
            }
            else
            {
                this.SearchString = string.Empty;
                this.IsSearching = false;
                this.SortBtnText = this.translator1.GetTranslation("Sort");
            }
        }

        /// <summary>
        /// Loads by case id when folderName is null or empty, and by folder name otherwise. A null
        /// response marks the list as empty but keeps the items already shown. A non-null response
        /// replaces both collections with the same instances in the order the service returned
        /// them. Exceptions are reported to crash tracking.
        /// </summary>
        private async Task GeMedicalCaseRecords(string folderName = null)
        {
            try
            {
                Files[] resp;

                if (string.IsNullOrEmpty(folderName))
                {
                    resp = await ServiceManager.Instance.MedicalRecordService.GetMedicalFiles(this.CurrentAccountId, this.MedicalCaseId.ToString());
                }
                else
                {
                    resp = await ServiceManager.Instance.MedicalRecordService.GetMedicalFilesByName(this.CurrentAccountId, folderName);
                }

                if (resp == null)
                {
                    this.UserCanAct = true;
                    this.HasMedicalCaseRecords = false;
                    return;
                }

                this.MedicalCaseRecords.Clear();
                this.SearchListRecords.Clear();

                foreach (var item in resp)
                {
                    // Only items with a non-blank PreviewUri have IsNoPreview changed, to false;
                    // the others keep the value they arrived with.
                    if (!string.IsNullOrWhiteSpace(item.PreviewUri))
                    {
                        item.IsNoPreview = false;
                    }

                    this.MedicalCaseRecords.Add(item);
                    this.SearchListRecords.Add(item);
                }

                // For example 3 returned files give true, and an empty array gives false, which
                // shows the empty-state text.
                this.HasMedicalCaseRecords = this.MedicalCaseRecords.Count != 0;

                this.UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MedicalCaseRecordsListViewModel), nameof(this.GeMedicalCaseRecords));
            }
        }

        /// <summary>
        /// Rebuilds the shown list from the full copy, keeping the items whose DisplayName contains
        /// SearchString, compared in lower case. For example "scan" matches "CT Scan.pdf", and an
        /// empty search string matches every item. A null DisplayName throws inside the loop, and
        /// the exception is reported to crash tracking.
        /// </summary>
        private void SearchRecords()
        {
            try
            {
                this.UserCanAct = false;
                this.SortBtnText = this.translator1.GetTranslation("Cancel");
                this.IsSearching = true;
                this.MedicalCaseRecords.Clear();
                foreach (var item in this.SearchListRecords.Where(x => x.DisplayName.ToLowerInvariant().Contains(this.SearchString.ToLowerInvariant())))
                {
                    this.MedicalCaseRecords.Add(item);
                }

                this.UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MedicalCaseRecordsListViewModel), nameof(this.SearchRecords));
            }
        }

        /// <summary>
        /// Applies the same filter as SearchRecords using the current SearchString and sets the
        /// same search state, but does not touch UserCanAct and catches no exceptions.
        /// </summary>
        private void Clear()
        {
            this.SortBtnText = this.translator1.GetTranslation("Cancel");
            this.IsSearching = true;
            this.MedicalCaseRecords.Clear();
            foreach (var item in this.SearchListRecords.Where(x => x.DisplayName.ToLowerInvariant().Contains(this.SearchString.ToLowerInvariant())))
            {
                this.MedicalCaseRecords.Add(item);
            }
        }

        /// <summary>
        /// Outside selection mode it opens the viewer with the tapped file and the shown
        /// collection, which may be filtered. In selection mode it only toggles the file's
        /// selection.
        /// </summary>
        private async Task ItemTapped(Files file)
        {
            this.UserCanAct = false;
            if (!this.InSelectionMode)
            {
                await this._navigationService.NavigateAsync("MedicalViewerPage", new NavigationParameters
                {
                    { "SelectedFile", file },
                    { "MedicalItems", this.MedicalCaseRecords },
                });
            }
            else
            {
                this.SelectedAction(file);
            }

            this.UserCanAct = true;
        }

        /// <summary>
        /// Flips the item's Selected flag and keeps the shared static list in step: the item is
        /// added when it becomes selected and removed when it is deselected. The delete and move
        /// commands read that list.
        /// </summary>
        private void SelectedAction(Files selectedObject)
        {
            selectedObject.Selected = !selectedObject.Selected;
            if (selectedObject.Selected)
            {
                CacheStorageHelper.FilesList.Add(selectedObject);
            }
            else
            {
                CacheStorageHelper.FilesList.Remove(selectedObject);
            }
        }

        /// <summary>
        /// Only lowers and raises UserCanAct. The record argument is not used.
        /// </summary>
        private async Task OpenFile(Files record)
        {
            try
            {
                this.UserCanAct = false;

                this.UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(MedicalCaseRecordsListViewModel), nameof(this.OpenFile));
                this.UserCanAct = true;
            }
        }
    }
}
