/*
 * Stores, clears and reads the current account's basics (profile id, email, auth token and
 * optional feature permissions), reading them back as a Models.User.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using IO.Swagger.Model;

namespace Fendavo.Mobile.IServices
{
    public interface IAuthService
    {
        Task StoreCurrentAccountBasics(string SelectedProfileId, string email, string authToken, List<FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature> permissions = null);
        Task ClearCurrentAccountBasics();
        Task<Models.User> GetCurrentAccountBasicsAsync();
    }
}
