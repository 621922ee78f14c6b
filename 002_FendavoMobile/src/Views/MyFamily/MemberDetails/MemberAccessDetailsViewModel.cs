/*
 * Shows one family member's access details. On navigation it reads the selected manager id, the
 * list of family managers and the member's profile from the Prism parameters, then fetches that
 * member's privacy-access list from the person service and turns each returned person into a row
 * with an access flag. From the row count it derives the list height and separator style. From
 * whether the signed-in profile is a family manager, and from the member's relation, B2CId and
 * invitation status, it decides which add/upgrade and remove/leave buttons appear and what
 * translated text they carry. The two commands open popups chosen from the same member data and
 * button text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fendavo.Mobile.ViewModels;
using Prism.Navigation;
using MyFamilyViewModel = Fendavo.Mobile.Views.MyFamily.MyFamilyViewModel;
using Microsoft.Extensions.Logging;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Fendavo.Mobile.Views.MyFamily.MemberDetails
{
    /// <summary>
    /// View model for the member access details page. It implements INotifyPropertyChanged itself,
    /// so each setter below raises this class's PropertyChanged event through OnPropertyChanged,
    /// and only when the value actually changes.
    /// </summary>
    public class MemberAccessDetailsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        readonly IServiceHelper _serviceHelper;
        /// <summary>
        /// Built in the constructor from the same navigation service that is passed to the base
        /// class; it is public so the page can bind the bottom bar to it.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        readonly IAuthService AuthService;
        /// <summary>
        /// Filled at the start of every OnNavigatedTo, before any navigation parameter is read.
        /// </summary>
        public Models.User currentUser;
        string _loggedInAccountId;
        /// <summary>
        /// Set once in the constructor from the cached signed-in account id. OnNavigatedTo compares
        /// the shown member's account id with it to tell whether the viewer is looking at their own
        /// profile, which enables access and switches Remove to Leave.
        /// </summary>
        public string LoggedInAccountId
        {
            get { return _loggedInAccountId; }
            set
            {
                if (string.Equals(_loggedInAccountId, value, StringComparison.Ordinal)) return;
                _loggedInAccountId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to true at the end of OnNavigatedTo after all parameters are handled, even when no
        /// member was passed.
        /// </summary>
        public bool IsLoad;
        bool _isAccessEnabled;
        /// <summary>
        /// Page-level flag, true when the signed-in profile is a family manager or the shown member
        /// is the signed-in account. It is only recomputed when the access fetch returns at least
        /// one person.
        /// </summary>
        public bool IsAccessEnabled
        {

            get { return _isAccessEnabled; }
            set
            {
                if (_isAccessEnabled == value) return;
                _isAccessEnabled = value;
                OnPropertyChanged();
            }
        }
        ObservableCollection<FamilyMemberAccessModel> _FamilyMembersList;
        /// <summary>
        /// Replaced by a new empty collection on every navigation that carries a member, so rows
        /// from an earlier visit never mix with new ones. The setter goes through SetProperty,
        /// which repeats the equality check.
        /// </summary>
        public ObservableCollection<FamilyMemberAccessModel> FamilyMembersList

        {
            get { return _FamilyMembersList; }
            set
            {
                if (Equals(_FamilyMembersList, value)) return;
                this.SetProperty(ref _FamilyMembersList, value);
            }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged with the caller's property name. It returns
        /// false without notifying when old and new values are equal by Equals, and true otherwise.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value)) return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        float _managerListHeight;
        /// <summary>
        /// Pixel height for the access list, 54 per row (44 plus 10); for example, three rows give
        /// 44*3 + 10*3 = 162.
        /// </summary>
        public float ManagerListHeight
        {

            get { return _managerListHeight; }
            set
            {
                if (_managerListHeight == value) return;
                _managerListHeight = value;
                OnPropertyChanged();
            }
        }

        readonly IPopupPageNavigation popupNavigation;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Only the navigation service (also handed to the base), the auth service, the translator
        /// and the popup navigation are kept. The signed-in account id is read from the cache here,
        /// so it reflects the account at construction time.
        /// </summary>
        public MemberAccessDetailsViewModel(INavigationService navigation, IAuthService authService, IServiceHelper serviceHelper, banditoth.MAUI.Multilanguage.Interfaces.ITranslator translator, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1, IPopupPageNavigation navigation1) : base(navigation)
        {
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
            AuthService = authService;
            translator1 = translator;
            popupNavigation = navigation1;

            LoggedInAccountId = CacheStorageHelper.SignedInInAccountId();
        }
        /// <summary>
        /// CallerMemberName fills in the calling property's name when no name is passed.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Because this override is async void, callers cannot await it, so the page can show
        /// before the fetch finishes; Loading is the flag that stays raised while the member data
        /// loads.
        /// </summary>
        public async override void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {
            // Awaited first, so every parameter below is handled only after the current account
            // basics come back.
            currentUser = await AuthService.GetCurrentAccountBasicsAsync();

            if (parameters != null)
            {
                // A bool under GoBack sends the user back with LoadFamily set to true. The
                // remaining keys are still read after that navigation completes.
                if (parameters.ContainsKey("GoBack"))
                {
                    var isGoBack = parameters["GoBack"];
                    if (isGoBack is bool)
                    {
                        AppCenterHelper.AddTrackEvent("Go Back Pressed from Member Access Details");
                        await _navigationService.GoBackAsync(new NavigationParameters { { "LoadFamily", true } });
                    }
                }
                // ManagerId and FamilyManagers are read before FamilyMemberAccess. When all of
                // them arrive in one navigation, the fetch and the per-row override below
                // therefore already see them. Values that are missing or of another type leave the
                // previous ones in place.
                if (parameters.ContainsKey("FamilyManagerId"))
                {
                    var selectedId = parameters["FamilyManagerId"] as string;
                    if (selectedId != null)
                    {
                        ManagerId = selectedId;

                    }
                }
                if (parameters.ContainsKey("Managers"))
                {
                    var managers = parameters["Managers"] as List<MyFamilyViewModel.FamilyProfilesModel>;
                    if (managers != null)
                    {
                        FamilyManagers = managers;
                    }
                }
                if (parameters.ContainsKey("FamilyMemberAccess"))
                {
                    var member = parameters["FamilyMemberAccess"] as MyFamilyViewModel.FamilyProfilesModel;
                    if (member != null)
                    {
                        try
                        {
                            // Raised before the fetch and lowered both after a normal pass and in
                            // the catch, so a failing call does not leave the page in the loading
                            // state.
                            Loading = true;
                            FamilyMembersList = new ObservableCollection<FamilyMemberAccessModel>();
                            familyProfilesModel = member;
                            MemberName = member.FullName;
                            // Built by plain concatenation with the member's full name, not
                            // through the translator.
                            HasAccessToText = "Has Access to " + MemberName;

                            // Asks for the member's privacy access against the selected manager
                            // id. A null result or an empty persons list skips all row building
                            // and button logic below, which leaves the earlier button states
                            // untouched.
                            var managerIdResult = await ServiceManager.Instance.PersonService.GetFamilyPrivacyAccess(ManagerId, member.FamilyMemberAccountId);

                            if (managerIdResult != null && managerIdResult.persons.Count > 0)
                            {

                                foreach (var memberItem in managerIdResult.persons)
                                {
                                    var MemberAccess = new FamilyMemberAccessModel();
                                    MemberAccess.FullName = memberItem.FullName;
                                    MemberAccess.ImageUri = memberItem.photoUri;
                                    MemberAccess.Email = memberItem.email;
                                    MemberAccess.FamilyMemberAccountId = memberItem.accountId;
                                    MemberAccess.Relation = memberItem.relation;
                                    MemberAccess.B2CId = memberItem.b2CId;

                                    // A missing status or "0" means no access; any other status
                                    // string counts as enabled.
                                    if (memberItem.accessStatus == null || memberItem.accessStatus == "0")
                                    {
                                        MemberAccess.IsAccessEnabled = false;
                                    }
                                    else
                                    {
                                        MemberAccess.IsAccessEnabled = true;
                                    }
                                    // The manager's row, and every row belonging to someone in
                                    // FamilyManagers, is forced to enabled whatever status the
                                    // service sent.
                                    if (memberItem.accountId == ManagerId || FamilyManagers.Any(p => p.FamilyMemberAccountId == memberItem.accountId))
                                    {
                                        MemberAccess.IsAccessEnabled = true;
                                    }


                                    // The member being viewed is left out of their own access
                                    // list, so the count used below excludes them.
                                    if (memberItem.accountId != member.FamilyMemberAccountId)
                                    {
                                        FamilyMembersList.Add(MemberAccess);
                                    }

                                }
                                ManagerListHeight = 44 * FamilyMembersList.Count + 10 * FamilyMembersList.Count;

                                // The row separator shows only when more than two rows remain
                                // after the member is excluded; with one or two rows it is hidden.
                                if (FamilyMembersList.Count > 2)
                                {
                                    IsManagerSeparatorVisibile = SeparatorVisibility.Default;
                                }
                                else
                                {
                                    IsManagerSeparatorVisibile = SeparatorVisibility.None;

                                }
                                // This page-level flag ignores the rows and depends only on the
                                // cached manager flag and on whether the member is the signed-in
                                // account.
                                if (CacheStorageHelper.IsCurrentProfileIsFamilyManager || member.FamilyMemberAccountId == LoggedInAccountId)
                                {
                                    IsAccessEnabled = true;

                                }
                                else
                                {
                                    IsAccessEnabled = false;
                                }

                                // Button matrix for a manager viewer. A FamilyManager member hides
                                // both buttons, an Admin shows only remove/leave, and any other
                                // relation shows both. After that, a viewer looking at their own
                                // profile loses add/upgrade and gets the Leave texts.
                                if (CacheStorageHelper.IsCurrentProfileIsFamilyManager)
                                {
                                    if (member.Relation == "FamilyManager")
                                    {

                                        IsAddOrUpgradeVisible = false;
                                        IsRemoveOrLeaveVisible = false;

                                    }
                                    else if (member.Relation == "Admin")
                                    {
                                        IsAddOrUpgradeVisible = false;
                                        IsRemoveOrLeaveVisible = true;

                                    }
                                    else
                                    {
                                        IsAddOrUpgradeVisible = true;
                                        IsRemoveOrLeaveVisible = true;

                                    }
                                    if (member.FamilyMemberAccountId == LoggedInAccountId)
                                    {
                                        IsAddOrUpgradeVisible = false;
                                        RemoveOrLeaveButtonText = translator1.GetTranslation("Leave");
                                        RemoveOrLeaveText = translator1.GetTranslation("Leavefamily");

                                    }
                                    else
                                    {
                                        RemoveOrLeaveButtonText = translator1.GetTranslation("Remove");
                                        RemoveOrLeaveText = translator1.GetTranslation("FamilyRemove");
                                    }
                                    // Text for the add/upgrade button. A member with a B2CId that
                                    // is neither empty nor all zeros, and who is not the
                                    // FamilyManager, gets Add/Upgradeaccount while the invitation
                                    // is Pending and Change/Upgradefamilymanager otherwise. An
                                    // empty or all-zero B2CId gets Add/Upgradeaccount. A
                                    // FamilyManager with a non-empty, non-zero B2CId matches
                                    // neither branch and keeps its previous texts.
                                    if (!string.IsNullOrEmpty(member.B2CId) && member.B2CId != "00000000-0000-0000-0000-000000000000" && member.Relation != "FamilyManager")
                                    {
                                        if (member.InvitationStatus == "Pending")
                                        {
                                            UpgrateOrAddText = translator1.GetTranslation("Upgradeaccount");
                                            AddOrUpgradeButtonText = translator1.GetTranslation("Add");
                                        }
                                        else
                                        {
                                            UpgrateOrAddText = translator1.GetTranslation("Upgradefamilymanager");
                                            AddOrUpgradeButtonText = translator1.GetTranslation("Change");
                                        }
                                    }
                                    else if (string.IsNullOrEmpty(member.B2CId) || member.B2CId == "00000000-0000-0000-0000-000000000000")
                                    {
                                        UpgrateOrAddText = translator1.GetTranslation("Upgradeaccount");
                                        AddOrUpgradeButtonText = translator1.GetTranslation("Add");
                                    }
                                }
                                else
                                {
                                    // A non-manager viewer can only leave, and only from their own
                                    // profile; on anyone else's profile both buttons are hidden.
                                    if (member.FamilyMemberAccountId == LoggedInAccountId)
                                    {
                                        IsRemoveOrLeaveVisible = true;
                                        IsAddOrUpgradeVisible = false;
                                        RemoveOrLeaveButtonText = translator1.GetTranslation("Leave");
                                        RemoveOrLeaveText = translator1.GetTranslation("Leavefamily");
                                    }
                                    else
                                    {
                                        IsAddOrUpgradeVisible = false;
                                        IsRemoveOrLeaveVisible = false;
                                    }
                                }

                            }
                            Loading = false;
                        }
                        catch (Exception ex)
                        {
                            // Any error in the fetch or in row building is reported with this
                            // class and method name, and the page stops loading. Rows added before
                            // the error stay in the list.
                            AppCenterHelper.TrackCrashes(ex, "MemberAccessDetailsViewModel", "OnNavigatedTo");
                            Loading = false;
                        }
                        }
                    }


                }


            IsLoad = true;
            // The view model passes itself under ClassName to the base handler, the same way
            // OnNavigatedFrom does on departure.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
            
        }
        
        /// <summary>
        /// Contains no await. The try block reports any exception from adding the parameter or from
        /// the base call instead of letting it escape.
        /// </summary>
        public override async void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MemberAccessDetailsViewModel", "OnNavigatedFrom");
            }
        }
        string _memberName;
        public string MemberName
        {

            get { return _memberName; }
            set
            {
                if (string.Equals(_memberName, value, StringComparison.Ordinal)) return;
                _memberName = value;
                OnPropertyChanged();
            }
        }
        string _hasAccessToText;
        public string HasAccessToText
        {

            get { return _hasAccessToText; }
            set
            {
                if (string.Equals(_hasAccessToText, value, StringComparison.Ordinal)) return;
                _hasAccessToText = value;
                OnPropertyChanged();
            }
        }
        bool _isRemoveOrLeaveVisible;
        public bool IsRemoveOrLeaveVisible
        {

            get { return _isRemoveOrLeaveVisible; }
            set
            {
                if (_isRemoveOrLeaveVisible == value) return;
                _isRemoveOrLeaveVisible = value;
                OnPropertyChanged();
            }
        }
        bool _isAddOrUpgradeVisible;
        /// <summary>
        /// Managers from the navigation parameters. It starts as an empty list, so the Any check in
        /// OnNavigatedTo still runs when no Managers key arrives.
        /// </summary>
        private List<MyFamilyViewModel.FamilyProfilesModel> FamilyManagers = new List<MyFamilyViewModel.FamilyProfilesModel>();

        public bool IsAddOrUpgradeVisible
        {

            get { return _isAddOrUpgradeVisible; }
            set
            {
                if (_isAddOrUpgradeVisible == value) return;
                _isAddOrUpgradeVisible = value;
                OnPropertyChanged();
            }
        }
        SeparatorVisibility _isManagerSeparatorVisibile;
        /// <summary>
        /// Set from the row count in OnNavigatedTo: Default above two rows, None otherwise.
        /// </summary>
        public SeparatorVisibility IsManagerSeparatorVisibile
        {

            get { return _isManagerSeparatorVisibile; }
            set
            {
                if (_isManagerSeparatorVisibile == value) return;
                _isManagerSeparatorVisibile = value;
                OnPropertyChanged();
            }
        }
        string _UpgrateOrAddText;
        public string UpgrateOrAddText
        {

            get { return _UpgrateOrAddText; }
            set
            {
                if (string.Equals(_UpgrateOrAddText, value, StringComparison.Ordinal)) return;
                _UpgrateOrAddText = value;
                OnPropertyChanged();
            }
        } string _AddOrUpgradeButtonText;
        public string AddOrUpgradeButtonText
        {

            get { return _AddOrUpgradeButtonText; }
            set
            {
                if (string.Equals(_AddOrUpgradeButtonText, value, StringComparison.Ordinal)) return;
                _AddOrUpgradeButtonText = value;
                OnPropertyChanged();
            }
        }

        string _RemoveOrLeaveText;
        public string RemoveOrLeaveText
        {

            get { return _RemoveOrLeaveText; }
            set
            {
                if (string.Equals(_RemoveOrLeaveText, value, StringComparison.Ordinal)) return;
                _RemoveOrLeaveText = value;
                OnPropertyChanged();
            }
        }
        string _RemoveOrLeaveButtonText;
        public string RemoveOrLeaveButtonText
        {

            get { return _RemoveOrLeaveButtonText; }
            set
            {
                if (string.Equals(_RemoveOrLeaveButtonText, value, StringComparison.Ordinal)) return;
                _RemoveOrLeaveButtonText = value;
                OnPropertyChanged();
            }
        }



        MyFamilyViewModel.FamilyProfilesModel _familyprofilesmodel;
        /// <summary>
        /// The member last passed under FamilyMemberAccess. Both commands read its B2CId,
        /// invitation status, email and account id, so they expect an earlier navigation to have
        /// set it.
        /// </summary>
        public MyFamilyViewModel.FamilyProfilesModel familyProfilesModel
        {

            get { return _familyprofilesmodel; }
            set
            {
                if (Equals(_familyprofilesmodel, value)) return;
                _familyprofilesmodel = value;
                OnPropertyChanged();
            }
        }


        string _ManagerId;
        /// <summary>
        /// Account id passed as FamilyManagerId. It is the first argument of the access fetch and
        /// also forces the matching row to enabled.
        /// </summary>
        public string ManagerId
        {

            get { return _ManagerId; }
            set
            {
                if (string.Equals(_ManagerId, value, StringComparison.Ordinal)) return;
                _ManagerId = value;
                OnPropertyChanged();
            }
        }
        private readonly ITranslator translator1;
        private bool _loading;

        /// <summary>
        /// Goes through SetProperty after its own equality check; it is true while OnNavigatedTo
        /// fetches and builds the member's access list.
        /// </summary>
        public bool Loading
        {
            get { return _loading; }
            set
            {
                if (_loading == value) return;
                this.SetProperty(ref _loading, value);
            }
        }

        /// <summary>
        /// Each read returns a fresh Command that wraps AddOrUpgrade.
        /// </summary>
        public System.Windows.Input.ICommand AddOrUpgradeCommand
        {
            get
            {
                return new Command(async () => await AddOrUpgrade());
            }
        }
        /// <summary>
        /// Picks the popup using the same B2CId and invitation tests as the button text. A
        /// non-empty, non-zero B2CId with a Pending invitation opens ResentConfirmEmailPage with
        /// the email, the relation flag and the id. An empty or all-zero B2CId opens the same page
        /// with only the member id. Anything else opens UpgradeMemberPopUp.
        /// </summary>
        async Task AddOrUpgrade()
        {
            if (!string.IsNullOrEmpty(familyProfilesModel.B2CId) && familyProfilesModel.B2CId != "00000000-0000-0000-0000-000000000000" && familyProfilesModel.InvitationStatus == "Pending")
            {
                await popupNavigation.NavigateAsync("ResentConfirmEmailPage", new NavigationParameters { { "MemberEmailId", familyProfilesModel.Email }, { "MemberRelationFamilyMember", true }, { "MemberId", familyProfilesModel.FamilyMemberAccountId } });
            }
            else if (string.IsNullOrEmpty(familyProfilesModel.B2CId) || familyProfilesModel.B2CId == "00000000-0000-0000-0000-000000000000")
            {
                await popupNavigation.NavigateAsync("ResentConfirmEmailPage", new NavigationParameters { { "MemberId", familyProfilesModel.FamilyMemberAccountId } });
            }
            else
            {
                await popupNavigation.NavigateAsync("UpgradeMemberPopUp", new NavigationParameters { { "MemberId", familyProfilesModel.FamilyMemberAccountId } });

            }


        }
        /// <summary>
        /// Like AddOrUpgradeCommand, a new Command is created on every read.
        /// </summary>
        public System.Windows.Input.ICommand RemoveCommand
        {
            get
            {
                return new Command(async () => await Remove());
            }
        }
        /// <summary>
        /// Chooses between the two confirmation popups by comparing the button text with the
        /// current translation of "Remove". Any other text, such as the Leave text, opens the leave
        /// popup. Both popups receive the whole member profile, and any error is reported rather
        /// than thrown.
        /// </summary>
        async Task Remove()
        {
            try
            {
                if (RemoveOrLeaveButtonText == translator1.GetTranslation("Remove"))
                {
                    await popupNavigation.NavigateAsync("RemoveFamilyConfirmationPopup", new NavigationParameters { { "FamilyMemberDetails", familyProfilesModel } });
                }
                else
                {
                    await popupNavigation.NavigateAsync("LeaveFamilyConfirmationPopup", new NavigationParameters { { "FamilyMemberDetails", familyProfilesModel } });

                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MemberAccessDetailsViewModel", "Remove");
            }

        }




    }
}
