/*
 * Backs the intermittent-fasting page, which shows a web app inside a HybridWebView. OnNavigatedTo
 * either reloads a passed reloadURL or builds the address itself. That address starts from the web
 * environment's IntermittentFasting base and adds the account id, auth token, UI culture,
 * 12/24-hour flag and build date, and is exposed as WebViewURL. The view model works on the page
 * through its webView instance: AddValueIF runs a script in it. goToBackScreen and goToWeight
 * navigate with Prism, and goToBackScreen first sets cache refresh flags.
 */
using System.ComponentModel;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using Fendavo.Mobile.ViewModels;
using Newtonsoft.Json;
using Prism.Navigation;
using RestSharp;
using System.Runtime.CompilerServices;
using Prism.Common;
using System.Windows.Input;
using Fendavo.Mobile.Services;

namespace Fendavo.Mobile.Views.IntermittentFasting
{
    public class IFViewerViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        private readonly IAuthService AuthService;
        private readonly IDateTimeFormat dateTimeFormat1;
        private readonly ITranslator translator1;

        private string? _channel;
        private Uri? _webViewURL;

		private string reloadURL = string.Empty;

        /// <summary>
        /// A new Command is created on every read of this property, and each one runs AddValueIF.
        /// </summary>
        public ICommand AddNewValueCommandIF
        {
            get
            {
                return new Command(async () =>
                {
                    await AddValueIF();
                });
            }
        }
        /// <summary>
        /// Built here with the same navigation service that this view model uses.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        public IFViewerViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1, ITranslator translator) : base(navigationService)
        {
            AuthService = authService;
            this.dateTimeFormat1 = dateTimeFormat1;
            translator1 = translator;
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
        }
        private string channel
        {
            get
            {
                return _channel;
            }
            set
            {
                if (string.Equals(_channel, value, StringComparison.Ordinal))
                {
                    return;
                }

                _channel = value;
                OnPropertyChanged(nameof(channel));
            }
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
            // On the reload path the built address is skipped. Setting the property to null first
            // makes the setter see a change, so it notifies even if reloadURL equals the current
            // Uri.
            if (!string.IsNullOrEmpty(reloadURL))
            {
                WebViewURL = null;
                WebViewURL = new Uri(reloadURL);
                webView.Reload();
            }
            else
            {
				// Here accountId is the signed-in account's Id, and the build date is appended as
				// its own query value.
				var User = await AuthService.GetCurrentAccountBasicsAsync();
                bool userTimeFormat = dateTimeFormat1.GetTimeFormat();
                string time = "12";
                if (userTimeFormat == true)
                {
                    time = "24";
                }
                string buildDate = BuildDate.BuildDateValue;
                var CurrentCultureRequ = translator1.CurrentCulture;
                try
                {
                    // A malformed address makes the Uri constructor throw. The empty catch then
                    // leaves WebViewURL at its previous value.
                    WebViewURL = new Uri($"{Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.IntermittentFasting}/intermediateFasting?accountId={User.Id}&tokenId={User.AuthToken}&lang={CurrentCultureRequ}&timeFormat={time}&buildDate={buildDate}");
                }
                catch (Exception ex)
                {

                }
            }
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

         public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Any exception from adding the parameter or from the base handler is reported
                // through TrackCrashes with the class and method names and is not rethrown.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
			}
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "IFViewerViewModel", "OnNavigatedFrom");
            }
        }

        public Uri? WebViewURL
        {
            get => _webViewURL;
            set
            {
                // Uri's == operator compares by value, so assigning an equal address raises no
                // notification.
                if (_webViewURL == value)
                    return;

                _webViewURL = value;
                OnPropertyChanged(nameof(WebViewURL));
            }
        }

        public async Task goToBackScreen()
        {
            // Both refresh flags are set before GoBackAsync is awaited, so they are already in
            // place when the navigation back starts.
            CacheStorageHelper.RefreshGraphValues = true;
            CacheStorageHelper.RefreshDBWebView = true;
            await _navigationService.GoBackAsync();
        }

        public async Task goToWeight()
        {
            // Opens GraphViewPage for the weight code in graph mode, with GoBackToDash passed as
            // the string "weight".
            await _navigationService.NavigateAsync("GraphViewPage", new NavigationParameters { { "VitalSignCode", "weight" }, { "VsAction", "Graph" }, { "GoBackToDash", "weight" } });
        }
        public async Task AddValueIF()
        {
            // UserCanAct stays false while the script call in the page is awaited and is set back
            // to true after it returns.
            UserCanAct = false;
            await webView.EvaluateJavaScriptAsync("javascript: plusButtonClickIF(\"plusButtonClickIF\")");
            UserCanAct = true;
        }
        /// <summary>
        /// Created along with the view model. AddValueIF and the reload path both act on this
        /// instance.
        /// </summary>
        public HybridWebView webView = new HybridWebView();
        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
