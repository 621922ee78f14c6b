/*
 * Code-behind page whose constructor only builds the controls declared in its XAML markup.
 */
using Fendavo.Mobile.Components;
using Syncfusion.Maui.ListView;

namespace Fendavo.Mobile.Views.Proxy;

public partial class SelectVerifyingParty : CustomPageNew
{
	public SelectVerifyingParty()
	{
		InitializeComponent();
	}
}
