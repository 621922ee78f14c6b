/*
 * Shows a web view page with the bottom navigation bar wired to it. A navigation whose URL
 * contains "goBack" is cancelled and replaced by the view model's back navigation.
 */
using Fendavo.Mobile.Components;
namespace Fendavo.Mobile.Views.Support;

public partial class AboutWebView : CustomPageNew
{
	public AboutWebView()
	{
        InitializeComponent();

        // Setting up the Bottom Navigation bar buttons actions
        Components.BottomNavigationBar.NavigateBindingContext.AboutUsViewPage(this, mWebView);
    }


    async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var viewModel = BindingContext as AboutWebviewViewModel;
        // Without an AboutWebviewViewModel as binding context, every navigation proceeds
        // unchanged.
        if (viewModel == null)
        {
            return;
        }

        if (e.Url.Contains("goBack"))
        {
            e.Cancel = true;
            await viewModel.GoBack();
        }
    }

}
