using Mopups.Pages;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public partial class ContractionsTimerNotificationPage : PopupPage
{
    /// <summary>
    /// InitializeComponent builds the XAML-declared controls; named elements stay null until it
    /// runs.
    /// </summary>
    public ContractionsTimerNotificationPage()
    {
        InitializeComponent();
    }
}
