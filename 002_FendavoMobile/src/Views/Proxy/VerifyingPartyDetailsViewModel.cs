/*
 * Backs a confirmation screen for assigning a verifying party to a proxy. On arrival, the view
 * model reads the chosen proxy and verifying party from the navigation parameters, loads the
 * verifying party's profile into Model and shows its circle name. Missing parameters return the
 * user to the root page, and a failed load goes back one page. Done asks for confirmation, then
 * sends a create-proxy request built from the current account id and the two stored ids. It
 * returns to the root only on HTTP 200, and it clears UserCanAct while it runs.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Proxy
{
    public class VerifyingPartyDetailsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Hides the base event. The class re-lists INotifyPropertyChanged, so subscribers through
        /// the interface attach to this event, and OnPropertyChanged raises only this one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        readonly ITranslator translator1;
        private readonly IAuthService _authService;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private bool _userCanAct = true;
        public bool UserCanAct
        {
            get { return _userCanAct; }
            set
            {
                // Skips the notification when the value is unchanged.
                if (_userCanAct == value) return;
                _userCanAct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Expression-bodied, so every access builds a fresh AccountsApi client.
        /// </summary>
        private AccountsApi _accountsApi => new AccountsApi();

        /// <summary>
        /// Both are set only in OnNavigatedTo, and Done reads their Id values, so Done depends on a
        /// successful arrival.
        /// </summary>
        private FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem _selectedProxy;
        private FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem _selectedVerifyingParty;

        /// <summary>
        /// Starts as an empty response with all five constructor arguments null, so bindings have
        /// an object before the profile loads.
        /// </summary>
        private FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse _model = new FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse(null, null, null, null, null);
        public FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse Model
        {
            get { return _model; }
            set
            {
                if (Equals(_model, value)) return;
                _model = value;
                OnPropertyChanged();
            }
        }

        private string _circles = string.Empty;
        public string Circles
        {
            get { return _circles; }
            set
            {
                if (string.Equals(_circles, value, StringComparison.Ordinal)) return;
                _circles = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A new Command is created on each read of the property.
        /// </summary>
        public ICommand DoneCommand => new Command(async () => await Done());

        public VerifyingPartyDetailsViewModel(INavigationService navigation, IAuthService authService, ITranslator translator) : base(navigation)
        {
            _authService = authService;
            translator1 = translator;
        }

        private async Task Done()
        {
            // Cleared before the first await. The catch swallows errors, so the reset at the end
            // runs after success, a Cancel answer, a non-200 status or an exception.
            UserCanAct = false;
            try
            {
                var user = await _authService.GetCurrentAccountBasicsAsync();
                // DisplayAlert returns true for the Yes button. Cancel skips the request entirely.
                if (await Application.Current.MainPage.DisplayAlert(null, translator1.GetTranslation("AssignVerifyingPartyConfirmation"), translator1.GetTranslation("Yes"), translator1.GetTranslation("Cancel")))
                {
                    var response = await _accountsApi.CreateProxyAsyncWithHttpInfo(new FendavoMobApiServicesFeaturesAccountsCreateProxyRequest(null, null, null)
                    {
                        ApId = user.Id,
                        ProxyId = _selectedProxy.Id,
                        VerifyPartyId = _selectedVerifyingParty.Id
                    });

                    // Any other status leaves the user on this page with no message.
                    if (response.StatusCode == 200)
                    {
                        await _navigationService.GoBackToRootAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so the command never faults.
                AppCenterHelper.TrackCrashes(ex, "VerifyingPartyDetailsViewModel", "Done");
            }
            UserCanAct = true;
        }


        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The class reference is added before the base handler runs.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
            // Both keys must exist and hold friends-list items. Otherwise the page returns to the
            // root.
            if (parameters != null && parameters.ContainsKey("selectedProxy")
                && parameters["selectedProxy"] is FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem selectedProxy
                && parameters.ContainsKey("selectedVerifyingParty")
                && parameters["selectedVerifyingParty"] is FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem selectedVerifyingParty)
            {
                _selectedProxy = selectedProxy;
                _selectedVerifyingParty = selectedVerifyingParty;
                bool loaded = false;
                try
                {
                    // The profile is fetched by the verifying party's id, not the proxy's.
                    var response = await _accountsApi.GetProxyProfileDetailsAsyncWithHttpInfo(_selectedVerifyingParty.Id);
                    if (response.StatusCode == 200)
                    {
                        Model = response.Data;
                        Circles = _selectedVerifyingParty.CircleName;
                        loaded = true;
                    }
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "VerifyingPartyDetailsViewModel", "OnNavigatedTo");
                }
                // Stays false on a non-200 status or an exception. Going back passes selectedProxy
                // so the previous page gets its selection again.
                if (!loaded)
                {
                    await _navigationService.GoBackAsync(new NavigationParameters() { { "selectedProxy", _selectedProxy } });
                }
            }
            else
            {
                await _navigationService.GoBackToRootAsync();
            }
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Wrapped so that a failure here is logged rather than escaping the async void
                // method.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "VerifyingPartyDetailsViewModel", "OnNavigatedFrom");
            }
        }
    }
}
