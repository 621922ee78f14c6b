/*
 * Hosts the vitals entry web page and turns certain navigation URLs into app actions, cancelling
 * each so the web view stays put. A URL containing "goBack" returns to the previous page. A URL
 * containing "saved_btn" or "update_btn" first flags graph values for refresh and removes cached
 * entries tagged "settings" and those for the selected vital sign and profile, then goes back.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Layouts;
using SkiaSharp;
using SkiaSharp.Views.Maui.Controls;

namespace Fendavo.Mobile.Views.HealthParameters;

public partial class AddVitalsView : CustomPageNew
{
    public AddVitalsView(AddVitalsViewViewModel addVitalsViewViewModel)
    {
        InitializeComponent();
        BindingContext = addVitalsViewViewModel;
        NavigateBindingContext.AddVitalsPage(this, webView);
    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        // Without the expected view model, nothing is intercepted and every navigation proceeds
        // normally.
        if (BindingContext is not AddVitalsViewViewModel vm) return;
        var url = e.Url;

        if (url.Contains("goBack"))
        {
            e.Cancel = true;
            await vm.GoBack();
        }

        if (url.Contains("saved_btn") || url.Contains("update_btn"))
        {
            e.Cancel = true;
            CacheStorageHelper.RefreshGraphValues = true;
            CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("settings");
            // The tag is the vital sign key joined with the profile id, so only that vital and
            // profile pair is invalidated.
            CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(CacheStorageHelper.LatestVitalSignSelected + CacheStorageHelper.SelectedProfileId());
            await vm.GoBack();
        }
    }
}
