#if ANDROID
using Android.OS;
#endif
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
        // Back on this screen ends the app: on Android the whole process at once (the return
        // below is then never reached), elsewhere the application is asked to quit.
#if ANDROID
        Process.KillProcess(Process.MyPid());
#else
        Application.Current?.Quit();
#endif
        return base.OnBackButtonPressed();
    }
}
