using Mopups.Pages;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyWelcomePopUp : PopupPage
{
    /// <summary>
    /// InitializeComponent builds the XAML-declared controls; named elements stay null until it
    /// runs.
    /// </summary>
    public PregnancyWelcomePopUp()
    {
        InitializeComponent();
    }
}
