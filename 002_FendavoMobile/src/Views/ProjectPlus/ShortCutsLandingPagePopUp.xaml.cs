using Mopups.Pages;

namespace Fendavo.Mobile.Views.ProjectPlus;

public partial class ShortCutsLandingPagePopUp : PopupPage
{
    /// <summary>
    /// InitializeComponent builds the XAML-declared controls; named elements stay null until it
    /// runs.
    /// </summary>
    public ShortCutsLandingPagePopUp()
    {
        InitializeComponent();
    }
}
