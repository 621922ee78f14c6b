/*
 * Builds the contraction timer page from XAML, binds the injected view model, then passes the page
 * and BNB to NavigateBindingContext.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public partial class TimerPage : CustomPageNew {
    public TimerPage(TimerPageViewModel timerPageViewModel)
    {
        InitializeComponent();
        BindingContext = timerPageViewModel;
        NavigateBindingContext.ContractionTimerPage(this, BNB);
    }
}
