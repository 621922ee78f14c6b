/*
 * Popup page shown through Mopups, with its content defined in XAML.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class DeleteFoldersPopUp : PopupPage
{
	public DeleteFoldersPopUp()
	{
		// Builds the controls declared in the XAML.
		InitializeComponent();
	}
}
