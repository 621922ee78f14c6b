/*
 * View model for a popup shown after an authorization email is sent, whose "got it" action logs
 * the user out of the app. GotIt clears cached account and menu flags, removes pending reminder
 * notifications, logs this device out on the server, signs out, clears stored account basics and
 * then navigates to the loading page. Both navigation hooks add this instance to the parameters
 * under "ClassName" before calling the base handler. Errors in GotIt and OnNavigatedFrom are sent
 * to crash tracking rather than thrown.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IDeviceInfo = Fendavo.Mobile.IServices.IDeviceInfo;
using Prism.Navigation;
using Microsoft.Maui.Controls;
using IO.Swagger.Api;
using IO.Swagger.Model;
using System.Threading.Tasks;
using Fendavo.Mobile.Services.ReminersAlarmService;

namespace Fendavo.Mobile.Views.KidsSignUp
{
    public class AuthorizationEmailSentPopUpViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region declarationsAndDeinitialisation
        readonly IPopupPageNavigation popupNavigation;
        public RemindersAlarmService oReminderAlarmService;
        /// <summary>
        /// Keeps the injected services that GotIt uses for device lookup, sign-out and clearing
        /// account data.
        /// </summary>
        public AuthorizationEmailSentPopUpViewModel(INavigationService navigation, IAuthService authService, IAuthenticationService authenticationService, IDeviceInfo device, IPopupPageNavigation navigation1)
           : base(navigation)
        {
            _authenticationService = authenticationService;
            AuthService = authService;
            deviceInfo = device;
            popupNavigation = navigation1;
        }
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion declarationsAndDeinitialisation
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// A new AccountsApi client is built on every read, so no client instance is shared between
        /// calls.
        /// </summary>
        private AccountsApi _accountsApi
        {
            get
            {
                return new AccountsApi();
            }
        }
        private readonly IAuthenticationService _authenticationService;
        private readonly IAuthService AuthService;
        private readonly IDeviceInfo deviceInfo;

        #region declarations
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Adds this view model under "ClassName" so the parameters given to the base handler
            // carry a reference to it.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Because this is async void, the try/catch keeps exceptions from escaping to the caller
        /// and sends them to crash tracking.
        /// </summary>
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "AuthorizationEmailSentPopUpViewModel", "OnNavigatedFrom");

            }
        }
        #endregion declarations
        #region CommandMethods
        public ICommand GotItCommand
        {
            // A new Command is created on each read; it awaits GotIt, which catches its own
            // exceptions.
            get { return new Command(async () => await GotIt()); }
        }
        private async Task GotIt()
        {
            try
            {
                // Local cached state is reset first, so it stays cleared even if a later server or
                // sign-out step throws.
                Fendavo.Mobile.Helper.CacheStorageHelper.SocialTutorialShowingCount(1);
                CacheStorageHelper.CurrentSignedInAccountFirstName("");
                CacheStorageHelper.SelectedProfileId(null);
                CacheStorageHelper.IsOnboardingScreen(true);
                AppCenterHelper.AddTrackEvent("User Log-out from Resent email popup");
                // Failures while removing pending reminder notifications are swallowed, so logout
                // goes on to the server call.
                try
                {
                    await oReminderAlarmService.RemovePendingRemindersNotifications();
                }
                catch (Exception ex)
                {
                }

                // Asks the server to log out this device, identified by the local device ID.
                await _accountsApi.LogoutAccountDevicesAsyncWithHttpInfo(
                                  new FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest
                                  {
                                      DeviceId = deviceInfo.GetDeviceID()
                                  });
                await _authenticationService.SignOutAsyncForNewPolicy();
                await AuthService.ClearCurrentAccountBasics();
                CacheStorageHelper.IsFaceTouchIdEnabled(false);
                CacheStorageHelper.IsIVFMenuEnabled(false);
                CacheStorageHelper.IsPregnancyMenuEnabled(false);
                CacheMonkeyHelper.Current.RemoveAllUrl();
                // The leading "/" makes this an absolute Prism navigation that replaces the
                // navigation stack, so the user cannot go back to the popup.
                await _navigationService.NavigateAsync("/NavigationPage/LoadingPage");
            }
            catch (Exception ex)
            {
                // Any failure stops the remaining steps: for example, if the server logout throws,
                // sign-out, flag resets and navigation are skipped and the error is only logged.
                AppCenterHelper.TrackCrashes(ex, "AuthorizationEmailSentPopUpViewModel", "GotIt");
            }
        }
        #endregion CommandMethods
    }

}
