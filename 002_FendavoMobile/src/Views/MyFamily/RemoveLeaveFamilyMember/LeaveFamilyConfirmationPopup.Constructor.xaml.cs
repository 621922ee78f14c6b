using Mopups.Pages;

namespace Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember;

public partial class LeaveFamilyConfirmationPopup : PopupPage
{
    /// <summary>
    /// InitializeComponent builds the XAML-declared controls; named elements stay null until it
    /// runs.
    /// </summary>
    public LeaveFamilyConfirmationPopup()
    {
        InitializeComponent();
    }
}
