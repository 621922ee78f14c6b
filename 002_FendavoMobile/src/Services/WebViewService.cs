using Fendavo.Mobile.IServices;
using Microsoft.Maui.ApplicationModel;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Opens a web address in the device's browser.
    /// </summary>
    public class WebViewService : IWebViewService
    {
        public void OpenUrl(string url)
        {
            _ = Browser.Default.OpenAsync(url, BrowserLaunchMode.SystemPreferred);
        }
    }
}
