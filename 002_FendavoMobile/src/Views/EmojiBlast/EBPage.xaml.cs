/*
 * Hosts a web view with a bottom navigation bar and connects both to the page's view model. On
 * appearing, the page asks for camera and storage-read permission when they are not granted, then
 * notifies the view model. Navigations whose URLs carry marker words are cancelled and handled by
 * view-model calls instead. The static CacheStorageHelper.IsRefreshDrSearch flag decides when the
 * web view reloads and the bar reappears.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Helper;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Microsoft.Maui.Devices;

namespace Fendavo.Mobile.Views.EmojiBlast;

public partial class EBPage
{
    /// <summary>
    /// Counts flagged navigations in WebView_Navigated. After a reload it is reset to 1 and then
    /// incremented, so it stays at 2.
    /// </summary>
    public int cnt = 1;

    public EBPage(EBPageViewModel eBPageViewModel)
    {
        InitializeComponent();
        this.BindingContext = eBPageViewModel;
        NavigateBindingContext.ChatPageComponent(this, BNB, mWebView);
    }

    protected override async void OnAppearing()
    {
        // A permission is requested only when its check is not Granted, and the result of the
        // request is not examined.
        if (await Permissions.CheckStatusAsync<Permissions.Camera>() != PermissionStatus.Granted)
        {
            await Permissions.RequestAsync<Permissions.Camera>();
        }

        if (await Permissions.CheckStatusAsync<Permissions.StorageRead>() != PermissionStatus.Granted)
        {
            await Permissions.RequestAsync<Permissions.StorageRead>();
        }

        if (this.BindingContext is EBPageViewModel vm)
        {
            vm.OnPageAppearing();
            vm.BNB = BNB;
        }

        base.OnAppearing();
    }

    /// <summary>
    /// Used to handle back button events on destination page
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private async void WebView_Navigating(object sender,WebNavigatingEventArgs e)
    {
        if (BindingContext is not EBPageViewModel vm)
        {
            return;
        }

        var url = e.Url;
        if (url.Contains("goBack"))
        {
            // Cancel is set before the first await because the async void handler returns to the
            // web view at that await.
            e.Cancel = true;

            await vm.GoBack();
            if(CacheStorageHelper.IsRefreshDrSearch)
            {
                CacheStorageHelper.IsRefreshDrSearch = false;
                BNB.IsVisible = true;
                vm.OnPageAppearing();
            }
        }

        if (url.Contains("goToNewPage") && url.Contains("genericUrl"))
        {
            e.Cancel = true;
            var genericId = CacheStorageHelper.NavigatingId(url, "genericUrl");
            await vm.NavigatingToDynamicWebPage(genericId);
        }

        if (url.Contains("noRefreshGoBack"))
        {
            e.Cancel = true;
            vm.OnPageAppearing();
            if (CacheStorageHelper.IsRefreshDrSearch)
            {
                CacheStorageHelper.IsRefreshDrSearch = false;
                BNB.IsVisible = true;
            }
        }

    }

    public void WebView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        if (this.BindingContext is not EBPageViewModel)
        {
            return;
        }
        
        // Starting from cnt 1, the first match only raises cnt to 2. The second match reloads,
        // clears the flag, shows the bar and leaves cnt at 2, so a later flagged cycle reloads on
        // its first match.
        if (e.Url.Contains("/#/?") && CacheStorageHelper.IsRefreshDrSearch)
        {
            if (cnt == 2)
            {
                mWebView.Reload();
                CacheStorageHelper.IsRefreshDrSearch = false;
                cnt = 1;
                BNB.IsVisible = true;
            }
            cnt++;
        }
    }
}
