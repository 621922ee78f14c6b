/*
 * Page code-behind whose constructor only builds the layout declared in its XAML.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Language;

public partial class SelectLanguage : CustomPageNew
{
	public SelectLanguage()
	{
		// Creates the XAML-declared controls, so it must run before they are used.
		InitializeComponent();
	}
}
