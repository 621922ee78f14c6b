/*
 * Backs a proxy details page. On arrival it takes a "selectedProxy" friend-list item from the
 * navigation parameters, fetches that proxy's profile details through the accounts API, and
 * exposes them with the item's circle name as bindable properties. A missing parameter, a wrong
 * type, a thrown call or a non-200 status sends navigation back instead. A command asks the user
 * to confirm, then navigates to "SelectVerifyingParty" with the same item, holding UserCanAct
 * false while that runs.
 */
using banditoth.MAUI.Multilanguage;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IO.Swagger.Model;
using Prism.Commands;
using Prism.Navigation;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Proxy
{
	public class ProxyDetailsViewModel : ViewModelBase, INotifyPropertyChanged
	{
		private readonly ITranslator translator1;
		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Expression-bodied, so every access builds a fresh AccountsApi client rather than reusing
		/// one.
		/// </summary>
		private IO.Swagger.Api.AccountsApi _accountsApi => new IO.Swagger.Api.AccountsApi();

		private IO.Swagger.Model.FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem
			_selectedProxy;

		private readonly IAuthService _authService;
		private IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse model = new IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse();

		public IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse Model
		{
			get { return model; }
			set
			{
				// Returning early on an equal value skips the PropertyChanged event, so bindings
				// refresh only on real changes.
				if (Equals(model, value))
				{
					return;
				}

				model = value;
				OnPropertyChanged();
			}
		}

		private string circles = string.Empty;

		public string Circles
		{
			get { return circles; }
			set
			{
				if (string.Equals(circles, value, StringComparison.Ordinal))
				{
					return;
				}

				circles = value;
				OnPropertyChanged();
			}
		}

		bool userCanAct = true;
		public bool UserCanAct
		{
			get { return userCanAct; }
			set
			{
				if (userCanAct == value)
				{
					return;
				}

				userCanAct = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Each read of this property creates a new Command wrapping SelectVerifyingParty.
		/// </summary>
		public ICommand SelectVerifyingPartyCommand => new Command(async () => await SelectVerifyingParty());

		public ProxyDetailsViewModel(INavigationService navigation, IAuthService authService,
			ITranslator translator) : base(navigation)
		{
			_authService = authService;
			translator1 = translator;
		}

		/// <summary>
		/// async void: the caller does not await it. Navigation goes back if "selectedProxy" is
		/// missing, is not a FriendsListResponseItem, or the profile call fails or does not return 200.
		/// </summary>
		public override async void OnNavigatedTo(INavigationParameters parameters)
		{
			// Registers this view model under "ClassName" before the base handler sees the
			// parameters.
			parameters.Add("ClassName", this);
			base.OnNavigatedTo(parameters);
			if (parameters != null && parameters.ContainsKey("selectedProxy"))
			{
				if (parameters["selectedProxy"] is IO.Swagger.Model.FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem item)
				{
					_selectedProxy = item;
					// Stays null when the call throws, so the status check below sends navigation
					// back for an exception just as for a non-200 response.
					IO.Swagger.Client.ApiResponse<IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse> result = null;
					try
					{
						result = await _accountsApi.GetProxyProfileDetailsAsyncWithHttpInfo(_selectedProxy.Id);
					}
					catch (Exception ex)
					{
						AppCenterHelper.TrackCrashes(ex, nameof(ProxyDetailsViewModel), nameof(OnNavigatedTo));
					}
					if (result?.StatusCode == 200)
					{
						Model = result.Data;
						Circles = _selectedProxy.CircleName;
					}
					else
					{
						await _navigationService.GoBackAsync();
					}
				}
				else
				{
					await _navigationService.GoBackAsync();
				}
			}
			else
			{
				await _navigationService.GoBackAsync();
			}
		}

		public override async void OnNavigatedFrom(INavigationParameters parameters)
		{
			try
			{
				parameters.Add("ClassName", this);
				base.OnNavigatedFrom(parameters);
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, nameof(ProxyDetailsViewModel), nameof(OnNavigatedFrom));
			}
		}

		private async Task SelectVerifyingParty()
		{
			// Held false while the confirmation dialog and any following navigation are pending,
			// then restored whatever the user answered.
			UserCanAct = false;
			if (await Application.Current.MainPage.DisplayAlert(null,
				translator1.GetTranslation("AssignProxyConfirmation"),
				translator1.GetTranslation("Yes"), translator1.GetTranslation("Cancel")))
			{
				// Forwards the same friend-list item under the same key the details page itself
				// read.
				await _navigationService.NavigateAsync("SelectVerifyingParty",
					new NavigationParameters() { { "selectedProxy", _selectedProxy } });
			}
			UserCanAct = true;
		}
	}
}
