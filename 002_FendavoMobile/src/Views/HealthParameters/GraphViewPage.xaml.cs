/*
 * Intercepts navigation in the page's web view, cancelling URLs that contain known markers and
 * handling them through the view model or cache flags; the constructor also wires the bottom
 * navigation bar to the web view.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.HealthParameters;

public partial class GraphViewPage : CustomPageNew
{
    public GraphViewPage(GraphViewPageViewModel graphViewPageViewModel)
    {
        InitializeComponent();

        BindingContext = graphViewPageViewModel;
        Components.BottomNavigationBar.NavigateBindingContext.GraphViewPage(this, BNB, mWebView);
    }

    /// <summary>
    /// Markers are tested independently rather than as else-if, so a URL with several markers runs
    /// each matching branch in order, and URLs with no marker load normally.
    /// </summary>
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        if (BindingContext is not GraphViewPageViewModel vm)
        {
            return;
        }
        string url = e.Url;
        if (url.Contains("addNewValue"))
        {
            e.Cancel = true;
            await vm.AddNewValue();
        }
        if (url.Contains("addCircle"))
        {
            e.Cancel = true;
        }
        if (url.Contains("update_btn") || url.Contains("saved_btn"))
        {
            e.Cancel = true;
            // The cache tag is the selected vital sign followed by the profile id.
            CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(CacheStorageHelper.LatestVitalSignSelected + CacheStorageHelper.SelectedProfileId());
            CacheStorageHelper.RefreshGraphValues = true;
            CacheStorageHelper.RefreshDBWebView = true;
        }
        if (url.Contains("goBack"))
        {
            e.Cancel = true;
            await vm.GoBack();
            // The flag is cleared only after GoBack completes.
            CacheStorageHelper.IsVSOpen = false;
        }
        if (url.Contains("message="))
        {
            e.Cancel = true;
            await vm.GoToVitalData(url);
        }
        if (url.Contains("newUrl"))
        {
            e.Cancel = true;
            await vm.NavigatingToNativeBrowser(url, "");
        }
    }

}
