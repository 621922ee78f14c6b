/*
 * Builds the dashboard page, showing the system status bar only when the view model reports a
 * mobile device.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.ViewModels;
using Newtonsoft.Json;
using Prism.Navigation;
using SkiaSharp;
using SkiaSharp.Views.Maui;

namespace Fendavo.Mobile.Views.Dashboard;

public partial class Dashboard : CustomPageNew
{
    bool hasShownPopup = false;

    int counter = 0;

    public Dashboard()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which creates SystemStatusBar from the XAML.
        SystemStatusBar.IsVisible = DataContext.VM.IsMobileDevice;
    }
}
