/*
 * Builds the contractions landing page from XAML, binds the injected view model, then passes the
 * page and BNB to NavigateBindingContext.ContractionPage.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public partial class ContractionsLandingPage : CustomPageNew
{
	public ContractionsLandingPage(ContractionsLandingPageViewModel contractionsLandingPage)
	{
        InitializeComponent();
        BindingContext = contractionsLandingPage;
        // This must follow InitializeComponent, because XAML-named fields such as BNB are only
        // assigned there.
        NavigateBindingContext.ContractionPage(this, BNB);
    }
}
