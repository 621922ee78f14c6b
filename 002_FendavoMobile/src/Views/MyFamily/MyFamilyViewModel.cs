/*
 * Drives a family management page. On navigation it fetches the persons in the "MyFamily" scope
 * from the person service. It works out whether the signed-in account is the family manager, then
 * sorts the persons into three bindable lists: managers and admins, members that have a B2C id,
 * and sub-profiles that do not. It also computes a pixel height for each list.
 * IsCurrentAccountManager must be set before RefreshPersonsList runs, because every row's
 * accessibility reads it. FamilyManagerId is found during that refresh and is passed on by the add
 * popup and by the tap navigation.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.PersonsServices;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Prism.Mvvm;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using FormsSeparatorVisibility = Microsoft.Maui.Controls.SeparatorVisibility;

namespace Fendavo.Mobile.Views.MyFamily
{
    /// <summary>
    /// Raises its own PropertyChanged event through OnPropertyChanged. Nearly every property setter
    /// here returns early when the new value equals the stored one, so bindings are notified only
    /// on a real change.
    /// </summary>
    public class MyFamilyViewModel : ViewModelBase, INotifyPropertyChanged
    {
        readonly IPageDialogService _pageDialogService;
        private readonly IServiceHelper _serviceHelper;
        /// <summary>
        /// Used only by AddMemberOrProfile, to open the add page through the popup navigation
        /// service instead of the page navigation service.
        /// </summary>
        readonly IPopupPageNavigation popupNavigation;
        /// <summary>
        /// Built in the constructor from the same navigation service as the page, and public so the
        /// page can bind its bottom bar to it.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

        string reloadURL = string.Empty;
        public WebView networkWebView;
        public WebView familyWebView;

        #region Property Changed Methods

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the caller's name only when no argument is passed. The setters
        /// in this class pass nameof explicitly, while SetProperty relies on the caller name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The static Equals(object, object) treats two nulls as equal and compares boxed value
        /// types by value. When the values are equal it returns false and raises no event.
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

        #endregion

        private bool isMasterAccount;

        public bool IsMasterAccount
        {
            get => isMasterAccount;
            set
            {
                if (isMasterAccount == value)
                {
                    return;
                }

                isMasterAccount = value;
                OnPropertyChanged(nameof(IsMasterAccount));
            }
        }

        private string _loggedInId;

        /// <summary>
        /// Filled once in the constructor from the cached signed-in account id. RefreshPersonsList
        /// compares each person's accountId with it to find the viewer's own entry.
        /// </summary>
        public string LoggedInAccountId
        {
            get => _loggedInId;
            set
            {
                if (string.Equals(_loggedInId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _loggedInId = value;
                OnPropertyChanged(nameof(LoggedInAccountId));
            }
        }

        private string _currentAccountId;

        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }

        private bool _isFamilyFeatureEnableForUser = true;

        public bool IsFamilyFeatureEnableForUser
        {
            get => _isFamilyFeatureEnableForUser;
            set
            {
                if (_isFamilyFeatureEnableForUser == value)
                {
                    return;
                }

                _isFamilyFeatureEnableForUser = value;
                OnPropertyChanged(nameof(IsFamilyFeatureEnableForUser));
            }
        }

        /// <summary>
        /// Loaded from AuthService at the start of every OnNavigatedTo, before any family reload.
        /// </summary>
        public Models.User currentUser;

        private Models.User _currentAccount;
        public Models.User CurrentAccount
        {
            get => _currentAccount;
            set
            {
                if (Equals(_currentAccount, value))
                {
                    return;
                }

                _currentAccount = value;
                OnPropertyChanged(nameof(CurrentAccount));
            }
        }

        private string _membercount = "1/10";

        public string MemberCount
        {
            get => _membercount;
            set
            {
                if (string.Equals(_membercount, value, StringComparison.Ordinal))
                {
                    return;
                }

                _membercount = value;
                OnPropertyChanged(nameof(MemberCount));
            }
        }

        private bool _ispending;

        public bool IsPending
        {
            get => _ispending;
            set
            {
                if (_ispending == value)
                {
                    return;
                }

                _ispending = value;
                OnPropertyChanged(nameof(IsPending));
            }
        }

        /// <summary>
        /// Height for the members list, set by RefreshPersonsList at 55 units per row.
        /// </summary>
        private float _memberListHeight = 0;
        public float MemberListHeight
        {
            get => _memberListHeight;
            set
            {
                if (_memberListHeight == value)
                {
                    return;
                }

                _memberListHeight = value;
                OnPropertyChanged(nameof(MemberListHeight));
            }
        }

        /// <summary>
        /// Height for the sub-profiles list, set by RefreshPersonsList at 54 units per row.
        /// </summary>
        private float _noEmailmemberListHeight = 0;
        public float NoEmailMemberListHeight
        {
            get => _noEmailmemberListHeight;
            set
            {
                if (_noEmailmemberListHeight == value)
                {
                    return;
                }

                _noEmailmemberListHeight = value;
                OnPropertyChanged(nameof(NoEmailMemberListHeight));
            }
        }

        /// <summary>
        /// The backing field is named _membersListHeight, but it holds the managers list height (54
        /// units per manager row).
        /// </summary>
        private float _membersListHeight = 0;
        public float ManagerListHeight
        {
            get => _membersListHeight;
            set
            {
                if (_membersListHeight == value)
                {
                    return;
                }

                _membersListHeight = value;
                OnPropertyChanged(nameof(ManagerListHeight));
            }
        }

        /// <summary>
        /// Default when the managers list has two or more rows, None otherwise, so a single manager
        /// row shows no separator line.
        /// </summary>
        private FormsSeparatorVisibility _isManagerSeparatorVisibile;

        public FormsSeparatorVisibility IsManagerSeparatorVisibile
        {
            get => _isManagerSeparatorVisibile;
            set
            {
                if (_isManagerSeparatorVisibile == value)
                {
                    return;
                }

                _isManagerSeparatorVisibile = value;
                OnPropertyChanged(nameof(IsManagerSeparatorVisibile));
            }
        }

        #region Commands

        /// <summary>
        /// The getter builds a new Command on every read and ignores the command parameter. Execute
        /// returns as soon as the async lambda hits its first await.
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return new Command(async (item) =>
                {
                    await AddMemberOrProfile();
                });
            }
        }

        /// <summary>
        /// Refetches the whole family from the server, which rebuilds all three lists when the
        /// result is not empty.
        /// </summary>
        public ICommand RefreshCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await GetAllFamilyMembers();
                });
            }
        }

        #endregion

        #region On tap Commands

        private FamilyProfilesModel _selectedItem;
        /// <summary>
        /// Raising a change for ManagerAccountCommand makes a binding read that property again and
        /// get a new Command. The command reads SelectedItem when it runs, not its parameter.
        /// </summary>
        public FamilyProfilesModel SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (_selectedItem == value)
                    return;
                _selectedItem = value;
                OnPropertyChanged(nameof(ManagerAccountCommand));
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        /// <summary>
        /// The parameter e is ignored; the tapped row reaches this command only through
        /// SelectedItem.
        /// </summary>
        public ICommand ManagerAccountCommand => new Command<object>((e) =>
        {
            ManagerAccountTapped(SelectedItem);
        });

        private FamilyProfilesModel _selectedItemMember;
        /// <summary>
        /// Works like SelectedItem, but for the members list and MemberAccountCommand.
        /// </summary>
        public FamilyProfilesModel SelectedItemMember
        {
            get => _selectedItemMember;
            set
            {
                if (_selectedItemMember == value)
                    return;
                _selectedItemMember = value;
                OnPropertyChanged(nameof(MemberAccountCommand));
                OnPropertyChanged(nameof(SelectedItemMember));
            }
        }

        public ICommand MemberAccountCommand => new Command<object>((e) =>
        {
            MemberAccountTapped(SelectedItemMember);
        });

        /// <summary>
        /// Works like SelectedItem, but for the sub-profiles list and ProfileAccountCommand.
        /// </summary>
        private FamilyProfilesModel _selectedItemProfile;
        public FamilyProfilesModel SelectedItemProfile
        {
            get => _selectedItemProfile;
            set
            {
                if (_selectedItemProfile == value)
                    return;
                _selectedItemProfile = value;
                OnPropertyChanged(nameof(ProfileAccountCommand));
                OnPropertyChanged(nameof(SelectedItemProfile));
            }
        }

        public ICommand ProfileAccountCommand => new Command<object>((e) =>
        {
            ProfileTapped(SelectedItemProfile);
        });
        #endregion

        /// <summary>
        /// Holds the raw persons from the last non-empty load. It is replaced as a whole, so the
        /// Equals check compares references.
        /// </summary>
        private IEnumerable<PersonModel> _persons = new ObservableCollection<PersonModel>();
        public IEnumerable<PersonModel> _oPersons
        {
            get => _persons;
            set
            {
                if (Equals(_persons, value))
                {
                    return;
                }

                _persons = value;
                OnPropertyChanged(nameof(_oPersons));
            }
        }

        #region Properties

        private string _familyManagerAccountId;

        /// <summary>
        /// Set by RefreshPersonsList to the account id of the first manager row whose relation is
        /// "FamilyManager". Admin rows are never chosen, and the value is null when no such row
        /// exists.
        /// </summary>
        public string FamilyManagerId
        {
            get => _familyManagerAccountId;
            set
            {
                if (string.Equals(_familyManagerAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _familyManagerAccountId = value;
                OnPropertyChanged(nameof(FamilyManagerId));
            }
        }

        public string ChildUsedLicense = string.Empty;

        public string ChildTotalLicense = string.Empty;

        private string _usedsubscriptions;

        /// <summary>
        /// SetProperty is called without a name, so CallerMemberName makes the event carry
        /// "UsedSubscriptions".
        /// </summary>
        public string UsedSubscriptions
        {
            get => _usedsubscriptions;
            set
            {
                if (string.Equals(_usedsubscriptions, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _usedsubscriptions, value);
            }
        }

        private string _totalsubscriptions;

        public string TotalSubscriptions
        {
            get => _totalsubscriptions;
            set
            {
                if (string.Equals(_totalsubscriptions, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _totalsubscriptions, value);
            }
        } 
        #endregion

        private ObservableCollection<FamilyProfilesModel> _familyMembersList = new ObservableCollection<FamilyProfilesModel>();
        public ObservableCollection<FamilyProfilesModel> FamilyMembersList
        {
            get => _familyMembersList;
            set
            {
                if (Equals(_familyMembersList, value))
                {
                    return;
                }

                _familyMembersList = value;
                OnPropertyChanged(nameof(FamilyMembersList));
            }
        }

        private bool _loading;
        /// <summary>
        /// True while GetAllFamilyMembers runs. That method resets it on both the success path and
        /// the catch path.
        /// </summary>
        public bool Loading
        {
            get => _loading;
            set
            {
                if (_loading == value)
                {
                    return;
                }

                SetProperty(ref _loading, value);
            }
        }

        private ObservableCollection<FamilyProfilesModel> _familyProfilesList = new ObservableCollection<FamilyProfilesModel>();
        public ObservableCollection<FamilyProfilesModel> FamilyProfilesList
        {
            get => _familyProfilesList;
            set
            {
                if (Equals(_familyProfilesList, value))
                {
                    return;
                }

                _familyProfilesList = value;
                OnPropertyChanged(nameof(FamilyProfilesList));
            }
        }

        private ObservableCollection<PersonModel> _Profiles = new ObservableCollection<PersonModel>();
        public ObservableCollection<PersonModel> oProfiles
        {
            get => _Profiles;
            set
            {
                if (Equals(_Profiles, value))
                {
                    return;
                }

                _Profiles = value;
                OnPropertyChanged(nameof(oProfiles));
            }
        }

        private ObservableCollection<FamilyProfilesModel> _familyManagersList = new ObservableCollection<FamilyProfilesModel>();
        public ObservableCollection<FamilyProfilesModel> FamilyManagersList
        {
            get => _familyManagersList;
            set
            {
                if (Equals(_familyManagersList, value))
                {
                    return;
                }

                _familyManagersList = value;
                OnPropertyChanged(nameof(FamilyManagersList));
            }
        }

        private readonly IAuthService AuthService;
        private readonly IDateTimeFormat dateTimeFormat1;

        /// <summary>
        /// The signed-in account id is read once here. Every later comparison in this instance uses
        /// this cached value.
        /// </summary>
        public MyFamilyViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1, IPopupPageNavigation navigation) : base(navigationService)
        {
            this.AuthService = authService;
            this.dateTimeFormat1 = dateTimeFormat1;
            this.popupNavigation = navigation;
            LoggedInAccountId = CacheStorageHelper.SignedInInAccountId();
            this.bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
        }

        private bool _isCurrentAccountManager;

        /// <summary>
        /// True only when the signed-in person's relation is exactly "FamilyManager". An "Admin"
        /// relation, or no matching person, leaves it false.
        /// </summary>
        public bool IsCurrentAccountManager
        {
            get => _isCurrentAccountManager;
            set
            {
                if (_isCurrentAccountManager == value)
                {
                    return;
                }

                _isCurrentAccountManager = value;
                OnPropertyChanged(nameof(IsCurrentAccountManager));
            }
        }

        #region OnNavigatedTo, OnNavigatingTo, OnNavigatedFrom

        /// <summary>
        /// The method is async void, so every failure must be caught inside it. Three independent
        /// checks can each trigger a full reload: a non-empty "DeepLinkLoad" string, a "LoadFamily"
        /// value of true, and a non-null "PersonModel". If the parameters carry two of these keys,
        /// the family is loaded twice in sequence. A "LoadFamily" of false on its own loads
        /// nothing.
        /// </summary>
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // The view model adds itself under "ClassName" before calling the base method, so
                // the base class can read it from the parameters.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);

                currentUser = await AuthService.GetCurrentAccountBasicsAsync();

                if (parameters != null)
                {
                    if (parameters.ContainsKey("DeepLinkLoad"))
                    {
                        string deepLinkLoad = parameters["DeepLinkLoad"] as string;

                        if (deepLinkLoad != null && !string.IsNullOrEmpty(deepLinkLoad))
                        {
                            await GetAllFamilyMembers();
                        }
                    }
                }

                if (parameters != null)
                {
                    if (parameters.ContainsKey("LoadFamily"))
                    {
                        // The type test stops a non-bool value from throwing on the cast; any
                        // other type is ignored.
                        if (parameters["LoadFamily"] is bool)
                        {
                            bool refresh = (bool)parameters["LoadFamily"];

                            if (refresh)
                            {
                                await GetAllFamilyMembers();
                            }
                        }
                    }
                }

                if (parameters != null)
                {
                    if (parameters.ContainsKey("PersonModel"))
                    {
                        // The as cast yields null for a value of any other type, and the null
                        // check then skips the reload.
                        PersonModel _personModel = parameters["PersonModel"] as PersonModel;

                        if (_personModel != null && _personModel != null)
                        {
                            //Accesss list is crated inside GetAllFamilyMemebers
                            await GetAllFamilyMembers();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MyFamilyViewModel", "OnNavigatedTo");
            }
        }

        /// <summary>
        /// Marked async but awaits nothing, so it completes before returning. It only tags the
        /// parameters with this instance and calls the base method.
        /// </summary>
        async public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);

                base.OnNavigatedFrom(parameters);

            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MyFamilyViewModel", "OnNavigatedFrom");
            }
        }
        #endregion

        /// <summary>
        /// Passes the current FamilyManagerId to the popup. Before any load has found a manager,
        /// that value is null.
        /// </summary>
        private async Task AddMemberOrProfile()
        {
            try
            {
                await popupNavigation.NavigateAsync("AddFamilyMemberAndProfile", new NavigationParameters()
                {
                   {"FamilyManagerId",FamilyManagerId }
                });
            }
            catch (Exception ex)
            {
                Loading = false;
                AppCenterHelper.TrackCrashes(ex, "MyFamilyViewModel", "AddMemberOrProfile");
            }
        }

        /// <summary>
        /// Calls the service with the fixed scope "MyFamily". When the result is null or has no
        /// persons, the lists from the previous load stay as they are and only Loading is reset.
        /// </summary>
        private async Task GetAllFamilyMembers()
        {
            try
            {
                Loading = true;
                FamilyManagementModel results = await ServiceManager.Instance.PersonService.GetFamilyMemberByScope("MyFamily");
                if (results != null)
                {
                    if (results.persons.Count > 0)
                    {
                        // Finds the first person whose accountId equals the cached signed-in id,
                        // or null if there is none.
                        PersonModel currentPerson = results.persons.Where(op => op.accountId == LoggedInAccountId).FirstOrDefault();
                        // Example: a relation of "FamilyManager" gives true, while "Admin", a null
                        // relation or no matching person gives false. This runs before the refresh
                        // because each row's accessibility depends on it.
                        IsCurrentAccountManager = currentPerson?.relation != null ? currentPerson.relation == "FamilyManager" ? true : false : false;
                        // The setter raises a change for _oPersons. The refresh then gets a List
                        // copy of it.
                        _oPersons = results.persons;
                        await RefreshPersonsList(_oPersons.ToList());
                    }
                }
                Loading = false;
            }
            catch (Exception ee)
            {
                Loading = false;
                AppCenterHelper.TrackCrashes(ee, "MyFamilyViewModel", "GetAllFamilyMembers");
            }
        }

        #region UI events

        /// <summary>
        /// Runs from ManagerAccountCommand without being awaited. It navigates only for rows marked
        /// accessible, passing the row, the manager id and a List copy of the managers list.
        /// MemberAccountTapped and ProfileTapped below do the same and differ only in their crash
        /// tag.
        /// </summary>
        private async void ManagerAccountTapped(FamilyProfilesModel item)
        {
            try
            {
                if (item.IsAccessibleProfile)
                {
                    await _navigationService.NavigateAsync("MemberAccessDetails", new NavigationParameters() {
                     { "FamilyMemberAccess",item },
                     { "FamilyManagerId", FamilyManagerId },
                     { "Managers", FamilyManagersList.ToList() } });
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MyFamilyViewModel", "ManagerAccountTapped");
            }
        }

        private async void MemberAccountTapped(FamilyProfilesModel item)
        {
            try
            {
                if (item.IsAccessibleProfile)
                {
                    await _navigationService.NavigateAsync("MemberAccessDetails", new NavigationParameters() {
                     { "FamilyMemberAccess",item },
                     { "FamilyManagerId", FamilyManagerId },
                     { "Managers", FamilyManagersList.ToList() } });
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MyFamilyViewModel", "MemberAccountTapped");
            }
        }

        private async void ProfileTapped(FamilyProfilesModel item)
        {
            try
            {
                if (item.IsAccessibleProfile)
                {
                    await _navigationService.NavigateAsync("MemberAccessDetails", new NavigationParameters() {
                     { "FamilyMemberAccess",item },
                     { "FamilyManagerId", FamilyManagerId },
                     { "Managers", FamilyManagersList.ToList() } });
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MyFamilyViewModel", "ProfileTapped");
            }
        }

        #endregion

        /// <summary>
        /// Each of the three lists is replaced by a new collection instead of being cleared, so
        /// each property raises its own change event. The cached manager flag is cleared first and
        /// set again only if the signed-in account is among the managers or admins. Sorting goes by
        /// relation and B2C id. A manager or admin with an empty B2C id also matches the
        /// sub-profile filter, and a person with relation "Me" and a B2C id matches none of the
        /// three filters.
        /// </summary>
        async Task RefreshPersonsList(List<PersonModel> personList)
        {
            try
            {
                #region Family Mangers

                FamilyManagersList = new ObservableCollection<FamilyProfilesModel>();
                FamilyMembersList = new ObservableCollection<FamilyProfilesModel>();
                FamilyProfilesList = new ObservableCollection<FamilyProfilesModel>();

                CacheStorageHelper.IsCurrentProfileIsFamilyManager = false;

                // A ToList copy of the filtered persons is taken before the loop adds rows.
                foreach (var person in personList.Where(op => op.relation == "FamilyManager" || op.relation == "Admin").ToList())
                {
                    //Family Manager and admin
                    if (!string.IsNullOrEmpty(person.firstName) || !string.IsNullOrEmpty(person.lastName) ||
                    !string.IsNullOrEmpty(person.fullName) || !string.IsNullOrEmpty(person.relation))
                    {
                        FamilyProfilesModel familyManagers = new FamilyProfilesModel
                        {
                            FullName =  person.FullName != null ? char.ToUpper(person.FullName.First()) + person.FullName.Substring(1) : string.Empty,
                            ImageUri = person.photoUri,
                            Email = person.email,
                            FamilyMemberAccountId = person.accountId,
                        };

                        // The server grants access only with accessStatus "1"; any other value or
                        // null denies it.
                        if (person.accessStatus == "1")
                        {
                            familyManagers.IsAccessibleProfile = true;
                        }
                        else
                        {
                            familyManagers.IsAccessibleProfile = false;
                        }

                        // Managers may open every row, and anyone may open their own row. Example:
                        // with accessStatus "0", a viewer who is not the manager and a different
                        // account id, the row stays inaccessible.
                        if (IsCurrentAccountManager || familyManagers.FamilyMemberAccountId == LoggedInAccountId)
                        {
                            familyManagers.IsAccessibleProfile = true;
                        }

                        familyManagers.Relation = person.relation;
                        // InvitationStatus is copied only when it is "Pending". Its setter then
                        // also turns InvitationColor to "Red"; other statuses leave both unset.
                        if (person.invitationStatus == "Pending")
                        {
                            familyManagers.InvitationStatus = person.invitationStatus;
                        }
                        familyManagers.B2CId = person.b2CId;
                        // Records in the cache that the signed-in account is a manager or an
                        // admin, not only a family manager.
                        if (person.accountId == LoggedInAccountId)
                        {
                            CacheStorageHelper.IsCurrentProfileIsFamilyManager = true;
                        }
                        FamilyManagersList.Add(familyManagers);
                    }
                }
                // Each manager row counts as 44 units plus 10 units of spacing. Example: 3
                // managers give 3 × 54 = 162.
                ManagerListHeight = ((44 * FamilyManagersList.Count) + (10 * FamilyManagersList.Count));

                if (FamilyManagersList.Count >= 2)
                {
                    IsManagerSeparatorVisibile = FormsSeparatorVisibility.Default;
                }
                else
                {
                    IsManagerSeparatorVisibile = FormsSeparatorVisibility.None;
                }
                // FirstOrDefault with the null-conditional yields null when no row has relation
                // "FamilyManager", for example when only admins exist.
                FamilyManagerId = FamilyManagersList.Where(op => op.Relation == "FamilyManager").FirstOrDefault()?.FamilyMemberAccountId;
                #endregion

                #region Family Members

                // Members are persons whose B2C id is neither empty nor the compared all-zero
                // literal, and whose relation is not FamilyManager, Me or Admin.
                foreach (var person in personList.Where(op => !string.IsNullOrEmpty(op.b2CId)
                                        && op.b2CId != "00000000-0000-0000-0000-000000000000"
                                        && op.relation != "FamilyManager"
                                        && op.relation != "Me"
                                        && op.relation != "Admin").ToList())
                {
                    if (!string.IsNullOrEmpty(person.firstName) || !string.IsNullOrEmpty(person.lastName) ||
                   !string.IsNullOrEmpty(person.fullName) || !string.IsNullOrEmpty(person.relation))
                    {
                        // Same row construction and access rules as the managers loop, except that
                        // the relation is forced below.
                        FamilyProfilesModel familyMembers = new FamilyProfilesModel
                        {
                            FullName = person.FullName != null ? char.ToUpper(person.FullName.First()) + person.FullName.Substring(1) : string.Empty,
                            ImageUri = person.photoUri,
                            Email = person.email,
                            FamilyMemberAccountId = person.accountId,
                        };

                        if (person.accessStatus == "1")
                        {
                            familyMembers.IsAccessibleProfile = true;
                        }
                        else
                        {
                            familyMembers.IsAccessibleProfile = false;
                        }

                        if (IsCurrentAccountManager || familyMembers.FamilyMemberAccountId == LoggedInAccountId)
                        {
                            familyMembers.IsAccessibleProfile = true;
                        }

                        // The server's relation is replaced by "FamilyMember" whatever it was.
                        familyMembers.Relation = "FamilyMember";
                        if (person.invitationStatus == "Pending")
                        {
                            familyMembers.InvitationStatus = person.invitationStatus;
                        }
                        familyMembers.B2CId = person.b2CId;
                        FamilyMembersList.Add(familyMembers);
                    }
                }
                // Member rows count 45 units plus 10 spacing, one more than the other lists.
                // Example: 4 members give 4 × 55 = 220.
                MemberListHeight = ((45 * FamilyMembersList.Count) + (10 * FamilyMembersList.Count));
                #endregion

                #region Family Profiles

                // Sub-profiles are persons whose B2C id is empty, null or equal to the compared
                // all-zero literal, whatever their relation.
                foreach (var person in personList.Where(op => string.IsNullOrEmpty(op.b2CId)
                                        || op.b2CId == "00000000-0000-0000-0000-000000000000").ToList())
                {
                    if (!string.IsNullOrEmpty(person.firstName) || !string.IsNullOrEmpty(person.lastName) ||
                   !string.IsNullOrEmpty(person.fullName) || !string.IsNullOrEmpty(person.relation))
                    {
                        // Unlike the other lists, no Email is copied and no invitation status is
                        // set for sub-profile rows.
                        FamilyProfilesModel familyProfiles = new FamilyProfilesModel
                        {
                            FullName =  person.FullName != null ? char.ToUpper(person.FullName.First()) + person.FullName.Substring(1) : string.Empty,
                            ImageUri = person.photoUri,
                            FamilyMemberAccountId = person.accountId,
                        };

                        if (person.accessStatus == "1")
                        {
                            familyProfiles.IsAccessibleProfile = true;
                        }
                        else
                        {
                            familyProfiles.IsAccessibleProfile = false;
                        }

                        if (IsCurrentAccountManager || familyProfiles.FamilyMemberAccountId == LoggedInAccountId)
                        {
                            familyProfiles.IsAccessibleProfile = true;
                        }

                        // The relation is forced to "SubProfile". The B2C id is still copied, so
                        // it may be null, empty or the all-zero literal.
                        familyProfiles.Relation = "SubProfile";
                        familyProfiles.B2CId = person.b2CId;
                        FamilyProfilesList.Add(familyProfiles);
                    }
                }
                // Uses 54 units per row. Example: 2 sub-profiles give 2 × 54 = 108.
                NoEmailMemberListHeight = ((44 * FamilyProfilesList.Count) + (10 * FamilyProfilesList.Count));

                #endregion

            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MyFamilyViewModel", "RefreshPersonsList");
            }
        }

        #region FamilyProfilesModel
        /// <summary>
        /// A bindable row used by all three lists. Its setters skip values that are equal by
        /// ordinal string comparison, so case differences count as changes.
        /// </summary>
        public class FamilyProfilesModel : BindableBase
        {
            private string _relation;
            public string Relation
            {
                get => _relation;
                set
                {
                    if (string.Equals(_relation, value, StringComparison.Ordinal))
                        return;

                    _relation = value;
                    OnPropertyChanged(nameof(Relation));
                }
            }

            private string _fullname;
            public string FullName
            {
                get => _fullname;
                set
                {
                    if (string.Equals(_fullname, value, StringComparison.Ordinal))
                        return;

                    _fullname = value;
                    OnPropertyChanged(nameof(FullName));
                }
            }

            private string _imageUri;
            public string ImageUri
            {
                get => _imageUri;
                set
                {
                    if (string.Equals(_imageUri, value, StringComparison.Ordinal))
                        return;

                    _imageUri = value;
                    OnPropertyChanged(nameof(ImageUri));
                }
            }

            private string _email;
            public string Email
            {
                get => _email;
                set
                {
                    if (string.Equals(_email, value, StringComparison.Ordinal))
                        return;

                    _email = value;
                    OnPropertyChanged(nameof(Email));
                }
            }

            private string _familyMemberAccountId;
            public string FamilyMemberAccountId
            {
                get => _familyMemberAccountId;
                set
                {
                    if (string.Equals(_familyMemberAccountId, value, StringComparison.Ordinal))
                        return;

                    _familyMemberAccountId = value;
                    OnPropertyChanged(nameof(FamilyMemberAccountId));
                }
            }

            private string _invationstatus;

            /// <summary>
            /// When the value is "Pending", InvitationColor is set to "Red" before the status
            /// itself changes. No other value resets the colour, so once red it stays red unless
            /// InvitationColor is set directly.
            /// </summary>
            public string InvitationStatus
            {
                get => _invationstatus;
                set
                {
                    if (string.Equals(_invationstatus, value, StringComparison.Ordinal))
                        return;
                    if (value == "Pending")
                    {
                        InvitationColor = "Red";
                    }
                    SetProperty(ref _invationstatus, value);
                }
            }

            private bool _isAccessibleProfile;

            public bool IsAccessibleProfile
            {
                get => _isAccessibleProfile;
                set
                {
                    if (_isAccessibleProfile == value)
                        return;

                    _isAccessibleProfile = value;
                    OnPropertyChanged(nameof(IsAccessibleProfile));
                }
            }

            private string _invitationcolor;

            /// <summary>
            /// Written by the InvitationStatus setter; the change is raised through BindableBase's
            /// SetProperty.
            /// </summary>
            public string InvitationColor
            {
                get => _invitationcolor;
                set
                {
                    if (string.Equals(_invitationcolor, value, StringComparison.Ordinal))
                        return;

                    SetProperty(ref _invitationcolor, value);
                }
            }

            private string _b2CId;
            /// <summary>
            /// Copied from the person's b2CId, including the empty or all-zero values that put a
            /// row in the sub-profiles list.
            /// </summary>
            public string B2CId
            {
                get => _b2CId;
                set
                {
                    if (string.Equals(_b2CId, value, StringComparison.Ordinal))
                        return;

                    _b2CId = value;
                    OnPropertyChanged(nameof(B2CId));
                }
            }
        }

        #endregion
    }

}
