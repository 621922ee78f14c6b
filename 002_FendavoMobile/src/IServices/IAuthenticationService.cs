/*
 * Declares user-session operations, mostly asynchronous; GetUserToken receives both a cancellation
 * token and its source, so an implementation can observe cancellation and also trigger it.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Fendavo.Mobile.IServices
{
    public interface IAuthenticationService
    {
        void SetParent(object parent);
        Task<Models.User> ChangePasswordAsync();
        Task<bool> GetUserToken(CancellationToken cancellationToken, CancellationTokenSource cancellationTokenSource);
        Task<bool> SignOutAsyncForNewPolicy();
        Models.User GetUserContext();
    }
}
