/*
 * Shows the Quick Share web view with its bottom navigation bar, and turns marker URLs into app
 * actions instead of page loads: share links go to the view model's share handler, and goBack goes
 * to its back-screen method.
 */
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Quickshare;

public partial class QSWebView : CustomPageNew
{
    public QSWebView(QSWebviewViewModel qSWebviewViewModel)
    {
        InitializeComponent();
        BindingContext = qSWebviewViewModel;
        NavigateBindingContext.QuickShareWebview(this, BNB, mWebView);

    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        if (BindingContext is not QSWebviewViewModel vm)
                return;


        var url = e.Url;
        if (url.Contains("Share?message"))
        {
            e.Cancel = true;
            // The whole URL, query string included, is passed on unchanged.
            await vm.NavigateToShareLink(url);
        }
        if (url.Contains("goBack"))
        {
            // Cancelling first keeps the web view from trying to load the marker URL as a real
            // page.
            e.Cancel = true;

            await vm.goToBackScreen();
        }
    }
}
