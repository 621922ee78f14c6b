using Android.Content;
using Android.OS;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Platform;
using Microsoft.Maui.Storage;

namespace Fendavo.Mobile.Views.Dashboard;

public partial class Dashboard : Components.CustomPageNew
{

}
