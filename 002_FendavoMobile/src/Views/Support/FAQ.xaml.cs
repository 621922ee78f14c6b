/*
 * Shows FAQ content in a web view bound to an injected view model, and sends any mailto: link to
 * the browser helper instead of loading it.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.Support;

public partial class FAQ : CustomPageNew
{
    public FAQ(FAQViewModel fAQViewModel
        )
	{
		InitializeComponent();
        BindingContext = fAQViewModel;

        // Setting up the Bottom Navigation bar buttons actions
        Components.BottomNavigationBar.NavigateBindingContext.FAQViewPage(this, webView);
    }

    private async void Browser_Navigating(object sender, WebNavigatingEventArgs e)
    {
        if (e.Url.Contains("mailto:"))
        {
            // Cancelling keeps the web view from trying to load the mailto: URL itself.
            e.Cancel = true;
            await BrowserHelper.OpenBrowser(e.Url);
        }

    }
}
