/*
 * Help page whose constructor only builds the controls declared in its XAML markup.
 */
using Syncfusion.Maui.Core;

namespace Fendavo.Mobile.Views.Support;

public partial class Help : Fendavo.Mobile.Components.CustomPageNew
{
	public Help()
	{
		InitializeComponent();
	}
}
