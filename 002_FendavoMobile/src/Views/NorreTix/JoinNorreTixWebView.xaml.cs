/*
 * Hosts a page whose web view reports each navigation, storing the URL and reacting to text
 * markers in it by cancelling the load, showing or hiding the Shell navigation bar, or calling the
 * bound view model to go back or open a web page. The stored URL is checked again when the page
 * disappears.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.NorreTix;

using Microsoft.Maui.Controls;

public partial class JoinNorreTixWebView : CustomPageNew
{
    public string newURL
    {
        get => currentUrl;
        set
        {
            // Ordinal comparison skips change notification when the same URL is set again.
            if (string.Equals(currentUrl, value, StringComparison.Ordinal))
            {
                return;
            }

            currentUrl = value;
            OnPropertyChanged();
        }
    }

    private string currentUrl = string.Empty;

    public JoinNorreTixWebView()
    {
        this.InitializeComponent();            
    }
    
    protected override async void OnDisappearing()
    { 
        if (this.BindingContext is JoinNorreTixViewModel vm)
        {
            // Leaving the page on a clinical-study.example URL also calls goToBackScreen, unless
            // the page was opened from the dashboard.
            if (!vm.IsLoadedfromDashboard && newURL.Contains("clinical-study.example"))
                await vm.goToBackScreen();
        }
        else
        {
            // Without that view model, base.OnDisappearing is skipped.
            return;
        }
        base.OnDisappearing();
    }
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        if (this.BindingContext is JoinNorreTixViewModel vm)
        {
            var url = e.Url;
            this.newURL = url;

            if (url.Contains("openDashbord"))
            {
                // Cancelling stops the web view loading this URL, but the later checks still run
                // on it.
                e.Cancel = true;
                 
                await vm.goToBackScreen();
            }

            if (url.Contains("tokenId"))
            {
                if (vm.IsLoadedfromDashboard == false)
                    Shell.SetNavBarIsVisible(this, false);                
            }
            if (url.Contains("openFrame"))
            {
                Shell.SetNavBarIsVisible(this, true);

                await vm.goToWebPage();
            }
        }
    }
}
