/*
 * Launches an external app from a URI with token, account id and URL, returning a bool.
 */
using System.Threading.Tasks;

namespace Fendavo.Mobile.IServices
{
    public interface IOpenExternalAppService
    {
        Task<bool> LaunchApp(string uri, string tokenID, string acountID, string url);
    }
}
