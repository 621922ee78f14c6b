/*
 * Hosts the period tracker web view bound to its view model, and turns any web navigation whose
 * URL contains "goBack" into the view model's back navigation.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.PeriodTracker;

public partial class PeriodTrackerWebView : CustomPageNew
{
    public PeriodTrackerWebView(PeriodTrackerViewModel periodTrackerViewModel)
	{
        InitializeComponent();

        BindingContext = periodTrackerViewModel;
        NavigateBindingContext.PeriodTracker(this,mWebView);
    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        PeriodTrackerViewModel vm = BindingContext as PeriodTrackerViewModel;

        if (vm is null)
            return;

        if (e.Url.Contains("goBack"))
        {
            // Cancel is set before the await because this async void handler returns to the caller
            // at its first await.
            e.Cancel = true;
            await vm.GoBack();
        }
    }
}
