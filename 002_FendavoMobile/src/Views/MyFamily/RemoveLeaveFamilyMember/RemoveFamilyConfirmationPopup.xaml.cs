/*
 * Code-behind for a Mopups popup page whose layout InitializeComponent loads from the paired XAML.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember;

public partial class RemoveFamilyConfirmationPopup : PopupPage
{
    public RemoveFamilyConfirmationPopup()
	{
		InitializeComponent();
	}
}
