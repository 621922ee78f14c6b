using Fendavo.Mobile.Components;
using Fendavo.Mobile.CoreModels.ProfileDtls;
using Fendavo.Mobile.CoreModels.PregnancyDashboard;
using Fendavo.Mobile.CoreServices;
using Fendavo.Mobile.CoreModels.Pregnancy;
using Syncfusion.Maui.Inputs;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Layouts;
using BlurEffectView = Fendavo.Mobile.Components.Controls.BlurEffectView;
using HorizontalAlignment = Microsoft.Maui.Controls.HorizontalAlignment;
using PancakeView = PancakeViewCompat.PancakeView;
using VerticalAlignment = Microsoft.Maui.Controls.VerticalAlignment;
using View = Microsoft.Maui.Controls.View;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

public partial class PregnancyDashboardLandingPage : CustomPageNew
{
    private sealed partial class DashboardState
    {
    }
}
