/*
 * Popup page whose constructor only builds the layout declared in its XAML.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.MyFamily.MemberDetails;

public partial class UpgradeMemberPopUp : PopupPage
{
    public UpgradeMemberPopUp()
    {
        InitializeComponent();
    }
}
