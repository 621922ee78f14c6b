/*
 * Code-behind page whose constructor only builds its XAML-declared layout.
 */
namespace Fendavo.Mobile.Views.Support;

public partial class HelpEmail : global::Fendavo.Mobile.Components.CustomPageNew
{
	public HelpEmail()
	{
		// Must run first, or XAML-named controls stay null.
		InitializeComponent();
	}
}
