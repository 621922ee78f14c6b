using System;
using System.Net;
using System.Threading.Tasks;
using Fendavo.Mobile.IServices;
using Microsoft.Maui.ApplicationModel;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Opens another app through its URI scheme, handing it the account and the address to open.
    /// </summary>
    public class OpenExternalAppService : IOpenExternalAppService
    {
        public async Task<bool> LaunchApp(string uri, string tokenID, string acountID, string url)
        {
            var target = $"{uri}://?tokenId={WebUtility.UrlEncode(tokenID)}&accountId={WebUtility.UrlEncode(acountID)}&url={WebUtility.UrlEncode(url)}";
            if (!Uri.TryCreate(target, UriKind.Absolute, out var appUri))
                return false;
            return await Launcher.Default.TryOpenAsync(appUri);
        }
    }
}
