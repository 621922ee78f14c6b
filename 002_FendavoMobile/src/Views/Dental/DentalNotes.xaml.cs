/*
 * Code-behind page deriving from CustomPageNew, with no logic of its own.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Dental;

public partial class DentalNotes : CustomPageNew
{
	public DentalNotes()
	{
		// Builds the controls declared in the paired XAML markup.
		InitializeComponent();
	}
}
