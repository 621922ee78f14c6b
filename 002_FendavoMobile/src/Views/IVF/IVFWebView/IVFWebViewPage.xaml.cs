/*
 * Hosts the IVF web content and intercepts its navigations. URLs containing known keywords are
 * cancelled and turned into calls on the bound IVFWebViewModel, so the page's links drive native
 * actions.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.IVF.IVFWebView;

public partial class IVFWebViewPage : CustomPageNew
{
    public IVFWebViewPage(IVFWebViewModel iVFWebViewModel)
    {
        InitializeComponent();
        BindingContext = iVFWebViewModel;
        // Runs after InitializeComponent, because mWebView is assigned only once the XAML has
        // loaded.
        NavigateBindingContext.IVFWebview(this, mWebView);
    }


    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var bindingContext = this.BindingContext;
        IVFWebViewModel? vm = bindingContext as IVFWebViewModel;

        // If the binding context is not this view model, every navigation goes ahead unchanged.
        if (vm == null)
            return;

        if (e.Url.Contains("goBack"))
        {
            // Cancel is set before the await: the caller reads it when the handler first yields,
            // so setting it afterwards would let the page load.
            e.Cancel = true;
            await vm.GoBack();
        }
        // These are separate ifs rather than else-if, so a URL holding several keywords runs every
        // matching handler, in this order.
        if (e.Url.Contains("Medications") || e.Url.Contains("Appointments")
            || e.Url.Contains("FAQ") || e.Url.Contains("Questionnaire") || e.Url.Contains("MoodsTracker") || e.Url.Contains("JournalEntries"))
        {
            e.Cancel = true;
            await vm.GoToFeature(e.Url);
        }
        if (e.Url.Contains("enablePregnancy"))
        {
            e.Cancel = true;
            await vm.EnablePregnancy();
        }
        if (e.Url.Contains("EndJourney"))
        {
            e.Cancel = true;
            await vm.EndJourney();
        }
        if (e.Url.Contains("shareLink"))
        {
            e.Cancel = true;
            await vm.NavigateToShareLink(e.Url);
        }
        if (e.Url.Contains("url"))
        {
            e.Cancel = true;

            var url = Fendavo.Mobile.Helper.CacheStorageHelper.NavigatingIdNumber(e.Url, "url");

            await vm.NavigatingToNativeBrowser(url);
        }
    }
}
