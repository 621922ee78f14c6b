/*
 * A content view whose shortcut button tap only records an analytics event through
 * AppCenterHelper.
 */
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Components;

public partial class ShortCutsFAB : ContentView
{
    public ShortCutsFAB()
    {
        InitializeComponent();
    }

    private async void FAB_OpenShortCutsView(object sender, EventArgs e)
    {
        // The label is fixed text; no view is opened here.
        AppCenterHelper.AddTrackEvent($"BottomNavBar.: ButtonClick: Plus");
    }

}
