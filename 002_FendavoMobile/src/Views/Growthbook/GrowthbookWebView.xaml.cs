/*
 * Hosts a web view page and turns navigations whose URL contains a marker word into view-model
 * actions instead of loads.
 */
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Growthbook;

public partial class GrowthbookWebView : CustomPageNew
{
    public GrowthbookWebView(GrowthbookWebviewViewModel growthbookWebviewViewModel)
	{
		InitializeComponent();
		BindingContext = growthbookWebviewViewModel;
        NavigateBindingContext.GBWebview(this, BNB, mWebView);
    }
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var BindingContext = this.BindingContext;
        if (BindingContext is GrowthbookWebviewViewModel vm)
        {
            string url = e.Url;

            // Both checks run, so a URL containing both markers triggers both actions.
            if (url.Contains("goBack"))
            {
                // Cancel is set before the await because the handler returns to the web view at
                // its first await.
                e.Cancel = true;
                await vm.GoBack();
            }
            if (url.Contains("upgradeSubscription"))
            {
                e.Cancel = true;
                await vm.GoToSubscription();
            }
        }
    }
}
