/*
 * Page code-behind whose only work is building its XAML-defined layout in the constructor.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Proxy;

public partial class ProxyDetails : CustomPageNew
{
	public ProxyDetails()
	{
		InitializeComponent();
	}
}
