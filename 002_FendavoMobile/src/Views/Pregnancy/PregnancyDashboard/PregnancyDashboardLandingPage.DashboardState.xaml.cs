using Fendavo.Mobile.Components;
using Syncfusion.Maui.Inputs;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Layouts;
using View = Microsoft.Maui.Controls.View;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyDashboardLandingPage : CustomPageNew
{
    private sealed partial class DashboardState
    {
    }
}
