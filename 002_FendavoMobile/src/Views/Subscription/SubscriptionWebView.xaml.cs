/*
 * Shows a web-based subscription flow and turns certain navigation URLs into view-model actions
 * instead of loading them. Each navigation is checked for marker substrings; a match cancels the
 * load and calls the view model to go back, open the dashboard or purchase.
 */
using Fendavo.Mobile.Views.Subscription;
using Newtonsoft.Json.Linq;
using System;
using System.Linq;

namespace Fendavo.Mobile.Views.Subscription;

public partial class SubscriptionWebView
{
    public SubscriptionWebView(SubscriptionWebviewViewModel subscriptionWebviewViewModel)
    {
        InitializeComponent();
        BindingContext = subscriptionWebviewViewModel;

        Components.BottomNavigationBar.NavigateBindingContext.JHSubscriptionViewPage(this, mWebView);
    }

    protected override bool OnBackButtonPressed()
    {
        (BindingContext as SubscriptionWebviewViewModel).GoBack();

        // Returning true keeps the default back handling from running as well.
        return true;
    }
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var vm = this.BindingContext as SubscriptionWebviewViewModel;

        if (vm == null)
            return;

        string url = e.Url;

        // The checks are separate ifs, so a URL holding several markers runs each matching action
        // in this order.
        if (url.Contains("goBack"))
        {
            e.Cancel = true;

            await vm.GoBack();
        }

        if (url.Contains("gotoDashboard"))
        {
            e.Cancel = true;

            await vm.GoToDashboard();
        }       

        if (url.Contains("SubscriptionPurchaseTypeId"))
        {
            var newUrl = System.Net.WebUtility.UrlDecode(url);

            e.Cancel = true;

            // Keeps the text after the first '=' in the decoded URL, then up to the first '&'; for
            // example "...?SubscriptionPurchaseTypeId=ABC&x=1" yields "ABC".
            newUrl = newUrl.Substring(newUrl.IndexOf("=") + 1);

            string[] arr = newUrl.Split('&');

            string quixSubscriptionCode = arr[0];

            await vm.SubscriptionPurchase(quixSubscriptionCode);
        }

        if (url.Contains("PaymentConfirmed"))
        {
            e.Cancel = true;

            await vm.GoBack();
        }
    }
}
