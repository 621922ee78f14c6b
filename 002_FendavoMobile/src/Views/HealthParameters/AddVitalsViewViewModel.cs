/*
 * Backs a page that shows a web form for adding or editing a vital-sign reading. On each
 * navigation to the page, OnNavigatedTo copies the navigation parameters into fields. It then
 * builds the form address from the profile id, the auth token, the UI culture and a 12- or 24-hour
 * flag, and publishes it through WebViewURL for the view to bind. A non-empty reloadURL replaces
 * that address and reloads webView. The same navigation also sets the graph-refresh flag and drops
 * cached settings and latest-vital-sign entries, and navigating away clears WebViewURL.
 */
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using Fendavo.Mobile.ViewModels;
using System.ComponentModel;
using Microsoft.Maui;
using Prism.Navigation;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Controls.Platform;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Platform;
using Mopups.Extensions;
using Mopups.Services;
using System.Runtime.CompilerServices;

namespace Fendavo.Mobile.Views.HealthParameters
{
    public class AddVitalsViewViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly ITranslator translator1;
        public event PropertyChangedEventHandler? PropertyChanged;
        private readonly IAuthService _authService;
        private HubConnection? chatHubConnection;

        private readonly IDateTimeFormat dateTimeFormat1;


        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// The view's web control. OnNavigatedTo calls Reload on it whenever a reloadURL is held,
        /// so it has to be assigned before that path runs.
        /// </summary>
        public WebView webView;

        private string? _CurrentAccountId;
        private bool _GoBackToDash;

        /// <summary>
        /// Nothing in this class clears it once received, so later navigations without the
        /// parameter still switch to and reload this address.
        /// </summary>
        private string reloadURL = string.Empty;
        // The add/edit page's host; FENDAVO_SERVER_URL, when set, serves it as <server>web/vitalsignsv2.
        private static readonly string vitalSignsHost = System.Environment.GetEnvironmentVariable("FENDAVO_SERVER_URL") is string server ? server + "web/vitalsignsv2" : "https://vitalsignsv2.vitalsapp.example";
        private string _htmlWebViewUrl = string.Empty;
        /// <summary>
        /// Together with VsRecordNumber, this picks the add or edit form. Both change only when
        /// VsAction and VsRecordNumber are both passed as strings; otherwise the values from the
        /// previous navigation stay.
        /// </summary>
        public string action = string.Empty;
        public string VsRecordNumber = string.Empty;
        public AddVitalsViewViewModel(INavigationService navigation, IAuthService authService, IDateTimeFormat dateTimeFormat1, ITranslator translator) : base(navigation)
        {
            _authService = authService;
            translator1 = translator;
            // The profile id is read once, at construction. Every URL this instance builds uses
            // the profile that was selected when the view model was created.
            CurrentAccountId = Helper.CacheStorageHelper.SelectedProfileId().ToString();
            this.dateTimeFormat1 = dateTimeFormat1;
        }

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                if (parameters["reloadURL"] is string reloadURLValue)
                {
                    reloadURL = reloadURLValue;
                }
            }
            if (parameters != null && parameters.ContainsKey("GoBackToDash"))
            {
                object? GoBackToDashValue = parameters["GoBackToDash"];
                if (GoBackToDashValue is bool)
                {
                    bool GoBackToDashTail = (bool)GoBackToDashValue;
                    GoBackToDash = GoBackToDashTail;
                }
            }
            if (parameters != null && parameters.ContainsKey("healthParameter"))
            {
                if (parameters["healthParameter"] is string healthParameter)
                {
                    if (healthParameter != null)
                    {
                        ObservationCode = healthParameter;
                    }
                }
            }
            if (parameters != null && parameters.ContainsKey("VsAction") && parameters.ContainsKey("VsRecordNumber"))
            {
                if (parameters["VsAction"] is string action) {
                    if(parameters["VsRecordNumber"] is string VsRecordNumber)
                    {
                        this.action= action;
                        this.VsRecordNumber = VsRecordNumber;
                    }
                }                
            }

            var User = await _authService.GetCurrentAccountBasicsAsync();
            var CurrentCultureRequ = translator1.CurrentCulture;
            // A true result means 24-hour time: true puts timeFormat=24 in the query and false
            // puts timeFormat=12.
            bool userTimeFormat = dateTimeFormat1.GetTimeFormat();
            string time = "12";
            if (userTimeFormat == true)
            {
                time = "24";
            }
            // An empty action or "add" in any case opens the add form. "Edit" in any case puts
            // VsRecordNumber into the path, so record 17 gives /#/graph/edit/17?observationId=...
            // Any other action leaves WebViewURL as it was.
            if (string.IsNullOrEmpty(action) || (string.Equals(action, "Add", StringComparison.OrdinalIgnoreCase)))
            {
                this.WebViewURL = $@"{vitalSignsHost}/#/graph/add?observationId={ObservationCode}&accountId={this.CurrentAccountId}&token={User.AuthToken}&lang={CurrentCultureRequ}&timeFormat={time}";
            }
            else if (string.Equals(action, "Edit", StringComparison.OrdinalIgnoreCase)) 
            {
                this.WebViewURL = $@"{vitalSignsHost}/#/graph/edit/{VsRecordNumber}?observationId={ObservationCode}&accountId={this.CurrentAccountId}&token={User.AuthToken}&lang={CurrentCultureRequ}&timeFormat={time}";
            }

            if (!string.IsNullOrEmpty(reloadURL))
            {
                // Clearing first lets the setter see a change even when reloadURL equals the
                // current address, so PropertyChanged still fires for the reload.
                WebViewURL = string.Empty;
                WebViewURL = reloadURL;
                webView.Reload();
            }

            // Request updated graph values
            CacheStorageHelper.RefreshGraphValues = true;

            // Remove settings cache
            CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("settings");

            // Remove latest vitalsign cache
            CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(Helper.CacheStorageHelper.LatestVitalSignSelected + Helper.CacheStorageHelper.SelectedProfileId());
            // Hands this view model to the base handler under the ClassName key.
            parameters.Add("ClassName", this);

            base.OnNavigatedTo(parameters);
        }

        
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Emptying the address on leave means the next non-empty address assigned on arrival
            // always differs from the stored one and raises PropertyChanged.
            WebViewURL = string.Empty;
            parameters.Add("ClassName", this);

            base.OnNavigatedFrom(parameters);
        }

        public string WebViewURL
        {
            get => _htmlWebViewUrl;
            set
            {
                // Ordinal comparison. An identical value returns early, so bound views are
                // notified only of real changes.
                if (string.Equals(_htmlWebViewUrl, value, StringComparison.Ordinal))
                    return;

                _htmlWebViewUrl = value;
                OnPropertyChanged(nameof(WebViewURL));
            }
        }
        public string CurrentAccountId
        {
            get => _CurrentAccountId;
            set
            {
                if (string.Equals(_CurrentAccountId, value, StringComparison.Ordinal))
                    return;

                _CurrentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
        /// <summary>
        /// Static, so one observation code is shared by all instances and kept across navigations.
        /// A navigation without healthParameter reuses the last code set.
        /// </summary>
        public static string ObservationCode { get; set; }

        public bool GoBackToDash
        {
            get => _GoBackToDash;
            set
            {
                if (_GoBackToDash == value)
                    return;

                _GoBackToDash = value;
                OnPropertyChanged(nameof(GoBackToDash));
            }
        }

        #region commands

        /// <summary>
        /// Go back to the Vital Sign view
        /// </summary>
        public async Task GoBack()
        {
            // The tracking event is recorded before the navigation back is awaited.
            AppCenterHelper.AddTrackEvent("Back button pressed from Add Vitals");
            await _navigationService.GoBackAsync();
        }

        /// <summary>
        /// Handle Close event raised by Hub connection
        /// </summary>
        private async Task ChatHubConnection_Closed(Exception? arg)
        {

            // Makes five StartAsync calls in sequence, pausing two seconds after each one.
            int retryCounter = 0;

            while (retryCounter < 5)
            {
                await chatHubConnection!.StartAsync();
                retryCounter++;

                await Task.Delay(2000);
            }
        }

        #endregion
    }
}
