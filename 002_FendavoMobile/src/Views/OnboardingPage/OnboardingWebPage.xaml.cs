/*
 * Hosts a web view and turns its navigations to marker URLs into view model navigation instead of
 * page loads.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Views.OnboardingPage;

namespace Fendavo.Mobile.Views.OnboardingPage;

public partial class OnboardingWebPage : CustomPageNew
{
    public OnboardingWebPage(OnboardingWebPageViewModel onboardingWebPageViewModel)
    {
        InitializeComponent();
        BindingContext = onboardingWebPageViewModel;
        Components.BottomNavigationBar.NavigateBindingContext.OnboardingPage(this, mWebView);
    }
   
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        // Any other binding context lets every navigation load normally.
        if (BindingContext is not OnboardingWebPageViewModel vm)
            return;

        var url = e.Url;

        if (url.Contains("goToDashboard"))
        {
            // Both checks are separate, so a URL with both markers runs both actions.
            e.Cancel = true;
            await vm.GoToDashboard();
        }

        if (url.Contains("goBack"))
        {
            e.Cancel = true;
            await vm.GoBack();
        }
    }
}
