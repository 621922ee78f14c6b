using CommunityToolkit.Mvvm.Messaging;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Models;
using Mopups.Services;
using System.Dynamic;

namespace Fendavo.Mobile.Views.Dashboard
{
    public partial class Dashboard : CustomPageNew
    {
        private sealed partial class bps { }
    }
}
