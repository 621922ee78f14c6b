using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http;
using IO.Swagger.Client;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Microsoft.Identity.Client;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Fendavo.Mobile.Helper;
using System.Threading;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Networking;
using Microsoft.Maui.Devices;
using Microsoft.Maui.ApplicationModel;
using AuthenticationResult = Microsoft.Identity.Client.AuthenticationResult;
using MonkeyCache;
#if ANDROID
using Microsoft.Identity.Client.UI;
#endif

namespace Fendavo.Mobile.Services
{
    public class B2CAuthenticationService : IAuthenticationService
    {
        internal string LangCode { get; set; }
        public IPublicClientApplication PCASignIn;
        public IPublicClientApplication PCASignUp;
        public object ParentActivityOrWindow { get; set; }

        public Fendavo.Mobile.Models.User UserContext { get; set; }

        public B2CAuthenticationService()
        {
            LangCode = Thread.CurrentThread.CurrentUICulture.ToString();
            if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
            {
                string keyChainGroup = AppSettings.IOSKeyChainGroup;

                PCASignIn = PublicClientApplicationBuilder
                .Create(AppSettings.ClientID)
                .WithB2CAuthority(AppSettings.AuthorityIOSSignIn)
                .WithIosKeychainSecurityGroup(AppSettings.IOSKeyChainGroup)
                .WithRedirectUri($"msal{AppSettings.ClientID}://auth")
                .WithExtraQueryParameters("ui_locales=" + LangCode)
                .Build();
            }
            else
            {
                PCASignIn = PublicClientApplicationBuilder
                .Create(AppSettings.ClientID)
                .WithB2CAuthority(AppSettings.AuthoritySignIn)
                .WithIosKeychainSecurityGroup(AppSettings.IOSKeyChainGroup)
                .WithRedirectUri($"msal{AppSettings.ClientID}://auth")
                .WithExtraQueryParameters("ui_locales=" + LangCode)
                .Build();
            }
            PCASignUp = PublicClientApplicationBuilder
                .Create(AppSettings.ClientID)
                .WithB2CAuthority(AppSettings.AuthoritySignUp)
                .WithIosKeychainSecurityGroup(AppSettings.IOSKeyChainGroup)
                .WithRedirectUri($"msal{AppSettings.ClientID}://auth")
                .WithExtraQueryParameters("ui_locales=" + LangCode)
                .Build();
        }
        public async Task<bool> GetUserToken(CancellationToken cancellationToken, CancellationTokenSource cancellationTokenSource)
        {
            if ((Connectivity.Current.NetworkAccess == NetworkAccess.Internet))
            {
                try
                {
                    AppCenterHelper.AddTrackEvent("Entered to GetUserToken for login/signin");
                 
                    if (DeviceInfo.Platform == DevicePlatform.iOS)
                    {
                        IEnumerable<IAccount> accounts = await PCASignIn.GetAccountsAsync();
                        IAccount firstAccount = accounts.FirstOrDefault();
                        var authResult = await PCASignIn.AcquireTokenSilent(AppSettings.Scopes, GetAccountByPolicy(accounts, AppSettings.PolicySignInIoS)).WithB2CAuthority(AppSettings.AuthorityIOSSignIn).WithForceRefresh(true).ExecuteAsync().ConfigureAwait(false);
                        UserContext = UpdateUserInfo(authResult);
                        CacheStorageHelper.UserSex = UserContext.Gender;
                        string objJsonOrg = JsonConvert.SerializeObject(UserContext);
                        MonkeyCache.FileStore.Barrel.ApplicationId = "Fendavo";
                        CacheMonkeyHelper.Current.AddUrl("UserContext", objJsonOrg);
                    }
                    else
                    {
                        IEnumerable<IAccount> accounts = await PCASignIn.GetAccountsAsync();
                        IAccount firstAccount = accounts.FirstOrDefault();
                        var authResult = await PCASignIn.AcquireTokenSilent(AppSettings.Scopes, GetAccountByPolicy(accounts, AppSettings.PolicySignIn)).WithB2CAuthority(AppSettings.AuthoritySignIn).WithForceRefresh(true).ExecuteAsync().ConfigureAwait(false);
                        UserContext = UpdateUserInfo(authResult);
                        CacheStorageHelper.UserSex = UserContext.Gender;
                        string objJsonOrg = JsonConvert.SerializeObject(UserContext);
                        MonkeyCache.FileStore.Barrel.ApplicationId = "Fendavo";
                        CacheMonkeyHelper.Current.AddUrl("UserContext", objJsonOrg);
                    }

                    return true;
                }
                catch (MsalUiRequiredException ex)
                {
                    _ = ex.Message;
                    // A MsalUiRequiredException happened on AcquireTokenSilentAsync. This indicates you need to call AcquireTokenAsync to acquire a token
                    System.Diagnostics.Debug.WriteLine($"MsalUiRequiredException: {ex.Message}");
                    try
                    {
                        if (!CacheStorageHelper.IsSignInPageOpen)
                        {
                            CacheStorageHelper.IsSignInPageOpen = true;
                            AppCenterHelper.AddTrackEvent("B2CAuthenticationService: Token Expired User Needs To Login/Register");
                            
                            SystemWebViewOptions swo = new SystemWebViewOptions();

                            if (DeviceInfo.Platform == DevicePlatform.iOS)
                            {
                                swo.iOSHidePrivacyPrompt = true;
                            }

                            AuthenticationResult authResult;
                            if (DeviceInfo.Platform == DevicePlatform.iOS)
                            {
                                authResult = await PCASignIn.AcquireTokenInteractive(AppSettings.Scopes)
                                    .WithSystemWebViewOptions(swo)
                                    .WithParentActivityOrWindow(ParentActivityOrWindow)
                                    .ExecuteAsync().ConfigureAwait(false);

                                UserContext = UpdateUserInfo(authResult);

                                CacheStorageHelper.UserSex = UserContext.Gender;
                                string objJsonOrg = JsonConvert.SerializeObject(UserContext);
                                MonkeyCache.FileStore.Barrel.ApplicationId = "Fendavo";
                                CacheMonkeyHelper.Current.AddUrl("UserContext", objJsonOrg);
                            }
                            else
                            {
                                authResult = await PCASignIn.AcquireTokenInteractive(AppSettings.Scopes)
                                    .WithSystemWebViewOptions(swo)
                                     .WithParentActivityOrWindow(App.ParentActivityOrWindow)
                                    .ExecuteAsync().ConfigureAwait(false);

                                UserContext = UpdateUserInfo(authResult);
                                CacheStorageHelper.UserSex = UserContext.Gender;
                                string objJsonOrg = JsonConvert.SerializeObject(UserContext);
                                MonkeyCache.FileStore.Barrel.ApplicationId = "Fendavo";
                                CacheMonkeyHelper.Current.AddUrl("UserContext", objJsonOrg);
                            }                                
                        }
                        return true;
                    }
                    catch (Exception ex2)
                    {
                        AppCenterHelper.TrackCrashes(ex2, "B2CAuthenticationService", "GetUserToken");
                        App.Current?.CloseWindow(Application.Current.MainPage.Window);
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "B2CAuthenticationService", "GetUserToken");
                    App.Current?.CloseWindow(Application.Current.MainPage.Window);
                    return false;
                }
            }                  
            else
            {
                if (Fendavo.Mobile.Helper.CacheMonkeyHelper.Current.CheckUrlIsUrlFoundInCachee("UserContext"))
                {
                    var tempUserContent = CacheMonkeyHelper.Current.GetCahedUrl("UserContext");
                    UserContext = JsonConvert.DeserializeObject<Fendavo.Mobile.Models.User>(tempUserContent);
                    return true;
                }
            }
            return false;
        }

        public async Task<Fendavo.Mobile.Models.User> ChangePasswordAsync()
        {
            AuthenticationResult result = await PCASignIn.AcquireTokenInteractive(AppSettings.Scopes)
                                       .WithPrompt(Prompt.NoPrompt)
                                       .WithAuthority(AppSettings.AuthorityPasswordChange, true)
                                       .WithParentActivityOrWindow(App.ParentActivityOrWindow)
                                       .ExecuteAsync();

            return UpdateUserInfo(result);
        }

        // Get Account By Policy
        private IAccount GetAccountByPolicy(IEnumerable<IAccount> accounts, string policy)
        {
            foreach (var account in accounts)
            {
                string userIdentifier = account.HomeAccountId.ObjectId.Split('.')[0];
                if (userIdentifier.EndsWith(policy.ToLower())) return account;
            }
            return null;
        }

        private string Base64UrlDecode(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            s = s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=');
            var byteArray = Convert.FromBase64String(s);
            return Encoding.UTF8.GetString(byteArray, 0, byteArray.Count());
        }

        public Fendavo.Mobile.Models.User UpdateUserInfo(AuthenticationResult ar)
        {
            var user = new Fendavo.Mobile.Models.User();

            user.AuthToken = ar.AccessToken;
            user.Id = ar.UniqueId;

            JObject user_info = ParseIdToken(ar.IdToken);

            user.EmailAddress = user_info["emails"][0]?.ToString();
            if (user_info["acr"]?.ToString() == AppSettings.PolicySignIn)
            {
                string operation = user_info["Operation"]?.ToString();
                string gender = user_info["extension_Gender"]?.ToString();
                user.Gender = gender;

                if (!string.IsNullOrEmpty(operation) && operation == "SignUp")
                {
                    AppCenterHelper.AddTrackEvent("Returning from ADB2C : Signup of new user");
                    user.IsNewUser = true;
                }
                else
                {
                    AppCenterHelper.AddTrackEvent("Returning from ADB2C : Login to user profile");
                    user.IsNewUser = false;
                }
            }

            return user;
        }

        private JObject ParseIdToken(string idToken)
        {
            // Get the piece with actual user info
            idToken = idToken.Split('.')[1];
            idToken = Base64UrlDecode(idToken);
            return JObject.Parse(idToken);
        }

        public void SetParent(object parent)
        {
            App.ParentActivityOrWindow = parent;
        }
        public async Task<bool> SignOutAsyncForNewPolicy()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("B2CAutenticationServices: User Signout From ADB2C");

                IEnumerable<IAccount> accounts = await PCASignIn.GetAccountsAsync();
                while (accounts.Any())
                {
                    await PCASignIn.RemoveAsync(accounts.FirstOrDefault());
                    accounts = await PCASignIn.GetAccountsAsync();
                }

                Fendavo.Mobile.Models.User newUser = new Fendavo.Mobile.Models.User();

                return true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "B2CAuthenticationService", "SignOutAsyncForNewPolicy");
                return false;
            }
        }

        public Fendavo.Mobile.Models.User GetUserContext()
        {
            return UserContext;
        }
    }

}
