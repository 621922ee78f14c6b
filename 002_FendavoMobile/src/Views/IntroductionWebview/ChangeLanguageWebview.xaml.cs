/*
 * Shows the language web page and turns its link taps into view model calls. Navigations whose URL
 * contains either marker are cancelled so the web view stays put while the app navigates natively.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.IntroductionWebview;

public partial class ChangeLanguageWebview : CustomPageNew
{
		public ChangeLanguageWebview(ChangeLanguageWebviewViewModel changeLanguageWebviewViewModel)
	{
		InitializeComponent();
		BindingContext = changeLanguageWebviewViewModel;
        NavigateBindingContext.ChangeLanguagePage(this, mWebView);
	}

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var bindingContext = this.BindingContext;
        ChangeLanguageWebviewViewModel? vm = bindingContext as ChangeLanguageWebviewViewModel;

        if (vm == null)
            return;

        // Each marker is checked on its own, so a URL with both runs both calls, language
        // selection first.
        if (e.Url.Contains("ChangeLanguageTapped"))
        {
            e.Cancel = true;
            await vm.GoBackToLanguageSelection();
        }

        if (e.Url.Contains("LoginTapped"))
        {
            e.Cancel = true;
            await vm.GoToLogIn();
        }
    }
}
