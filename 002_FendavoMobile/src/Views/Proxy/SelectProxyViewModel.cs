/*
 * Loads the signed-in user's friends from the friendships API and turns them into a searchable
 * list on which one friend can be picked as a proxy. Navigating to the page runs GetAllFriends,
 * which stores the raw response in Model and rebuilds Items from it. The search and clear commands
 * later rebuild Items from Model.Items using SearchString, so they rely on a load having happened
 * first. Picking an entry finds the matching response record by Id and navigates to ProxyDetails
 * with it. UserCanAct is set false while work runs so the view can disable input.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Prism.Common;
using Prism.Mvvm;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Proxy
{
    public class SelectProxyViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IAuthService _authService;

        /// <summary>
        /// Starts true so the page accepts input before the first load finishes.
        /// </summary>
        private bool _userCanAct = true;

        /// <summary>
        /// Keeps the last successful friends response as the source for filtering. It starts as a
        /// new instance rather than null, so Model is non-null before any load.
        /// </summary>
        private FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse
            _emptyModel = new FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse();

        /// <summary>
        /// The bound display list. Load and filter methods clear and refill this same collection
        /// instead of assigning a new one.
        /// </summary>
        private ObservableCollection<ListItem> _model = new ObservableCollection<ListItem>();

        private string _searchString = string.Empty;
        private ListItem _selectedItem;

        public SelectProxyViewModel(
            INavigationService navigation,
            IAuthService authService
        ) : base(navigation)
        {
            _authService = authService;
        }

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Each read constructs a new client with a null Configuration, so no API instance is kept
        /// between calls.
        /// </summary>
        private FriendshipsApi _friendshipsApi
        {
            get { return new FriendshipsApi((Configuration)null); }
        }

        public bool UserCanAct
        {
            get => _userCanAct;
            set
            {
                if (_userCanAct == value)
                    return;

                _userCanAct = value;
                OnPropertyChanged();
            }
        }

        public FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse Model
        {
            // The setter also raises notifications for SearchFriendsCommand and ClearCommand.
            // Those getters build a new Command on every read, so bindings pick up fresh
            // instances.
            get => _emptyModel;
            set
            {
                if (Equals(_emptyModel, value))
                    return;

                _emptyModel = value;
                OnPropertyChanged(nameof(SearchFriendsCommand));
                OnPropertyChanged(nameof(ClearCommand));

                OnPropertyChanged();
            }
        }

        public ObservableCollection<ListItem> Items
        {
            get => _model;
            set
            {
                if (Equals(_model, value))
                    return;

                _model = value;
                OnPropertyChanged(nameof(SearchFriendsCommand));
                OnPropertyChanged(nameof(ClearCommand));

                OnPropertyChanged();
            }
        }

        public string SearchString
        {
            get => _searchString;
            // The ordinal comparison makes a change of letter case alone count as a change, which
            // raises notifications.
            set
            {
                if (string.Equals(_searchString, value, StringComparison.Ordinal))
                {
                    return;
                }

                _searchString = value;

                OnPropertyChanged(nameof(SearchFriendsCommand));
                OnPropertyChanged(nameof(ClearCommand));

                OnPropertyChanged();
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Each command property creates a new Command every time it is read.
        /// </summary>
        public ICommand RefreshCommand => new Command(async () => await GetAllFriends());

        public ICommand ShowSearchCommand => new Command(() => ShowSearch());

        public ICommand SearchFriendsCommand => new Command(() => SearchFriends());

        public ICommand ClearCommand => new Command(() => Clear());


        public ListItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value))
                    return;

                _selectedItem = value;
                OnPropertyChanged(nameof(AddProxyCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The command parameter e is ignored. The bound SelectedItem is what gets passed to
        /// AddProxy.
        /// </summary>
        public ICommand AddProxyCommand => new Command<object>((e) => AddProxy(SelectedItem));

        #endregion

        /// <summary>
        /// SearchString is cleared first so the reloaded list is unfiltered. Items and Model are
        /// replaced only on status 200; any other status keeps the previous list. Exceptions
        /// propagate to the caller, and OnNavigatedTo is what restores UserCanAct in that case.
        /// </summary>
        private async Task GetAllFriends()
        {
            SearchString = string.Empty;

            UserCanAct = false;
            ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse> resModel =
                await _friendshipsApi.GetAllFriendsAsyncWithHttpInfo();

            if (resModel.StatusCode == 200)
            {
                // Items is cleared before Model is reassigned, so the loop fills it only from the
                // new response's items.
                Items.Clear();
                Model = resModel.Data;

                foreach (FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem item in Model.Items)
                {
                    Items.Add(new ListItem(item));
                }
            }

            UserCanAct = true;
        }

        private void ShowSearch()
        {
            UserCanAct = false;

            SearchString = string.Empty;

            UserCanAct = true;
        }

        /// <summary>
        /// Keeps entries whose first or last name contains SearchString, ignoring case. Null names
        /// are treated as empty. For example, "an" matches FirstName "Anna" because "anna" contains
        /// "an". An empty SearchString matches every entry, since any string contains "".
        /// </summary>
        private void SearchFriends()
        {
            Items.Clear();

            foreach (FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem item in Model.Items.Where(x =>
                         (x.FirstName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant()) ||
                         (x.LastName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant())))
            {
                Items.Add(new ListItem(item));
            }
        }

        /// <summary>
        /// Uses the same filter plus an explicit empty-string check. SearchString itself is not
        /// reset here, so with a non-empty search the result equals SearchFriends.
        /// </summary>
        private void Clear()
        {
            Items.Clear();

            foreach (FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem item in Model.Items.Where(x =>
                         (x.FirstName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant()) ||
                         (x.LastName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant()) ||
                         string.IsNullOrEmpty(SearchString)))
            {
                Items.Add(new ListItem(item));
            }
        }

        /// <summary>
        /// item must be non-null because its Id is read directly. If no record in Model.Items has
        /// that Id, res is null, and null is passed as "selectedProxy".
        /// </summary>
        private async Task AddProxy(ListItem item)
        {
            UserCanAct = false;

            var res =
                Model.Items.FirstOrDefault(x => x.Id == item.Id);

            await _navigationService.NavigateAsync("ProxyDetails", new NavigationParameters { { "selectedProxy", res } });

            UserCanAct = true;
        }

        /// <summary>
        /// The view model adds itself under "ClassName" before calling the base handler. A failed
        /// load is caught: UserCanAct is set back to true and the exception is reported through
        /// AppCenterHelper.TrackCrashes.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            parameters.Add("ClassName", this);

            base.OnNavigatedTo(parameters);

            try
            {
                await GetAllFriends();
            }
            catch (Exception e)
            {
                UserCanAct = true;
                AppCenterHelper.TrackCrashes(e, nameof(SelectProxyViewModel),
                    nameof(OnNavigatedTo));
            }
        }

        /// <summary>
        /// Adds the same "ClassName" entry. Errors from the base handler are reported rather than
        /// rethrown.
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
                AppCenterHelper.TrackCrashes(e, nameof(SelectProxyViewModel),
                    nameof(OnNavigatedFrom));
            }
        }

        #region Help_Class_API

        /// <summary>
        /// Flattened display form of one friend record, keeping only the Id, a combined name and
        /// the avatar address.
        /// </summary>
        public class ListItem : BindableBase, INotifyPropertyChanged
        {
            private Guid? _id;
            private string _fullName;
            private string _avatarUri;

            public Guid? Id
            {
                get => _id;
                set
                {
                    // Equals on the nullable Guid treats two nulls as equal, so setting null twice
                    // raises no notification.
                    if (Equals(_id, value))
                    {
                        return;
                    }

                    _id = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Id)));
                }
            }

            public string FullName
            {
                get => _fullName;
                set
                {
                    if (string.Equals(_fullName, value, StringComparison.Ordinal))
                    {
                        return;
                    }

                    _fullName = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(FullName)));
                }
            }

            public string AvatarUri
            {
                get => _avatarUri;
                set
                {
                    if (string.Equals(_avatarUri, value, StringComparison.Ordinal))
                    {
                        return;
                    }

                    _avatarUri = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(AvatarUri)));
                }
            }

            /// <summary>
            /// FullName joins the first and last name with a single space, and a null part becomes
            /// empty. For example, FirstName "Ana" with LastName null gives "Ana " with a trailing
            /// space.
            /// </summary>
            public ListItem(FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem model)
            {
                Id = model.Id;
                FullName = $"{model.FirstName} {model.LastName}";
                AvatarUri = model.AvatarUri;
            }
        }

        #endregion
    }
}
