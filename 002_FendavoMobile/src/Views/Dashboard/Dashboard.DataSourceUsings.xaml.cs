using Fendavo.Mobile.Components;
using Fendavo.Mobile.ViewModels;
using Newtonsoft.Json;
using Syncfusion.Maui.DataSource;


namespace Fendavo.Mobile.Views.Dashboard
{
	public partial class Dashboard : CustomPageNew
	{

	}
}
