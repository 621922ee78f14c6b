/*
 * Hosts the intermittent fasting web page with the bottom navigation bar and turns certain
 * navigation URLs into app actions, cancelling each web request. "goBack" returns to the previous
 * screen and then clears the IsVSOpen flag. "navigateVsWeightGoal" opens the weight screen.
 */
using SkiaSharp;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Components;
using SkiaSharp.Views.Maui;
using Microsoft.Maui.Controls.Shapes;
using Fendavo.Mobile.Models;
using SkiaSharp.Views.Maui.Controls;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Controls;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.IntermittentFasting;

public partial class IFViewer : CustomPageNew
{
	public IFViewer(IFViewerViewModel iFViewerViewModel)
	{
        InitializeComponent();
        BindingContext = iFViewerViewModel;
        // Links this page, its navigation bar and its web view.
        NavigateBindingContext.IFWebview(this, BNB, mWebView);
    }
    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
	{
        if (BindingContext is not IFViewerViewModel vm) return;
        var url = e.Url;

        if (url.Contains("goBack"))
        {
            e.Cancel = true;
            await vm.goToBackScreen();
            // The flag is cleared only after the awaited back navigation finishes.
            CacheStorageHelper.IsVSOpen = false;
        }

        if (url.Contains("navigateVsWeightGoal"))
        {
            e.Cancel = true;
            
            await vm.goToWeight();
        }
    }
}
