/*
 * Creates the page from its XAML markup and makes the supplied view model its binding source.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyDashboardLandingPage : CustomPageNew
{
	public PregnancyDashboardLandingPage(PregnancyDashboardLandingPageViewModel landingPageViewModel)
	{
        InitializeComponent();

        this.BindingContext = landingPageViewModel;
	}
}
