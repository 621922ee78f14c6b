/*
 * Refreshes the user's token when the app resumes and applies the saved language to the app's
 * cultures. TokenRefereshOnResume asks the authentication service for a token; when it answers
 * false, the method clears the local account and navigates to the loading page. Cancellation is
 * swallowed, and any other error goes to crash tracking. LoadUserSettings sets app-wide flags, the
 * default tab and the profile, then reads the "LanguageCulture" preference and sets every culture
 * setting from it, falling back to "en-US".
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;
using Microsoft.Maui.Authentication;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using Prism.Navigation;

namespace Fendavo.Mobile.Services.ADB2C
{
    public class UserConfigurationsService
    {
        /// <summary>
        /// Fendavo API Service
        /// </summary>
        private readonly IAuthenticationService _authenticationService;
        private readonly IAuthService _localAuthService;
        private readonly IServiceHelper _serviceHelper;

        /// <summary>
        /// Each read of this property creates a new AccountsApi.
        /// </summary>
        AccountsApi AccountsApi { get { return new AccountsApi();} }

        /// <summary>
        /// The culture name is read once, when the service is constructed, so later changes made by
        /// LoadUserSettings do not reach it.
        /// </summary>
        private FendavoMobApiServicesFeaturesAccountsLoginRequest Model { get; set; } = new FendavoMobApiServicesFeaturesAccountsLoginRequest()
        {
            CultureInfo = Thread.CurrentThread.CurrentUICulture.ToString(),
        };

        public UserConfigurationsService(IAuthenticationService authenticationService, IAuthService localAuthService, IServiceHelper serviceHelper)
        {
            _authenticationService = authenticationService;
            _localAuthService = localAuthService;
            _serviceHelper = serviceHelper;
        }

        public async Task TokenRefereshOnResume()
        {
            // A token source is created per call and disposed in finally. Both the source and its
            // token go to GetUserToken, so the callee can cancel.
            var cancellationTokenSource = new CancellationTokenSource();
            var cancellationToken = cancellationTokenSource.Token;

            try
            {
                    // Only an explicit false answer signs the user out; a thrown exception leaves
                    // the account state as it was.
                    if (await _authenticationService.GetUserToken(cancellationToken, cancellationTokenSource) == false)
                    {
                        await _localAuthService.ClearCurrentAccountBasics();
                        await App.RetrieveService<INavigationService>()?.NavigateAsync("myapp:///NavigationPage/LoadingPage");
                    }
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Cancellation is caught above and ignored, so only other failures reach crash
                // tracking.
                AppCenterHelper.TrackCrashes(ex, nameof(TokenRefereshOnResume), nameof(TokenRefereshOnResume));
            }
            finally
            {
                cancellationTokenSource.Dispose();
            }
        }

        /// <summary>
        /// Returns true when every step finishes and false when any step throws. Steps that ran
        /// before the exception stay applied.
        /// </summary>
        public async Task<bool> LoadUserSettings()
        {
            try
            {
                //assign value and check for OrganDonation
                App.AskForOrganDonation = true;

                //set default tab color
                NavigateBindingContext.SelectedTab("DashBoardColor");

                CacheStorageHelper.SelectedProfileId();
               
                AppCenterHelper.AddTrackEvent("user is now loading Settings");
            
                //If the user has selected a language when logging in, then that gets saved in our cache. Additionally, we save it in Preferences as well for use after our app restarts/relaunches.
                var locale = Preferences.Get("LanguageCulture", null);
                // Example: with no saved preference, locale is null and every culture becomes
                // "en-US"; with "fr-FR" saved, all of them become French. An invalid name makes
                // CultureInfo throw, which returns false.
                System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo(locale ?? "en-US");
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(locale ?? "en-US");
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo(locale ?? "en-US");  
                System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(locale ?? "en-US");
                // Sets the default UI culture for threads created later, not only for the current
                // thread.
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = new System.Globalization.CultureInfo(locale ?? "en-US");

                AppCenterHelper.AddTrackEvent("user loading Settings is done");

                // Reached only on success; after an exception, IsReloadApp keeps its earlier
                // value.
                App.IsReloadApp = false;

                return true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(UserConfigurationsService), nameof(LoadUserSettings));
                return false;
            }
        }
    }
}
