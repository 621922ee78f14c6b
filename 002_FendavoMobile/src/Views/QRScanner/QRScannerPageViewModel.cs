/*
 * Sends a scanned text on to the QR message page. GoToQRMessagePage looks at the top page of the
 * main navigation stack. If that page's binding context is not the message page's view model, it
 * pushes "QRMessgaePage" on the UI thread and passes the text under "QRText", where the message
 * page decodes it. An Interlocked flag lets only one such push be in flight, so repeated scan
 * callbacks do not stack several message pages. The navigation hooks add the view model under
 * "ClassName" and report exceptions to crash tracking.
 */
using System;
using banditoth.MAUI.DeviceId;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services.Environment;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.QRScanner
{
    public class QRScannerPageViewModel : ViewModelBase,
        System.ComponentModel.INotifyPropertyChanged
    {
        public Microsoft.Maui.Controls.WebView webView;
        private readonly IAuthService AuthService;
        private readonly IDateTimeFormat dateTimeFormat1;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        public QRScannerPageViewModel(INavigationService navigationService,
            IAuthService authService,
            IServiceHelper serviceHelper,
            IAuthenticationService authenticationService,
            IDateTimeFormat dateTimeFormat1) : base(navigationService)
        {
            AuthService = authService;
            this.dateTimeFormat1 = dateTimeFormat1;
        }

        string reloadURL = string.Empty;
        /// <summary>
        /// 0 when idle, 1 while a push is queued or running; Interlocked.Exchange returns the old
        /// value, so only the caller that sees 0 schedules a push.
        /// </summary>
        private int messagePagePushPending;
        /// <summary>
        /// This method loads at the time of loading the page.
        /// </summary>
        /// <param name="parameters">This is a NavigationParameters object.</param>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QRScannerPageViewModel", "OnNavigatedTo");
            }
        }
        /// <summary>
        /// This method loads at the time of leaving the page.
        /// </summary>
        /// <param name="parameters">This is a NavigationParameters object.</param>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QRScannerPageViewModel", "OnNavigatedFrom");
            }
        }

        public async System.Threading.Tasks.Task GoToQRMessagePage(string URL)
        {
            var history = Microsoft.Maui.Controls.Application.Current.MainPage.Navigation.NavigationStack;
            // An empty stack takes the else branch, which pushes without checking or setting the
            // pending flag.
            if (history.Count > 0)
            {
                // Compares the full type name of the top page's BindingContext; if the message
                // page is already on top, the scan is dropped.
                if (!history[history.Count - 1].BindingContext.GetType().ToString().Equals("Fendavo.Mobile.Views.QRScanner.QRMessgaePageViewModel")
                    && System.Threading.Interlocked.Exchange(ref messagePagePushPending, 1) == 0)
                {
                    // BeginInvokeOnMainThread returns at once, so the flag stays 1 until the
                    // navigation inside finishes.
                    Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        try
                        {
                            await _navigationService.NavigateAsync("QRMessgaePage", new NavigationParameters { { "QRText", URL } });
                        }
                        finally
                        {
                            // Reset in finally so that a failed navigation still lets later scans
                            // push the page.
                            System.Threading.Interlocked.Exchange(ref messagePagePushPending, 0);
                        }
                    });
                }
            }
            else
            {
                Microsoft.Maui.ApplicationModel.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    await _navigationService.NavigateAsync("QRMessgaePage", new NavigationParameters { { "QRText", URL } });
                });
            }
        }

        public class Package
        {
            public string packageName { get; set; }
        }
    }
}
