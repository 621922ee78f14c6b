using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.Dashboard
{
	[XamlFilePath("Views\\Dashboard\\Dashboard.xaml")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class Dashboard : CustomPageNew
	{
	}
}
