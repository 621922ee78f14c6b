using CommunityToolkit.Mvvm.Messaging;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.ListPicker;
using Fendavo.Mobile.Data;
using Fendavo.Mobile.Data.Interfaces;
using Fendavo.Mobile.Data.Repositories;
using Fendavo.Mobile.Helpers;
using Fendavo.Mobile.Messages;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Models.JsonResult;
using Fendavo.Mobile.Resources.Languages;
using Fendavo.Mobile.ViewModels.Handlers;
using Mopups.Services;
using System.Dynamic;
using Fendavo.Mobile.Views.Administrator;
using static Fendavo.Mobile.Views.Alerts.Alert;
using static Fendavo.Mobile.Views.Dashboard.Menu;
using static Fendavo.Mobile.Views.Pages.CropPlanner.GetFarmPage;

namespace Fendavo.Mobile.Views.Dashboard
{
    public partial class Dashboard : CustomPageNew
    {
        private sealed partial class bps { }
    }
}
