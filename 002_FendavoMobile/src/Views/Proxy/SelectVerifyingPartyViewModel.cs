/*
 * A view model for a page that lists the user's friends, minus the proxy passed in on navigation,
 * so that one friend can be picked as a verifying party. OnNavigatedTo stores the "selectedProxy"
 * parameter and then loads the friends from the friendships API into Model. Items holds the
 * displayed rows built from Model.Items, and SearchFriends and Clear rebuild it by filtering on
 * SearchString. Choosing a row navigates to "VerifyingPartyDetails" with both the proxy and the
 * chosen friend, and UserCanAct is false while a load or that navigation runs.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Proxy
{
	public class SelectVerifyingPartyViewModel : ViewModelBase, INotifyPropertyChanged
	{
		private readonly IAuthService _authService;
		private bool _userCanAct = true;
		/// <summary>
		/// Set only in OnNavigatedTo, before GetAllFriends runs, because GetAllFriends reads its
		/// Id.
		/// </summary>
		private FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem _selectedProxy;
        
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
		public bool UserCanAct { get => _userCanAct; set { if(_userCanAct == value) return; _userCanAct = value; OnPropertyChanged(); } }
		/// <summary>
		/// Each access creates a new FriendshipsApi instance.
		/// </summary>
		private FriendshipsApi _friendshipsApi => new FriendshipsApi();
		/// <summary>
		/// Change notices are also raised for the command properties; their getters build new
		/// Command objects on each read, so bound views pick up fresh instances.
		/// </summary>
		public FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse Model { get => _model; set { if(Equals(_model, value)) return; _model = value; OnPropertyChanged(nameof(SearchFriendsCommand)); OnPropertyChanged(nameof(ClearCommand)); OnPropertyChanged(); } }
		private FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse _model = new FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse();
		public ObservableCollection<ListItem> Items { get => _items; set { if(Equals(_items, value)) return; _items = value; OnPropertyChanged(nameof(SearchFriendsCommand)); OnPropertyChanged(nameof(ClearCommand)); OnPropertyChanged(); } }
		private ObservableCollection<ListItem> _items = new ObservableCollection<ListItem>();
		public string SearchString { get => _searchString; set { if(string.Equals(_searchString, value)) return; _searchString = value; OnPropertyChanged(nameof(SearchFriendsCommand)); OnPropertyChanged(nameof(ClearCommand)); OnPropertyChanged(); } }
		private string _searchString = string.Empty;

		/// <summary>
		/// Each read of a command property returns a new Command.
		/// </summary>
		public ICommand RefreshCommand => new Command(async () => await GetAllFriends());
		public ICommand SearchFriendsCommand => new Command(() => SearchFriends());
		public ICommand ClearCommand => new Command(() => Clear());
		public ListItem SelectedItem { get => _selectedItem; set { if(Equals(_selectedItem, value)) return; _selectedItem = value; OnPropertyChanged(nameof(AddVerifyingPartyCommand)); OnPropertyChanged(); } }
		private ListItem _selectedItem;
		public ICommand AddVerifyingPartyCommand => new Command<object>((e) => AddVerifyingParty(SelectedItem));

		public SelectVerifyingPartyViewModel(INavigationService navigation, IAuthService authService) : base(navigation)
		{
			_authService = authService;
		}
		private async Task GetAllFriends()
		{
			// The search text is reset because the list is reloaded unfiltered.
			SearchString = string.Empty;
			UserCanAct = false;
			try
			{
				var response = await _friendshipsApi.GetAllFriendsAsyncWithHttpInfo();
				if(response.StatusCode == 200)
				{
					Items.Clear();
					Model = response.Data;
					// Drops the selected proxy from the loaded friends, so it never appears as a
					// choice.
					Model.Items.Remove(Model.Items.FirstOrDefault(x => x.Id == _selectedProxy.Id));
					foreach(var item in Model.Items)
						Items.Add(new ListItem(item));
				}
			}
			catch (Exception ex)
			{
				// Failures, including from the API call, are logged and not rethrown; the finally
				// block re-enables UserCanAct either way.
				AppCenterHelper.TrackCrashes(ex, nameof(SelectVerifyingPartyViewModel), nameof(GetAllFriends));
			}
			finally
			{
				UserCanAct = true;
			}
		}
		private void SearchFriends()
		{
			Items.Clear();
			// This is a case-insensitive substring match on first or last name, with null names
			// treated as empty. For example, "an" matches "Anna" or "Kahn". An empty SearchString
			// matches everyone.
			foreach(var item in Model.Items.Where(x => (x.FirstName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant()) || (x.LastName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant())))
				Items.Add(new ListItem(item));
		}
		private void Clear()
		{
			Items.Clear();
			// Items are rebuilt from Model with the current SearchString, which is not reset here.
			foreach(var item in Model.Items.Where(x => (x.FirstName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant()) || (x.LastName ?? string.Empty).ToLowerInvariant().Contains(SearchString.ToLowerInvariant()) || string.IsNullOrEmpty(SearchString)))
				Items.Add(new ListItem(item));
		}
		private async Task AddVerifyingParty(ListItem item)
		{
			UserCanAct = false;
			// Maps the row back to its full response item by Id; element is null if no Id matches.
			var element = Model.Items.FirstOrDefault(x => x.Id == item.Id);
			await _navigationService.NavigateAsync("VerifyingPartyDetails", new NavigationParameters() { { "selectedProxy", _selectedProxy }, { "selectedVerifyingParty", element } });
			UserCanAct = true;
		}

		/// <summary>
		/// Flattens one response item into the fields a row displays.
		/// </summary>
		public class ListItem : Prism.Mvvm.BindableBase, INotifyPropertyChanged
		{
			private Guid? _id;
			private string _fullName;
			private string _avatarUri;

			public Guid? Id { get => _id; set { if(Equals(_id, value)) return; _id = value; RaisePropertyChanged(); } }
			public string FullName { get => _fullName; set { if(string.Equals(_fullName, value)) return; _fullName = value; RaisePropertyChanged(); } }
			public string AvatarUri { get => _avatarUri; set { if(string.Equals(_avatarUri, value)) return; _avatarUri = value; RaisePropertyChanged(); } }

			public ListItem(FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem model)
			{
				Id = model.Id;
				// A null name part joins as empty, so FirstName "Ana" with a null LastName gives
				// "Ana ".
				FullName = model.FirstName + " " + model.LastName;
				AvatarUri = model.AvatarUri;
			}
		}

		public override async void OnNavigatedFrom(INavigationParameters parameters)
		{
			try
			{
				base.OnNavigatedFrom(parameters);
				// Passes this view model under "ClassName" to the page being navigated to.
				parameters.Add("ClassName", this);
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, nameof(SelectVerifyingPartyViewModel), nameof(OnNavigatedFrom));
			}
		}

		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			parameters.Add("ClassName", this);
			base.OnNavigatedTo(parameters);
			// If "selectedProxy" is missing or has another type, the page returns to the root
			// instead of loading.
			if(parameters is not null && parameters.ContainsKey("selectedProxy"))
			{
				if (parameters["selectedProxy"] is FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem model)
				{
					_selectedProxy = model;
					await GetAllFriends();
					return;
				}
			}
			await _navigationService.GoBackToRootAsync();
		}
	}
}
