/*
 * Builds the Reminders web page address from the account, the device time format, the build date
 * and the stored language. It can swap that address for a reload address that an earlier
 * navigation stored in a field. OnNavigatedTo chooses the add-reminder page when an "AddReminder"
 * string parameter arrives and the main page otherwise, then registers itself under "ClassName"
 * for the base view model. Other methods go back, rebuild local reminder notifications through
 * RemindersAlarmService, open the phone dialer, and press the page's plus button through
 * JavaScript while UserCanAct is held false.
 */
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.Services.ReminersAlarmService;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Networking;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;

namespace Fendavo.Mobile.Views.Reminders
{
    public class RemindersWebviewViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IAuthService AuthService;
        private readonly INotificationManager manager1;
        private readonly IDateTimeFormat dateTimeFormat1;
        public RemindersAlarmService oReminderAlarmService;
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Each read of this property creates a new Command whose async lambda awaits AddValue.
        /// </summary>
        public ICommand AddNewValueCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(async () =>
                {
                    await AddValue();
                });
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private string reloadURL = string.Empty;
        public HybridWebView webView = new HybridWebView();
        public RemindersWebviewViewModel(INavigationService navigationService,
                IAuthService authService,
                IServiceHelper serviceHelper,
                IAuthenticationService authenticationService,
                IDateTimeFormat dateTimeFormat1,
                INotificationManager manager) : base(navigationService)
        {
            this.AuthService = authService;

            this.dateTimeFormat1 = dateTimeFormat1;
            manager1 = manager;
            // The alarm service is built from the injected notification manager, and
            // RefreshLocalNotification uses it later.
            oReminderAlarmService = new RemindersAlarmService(manager1);
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
        }

        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception error)
            {
                AppCenterHelper.TrackCrashes(error, "RemindersWebviewViewModel", "OnNavigatedFrom");
            }
                    
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                object AddReminderobject = null;
                if (parameters != null && parameters.ContainsKey("AddReminder"))
                {
                    parameters.TryGetValue("AddReminder", out AddReminderobject);
                }

                // Only a string value selects the add-reminder page. A missing key, a null
                // parameters object or a value of another type falls through to the main-page
                // branch.
                if (AddReminderobject is string)
                {
                    // The string is appended verbatim after "&" as raw query text, so it must
                    // already hold escaped "key=value" pairs.
                    string addparameters = AddReminderobject as string;

                    var accountDetail = await AuthService.GetCurrentAccountBasicsAsync();

                    // A true result becomes "24" and a false result stays "12", for example
                    // "timeFormat=24".
                    var is24Hour = dateTimeFormat1.GetTimeFormat();
                    string timeFormat = "12";

                    if (is24Hour)
                    {
                        timeFormat = "24";
                    }

                    var buildDate = BuildDate.BuildDateValue;
                    var language = Microsoft.Maui.Storage.Preferences.Get("LanguageCulture", null);

                    // If the composed text is not a valid absolute URI, the constructor throws and
                    // the outer catch ends the method, so the base OnNavigatedTo is not called.
                    WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Reminders}/add-reminder" +
                            $"?tokenId={accountDetail.AuthToken}&accountId={accountDetail.Id}&lang={language}&timeFormat={timeFormat}&" +
                            $"buildDate={buildDate}&{addparameters}");

                    // This branch never reads the "reloadURL" parameter, so reloadURL here is
                    // whatever an earlier navigation stored. An empty value or "IFURL" keeps the
                    // address just built.
                    if (!string.IsNullOrEmpty(reloadURL) && !reloadURL.Equals("IFURL"))
                    {                             
                        // Uri equality compares addresses and the setter ignores equal values, so
                        // clearing to null first makes sure a notification fires even when the
                        // reload address equals the current one.
                        WebViewURL = null;
                        WebViewURL = new Uri(reloadURL);
                        webView.Reload();
                    }
                }
                else
                {
                    // The field is updated only when the parameter is a string; otherwise the
                    // value from an earlier navigation is kept.
                    if (parameters != null && parameters.ContainsKey("reloadURL"))
                    {
                        object reloadURLobject;
                        parameters.TryGetValue("reloadURL", out reloadURLobject);
                        if (reloadURLobject is string)
                        {
                            reloadURL = reloadURLobject as string;
                        }

                    }

                    if (!string.IsNullOrEmpty(reloadURL) && !reloadURL.Equals("IFURL"))
                    {
                        
                        WebViewURL = null;
                        WebViewURL = new Uri(reloadURL);
                        webView.Reload();
                    }

                    var accountDetail = await AuthService.GetCurrentAccountBasicsAsync();

                    var is24Hour = dateTimeFormat1.GetTimeFormat();
                    string timeFormat = "12";

                    if (is24Hour)
                    {
                        timeFormat = "24";
                    }

                    var buildDate = BuildDate.BuildDateValue;
                    var language = Microsoft.Maui.Storage.Preferences.Get("LanguageCulture", null);

                    // This assignment overwrites any reload address applied just above. The check
                    // that follows puts the reload address back, so it ends up as the final value.
                    WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Reminders}/?tokenId={accountDetail.AuthToken}&accountId={accountDetail.Id}&lang={language}&timeFormat={timeFormat}&buildDate={buildDate}"); 

                    if (!string.IsNullOrEmpty(reloadURL) && !reloadURL.Equals("IFURL"))
                    {                         
                        WebViewURL = null;
                        WebViewURL = new Uri(reloadURL);
                        webView.Reload();
                    }
                }

                // When parameters is null, this Add throws. The empty catch then ends the method
                // without calling the base.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception)
            {

            }

        }

        private Uri _WebViewURL;
        public Uri WebViewURL
        {
            get { return _WebViewURL; }
            set
            {
                // The Uri == operator compares addresses by value, not by reference, so a new Uri
                // with the same address does not notify.
                if (_WebViewURL == value)
                    return;
                _WebViewURL = value;
                OnPropertyChanged();
            }
        }

        public async Task GoBack()
        {
            await _navigationService.GoBackAsync();
        }

        public async Task RefreshLocalNotification()
        {
            // The alarm-service call runs synchronously, so the returned task completes as soon as
            // that call returns.
            oReminderAlarmService.StoreRemindersTillNextThreeMonthInLocalDB();
        }

        public async Task AddValue()
        {
            // UserCanAct is false while the script runs and is set back to true afterwards. If
            // EvaluateJavaScriptAsync throws, it stays false.
            UserCanAct = false;
            // Calls plusButtonClickReminder with the string "True" inside the loaded page.
            await webView.EvaluateJavaScriptAsync("javascript: plusButtonClickReminder(\"True\")");
            UserCanAct = true;
        }

        public async Task GoToPhoneDailer(string DoctorNumber)
        {
            // The number is passed to the helper unchanged.
            await PhoneDialerHelper.OpenPhoneDialer(DoctorNumber);
        }
    }
}
