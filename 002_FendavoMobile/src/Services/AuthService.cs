/*
 * Keeps the signed-in account's id, email, auth token and permission list in MAUI Preferences
 * under fixed keys, so they outlast an app restart. StoreCurrentAccountBasics writes them,
 * GetCurrentAccountBasicsAsync reads them back into a User model, and ClearCurrentAccountBasics
 * overwrites each one with an empty string rather than removing it. The methods are async only in
 * signature: every Preferences call runs synchronously.
 */
using System;
using System.Collections.Generic;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.IServices;
using IO.Swagger.Model;
using Newtonsoft.Json;
using System.Threading.Tasks;
using Microsoft.Maui.Storage;

namespace Fendavo.Mobile.Services
{
    public class AuthService : IAuthService
    {
        private const string UserEmailKey = "FendavoUserEmail";
        private const string UserTokenKey = "FendavoUserToken";
        private const string UserIdKey = "FendavoUserId";
        private const string UserPermissionsKey = "FendavoUserPermissions";

        public async Task<Fendavo.Mobile.Models.User> GetCurrentAccountBasicsAsync()
        {
            string email = Preferences.Get(UserEmailKey, null);
            string authToken = Preferences.Get(UserTokenKey, null);
            string userId = Preferences.Get(UserIdKey, null);
           
                // A missing permissions entry becomes an empty string. Json.NET gives null for
                // empty input, so Permissions is null both before any store and after a clear.
                var permissionsString = Preferences.Get(UserPermissionsKey, null) ?? string.Empty;
            var userPermissions = JsonConvert.DeserializeObject<List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>>(permissionsString);

            return await Task.FromResult(new Fendavo.Mobile.Models.User
            {
                Id = userId,
                EmailAddress = email,
                AuthToken = authToken,
                Permissions = userPermissions
            });
        }

        public async Task StoreCurrentAccountBasics(string userId, string email, string authToken, List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature> permissions = default(List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>))
        {
            await Task.FromResult(string.Empty);

            Preferences.Set(UserEmailKey, email);
            Preferences.Set(UserTokenKey, authToken);
            Preferences.Set(UserIdKey, userId);
           

            // With null permissions, the default, the stored list keeps its earlier value while
            // the other three values are replaced.
            if(permissions != null)
            {
                Preferences.Set(UserPermissionsKey, JsonConvert.SerializeObject(permissions ?? new System.Collections.Generic.List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature>()));
            }
        }

       public async Task ClearCurrentAccountBasics()
		{
            await Task.FromResult(string.Empty);

            // A later read returns "" for these keys, not null, because the entries still exist.
            Preferences.Set(UserEmailKey, "");
            Preferences.Set(UserTokenKey, "");
            Preferences.Set(UserIdKey, "");
            Preferences.Set(UserPermissionsKey, "");
		}
    }
}
