/*
 * Opens a URI in the system-preferred browser, and reports any failure, such as an unparsable URI
 * string, to App Center instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;

namespace Fendavo.Mobile.Helper
{
    public class BrowserHelper
    {
        public static async Task OpenBrowser(string uri)
        {
            try
            {
                await Browser.Default.OpenAsync(new Uri(uri), BrowserLaunchMode.SystemPreferred);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "BrowserHelper", "OpenBrowser");
            }

        }
    }
}
