using Fendavo.Mobile.AppObjects;
using Fendavo.Mobile.AppObjects.Endpoints;
using Fendavo.Mobile.AppObjects.Models;
using Fendavo.Mobile.AppObjects.Models.OfflineEntities;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.Elements;
using Fendavo.Mobile.FrequentUsed;
using Fendavo.Mobile.FrequentUsed.Enums;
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
