/*
 * Backs a page that shows the journals web app inside a HybridWebView. On each arrival it reads
 * the current account basics and the translator's culture. It then sets WebViewURL either to a
 * stored reload address or to a journal URL built from the account id, auth token, culture and
 * navigator. WebViewURL, CurrentAccountId and navigator raise PropertyChanged only when their
 * value changes under their comparison. AddNewValue reaches into the loaded page by running one of
 * its JavaScript functions, and GoBack logs an event before popping the navigation stack.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.Controls;
using Plugin.LocalNotification;
using Prism.Common;
using Prism.Navigation;
using System.Windows.Input;
using System.Threading.Tasks;
using System.Globalization;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.ViewModels;
using Fendavo.Mobile.Views.Pregnancy.Journals;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Networking;
using Plugin.Media;
using banditoth.MAUI.Multilanguage.Interfaces;
using Application = Microsoft.Maui.Controls.Application;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Microsoft.Maui.Platform;

namespace Fendavo.Mobile.Views.Pregnancy.Journals
{
    public class JournalsWebViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly ITranslator translator;
        private readonly IAuthService AuthService;
        private readonly IDateTimeFormat _dateTimeFormat;

        #region "Public Properties"
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        #endregion
#region "Private Methods"
        private string _channel;
        private string channel
        {
            get => _channel;
            set
            {
                if (string.Equals(_channel, value, StringComparison.Ordinal))
                {
                    return;
                }

                _channel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Hides the base class event with new, so handlers bound through this type receive the
        /// notifications raised by OnPropertyChanged below.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));


        /// <summary>
        /// The web view that AddNewValue's JavaScript runs against and that OnNavigatedTo reloads;
        /// it is created together with the view model.
        /// </summary>
        public HybridWebView webView = new HybridWebView();


        public string uri = string.Empty;

        /// <summary>
        /// Filled from the reloadURL navigation parameter; nothing here clears it, so once set,
        /// every later arrival loads that address instead of building the journal URL.
        /// </summary>
        private string reloadURL = string.Empty;
        #endregion



        public JournalsWebViewModel(INavigationService navigation, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat, ITranslator translator) : base(navigation)
        {
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
            AuthService = authService;
            this.translator = translator;
            _dateTimeFormat = dateTimeFormat;
            // Read once at construction; later navigations reuse this id and do not ask for the
            // selected profile again.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        }

        private Fendavo.Mobile.Models.User currentUser;

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {

            // A string under the ReloadUrl key only clears WebViewURL here; the address actually
            // loaded is still chosen further down.
            if (parameters != null && parameters.ContainsKey("ReloadUrl") && parameters["ReloadUrl"] is string)
            {
                WebViewURL = null;
            }
            if (parameters != null && parameters.ContainsKey("navigator"))
            {
                string? value = parameters["navigator"] as string;
                if (value != null)
                    this.navigator = value;
            }
            // Fetched on every arrival so the token placed in the URL belongs to the current
            // account.
            currentUser = await AuthService.GetCurrentAccountBasicsAsync();

            CultureInfo culture = translator.CurrentCulture;

            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                string? value = parameters["reloadURL"] as string;
                if (value != null)
                    this.reloadURL = value;
            }
            if (!string.IsNullOrEmpty(reloadURL))
            {
                // Setting null first forces a change notification: Uri's == compares addresses, so
                // assigning an equal Uri directly would hit the setter's early return and the view
                // would see no change.
                WebViewURL = null;
                WebViewURL = new Uri(reloadURL);
                webView.Reload();
            }
            else
            {
                // For example, account 42, culture en-US and the default navigator give
                // {Journals}/journal?accountId=42&tokenId=<token>&lang=en-US&navigator=pregnancy;
                // the culture is written as its name.
                WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Journals}/journal?accountId={this.CurrentAccountId}&tokenId={currentUser.AuthToken}&lang={culture}&navigator={navigator}");
            }

            // Hands this view model to the base handler under the key ClassName before the base
            // handler runs.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        private Uri _webViewURL;
        public Uri WebViewURL
        {
            get => _webViewURL;
            set
            {
                // Uri's == compares the addresses as values, so assigning a new but equal Uri
                // raises no PropertyChanged.
                if (_webViewURL == value)
                {
                    return;
                }

                _webViewURL = value;
                OnPropertyChanged();
            }
        }

        // CurrentAccountId
        private string _currentAccountId;
        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _currentAccountId = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Defaults to pregnancy and is sent as the navigator query value; OnNavigatedTo replaces
        /// it only with a non-null string parameter.
        /// </summary>
        private string _navigator = "pregnancy";
        public string navigator
        {
            get => _navigator;
            set
            {
                if (string.Equals(_navigator, value, StringComparison.Ordinal))
                {
                    return;
                }

                _navigator = value;
                OnPropertyChanged();
            }
        }



        public ICommand AddNewValueCommand
        {
            get
            {
                // Each read of this property builds a new Command that wraps AddNewValue.
                return new Command(async () => { await AddNewValue(); return; });
            }
        }

        /// <summary>
        /// Nothing inside is awaited; the catch reports any exception from adding the parameter or
        /// from the base handler through TrackCrashes, so it does not escape this async void
        /// method.
        /// </summary>
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);

                base.OnNavigatedFrom(parameters);
            }

            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "JournalsWebViewModel", "OnNavigatedFrom");
            }
        }
        #region Tasks

        public async Task AddNewValue()
        {
            // Calls plusButtonClickJournal in the loaded page with the string True; the page has
            // to define that function for the call to do anything.
            await webView.EvaluateJavaScriptAsync("javascript: plusButtonClickJournal(\"True\")");
        }

        public async Task GoBack()
        {
            // The event is logged before the navigation, so the press is recorded even if going
            // back fails.
            AppCenterHelper.AddTrackEvent("Back button pressed in Journals page");
            await _navigationService.GoBackAsync();
        }
        #endregion

    }
}
