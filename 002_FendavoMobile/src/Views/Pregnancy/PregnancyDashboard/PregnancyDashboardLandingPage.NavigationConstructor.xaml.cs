/*
 * Builds the pregnancy dashboard landing page from its markup, then binds it to a view model given
 * this page's navigation.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui.Media;
using Plugin.Media.Abstractions;
using Syncfusion.Maui.TabView;
using Syncfusion.Maui.Core;
using PancakeView;
using Microsoft.Maui;
namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyDashboardLandingPage : CustomPageNew
{
    public PregnancyDashboardLandingPage()
    {
        InitializeComponent();

        // Navigation is this page's INavigation, so the view model can push and pop pages.
        BindingContext = new PregnancyDashboardLandingPageViewModel(Navigation);
    }
}
