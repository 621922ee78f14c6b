/*
 * Backs the force-update screen with a command that opens the app's store listing in an external
 * browser. Running the command logs a tracking event, then opens the Play Store link on Android
 * and the App Store link on every other platform. Any exception from tracking or from the browser
 * is reported to crash tracking and swallowed, so the user stays on the page.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Devices;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Command = Microsoft.Maui.Controls.Command;

namespace Fendavo.Mobile.Views.ForceUpdate
{
    public class ForceUpdatePageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IAuthService AuthService;
        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public ICommand UpdateCommand
        {
            get
            {
                // Each read builds a new Command, so a binding that reads the property twice gets
                // two separate instances.
                return new Command(async () => await UpdateFunction());
            }
        }

        public ForceUpdatePageViewModel(INavigationService navigation, IAuthService authService) : base(navigation)
        {
            AuthService = authService;
        }

        private async Task UpdateFunction()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Update Clicked from Force Update Page");
                if (DeviceInfo.Platform == DevicePlatform.Android)
                {
                    await Browser.OpenAsync("https://play.google.com/store/apps/details?id=com.Fendavo", BrowserLaunchMode.External);
                }
                else
                {
                    await Browser.OpenAsync("https://apps.apple.com/us/app/fendavo/idAPP_STORE_ID", BrowserLaunchMode.External);
                }
            }
            catch (Exception Ex)
            {
                // The exception is logged and not rethrown, so the async lambda behind the command
                // never faults.
                AppCenterHelper.TrackCrashes(Ex, "ForceUpdatePageViewModel", "UpdateFunction");
            }
        }
    }
}
