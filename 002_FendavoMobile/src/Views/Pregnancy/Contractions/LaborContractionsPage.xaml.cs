/*
 * Sets up the labor contractions page with its injected view model, then passes the page and BNB
 * to NavigateBindingContext.ContractionLaborPage.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public partial class LaborContractionsPage : CustomPageNew
{
    public LaborContractionsPage(LaborContractionsPageViewModel laborContractionsPageViewModel)
    {
        InitializeComponent();
        BindingContext = laborContractionsPageViewModel;
        NavigateBindingContext.ContractionLaborPage(this, BNB);
    }
}
