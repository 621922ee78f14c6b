/*
 * Code-behind for a popup page that only loads its XAML layout when constructed.
 */
using ZXing.Net.Maui;
using Fendavo.Mobile.IServices;
using IO.Swagger.Model;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Components;
using IO.Swagger.Client;
namespace Fendavo.Mobile.Views.Proxy;
public partial class RemoveProxy : CustomPopupPage
{
	public RemoveProxy()
	{
		InitializeComponent();
	}
}
