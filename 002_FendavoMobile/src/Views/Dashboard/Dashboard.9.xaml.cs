using Fendavo.Mobile.Components;
using Fendavo.Mobile.Resources.Components.Dashboard;
using Fendavo.Mobile.ViewModel.Dashboard;
using Fendavo.Mobile.ViewModel.Settings;
using Fendavo.Mobile.Views.Components;
using Fendavo.Mobile.Views.Settings;
using Microsoft.Maui.Controls.Xaml;
using System.Dynamic;

namespace Fendavo.Mobile.Views.Dashboard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Dashboard : CustomPageNew
{
}
