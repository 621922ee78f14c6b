using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls.Xaml;
using System.Dynamic;

namespace Fendavo.Mobile.Views.Dashboard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Dashboard : CustomPageNew
{
}
