/*
 * Wallet screen whose web view signals navigation through URL markers: a URL containing "goBack"
 * or "home" is cancelled and routed to the matching view model command.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.Web3;

public partial class WalletPage : CustomPageNew
{
    
    public WalletPage(WalletPageViewModel walletPageViewModel)
    {
        InitializeComponent();
        BindingContext = walletPageViewModel;

        // Setting up the Bottom Navigation bar buttons actions
        Components.BottomNavigationBar.NavigateBindingContext.Web3Page(this, mWebView);
    }

    async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var viewModel = BindingContext as WalletPageViewModel;
        // Without a WalletPageViewModel as binding context, every navigation proceeds normally.
        if (viewModel == null)
        {
            return;
        }
        
        if (e.Url.Contains("goBack"))
        {
            e.Cancel = true;
            await viewModel.goToBackScreen();
        }
        
        // Independent of the "goBack" check, so a URL containing both markers runs the back
        // command first, then the home one.
        if (e.Url.Contains("home"))
        {
            e.Cancel = true;
            await viewModel.goToButtonClick();  
        }
        
    }

    
}
