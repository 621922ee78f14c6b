using Fendavo.Mobile.Components;
using Microsoft.Azure.Cosmos;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.ViewModels;
using banditoth.MAUI.DeviceId;
using SkiaSharp;
using Syncfusion.Maui.Core;

namespace Fendavo.Mobile.Views.HealthParameters;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HealthParametersList : CustomPageNew
{
}
