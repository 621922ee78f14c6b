using Android.OS;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Accounts;

public partial class LanguageSelection : CustomPageNew
{
    public LanguageSelection()
    {
        InitializeComponent();
    }
    protected override bool OnBackButtonPressed()
    {
        // Back on this screen ends the whole Android process immediately.
        Process.KillProcess(Process.MyPid());
        return base.OnBackButtonPressed();
    }
}
