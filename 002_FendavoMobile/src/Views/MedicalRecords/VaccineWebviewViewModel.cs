/*
 * Shows vaccine records in a hybrid web view and picks its URL from navigation parameters.
 * OnNavigatedTo reads the optional keys reloadURL, AddVaccine, AddVaccineSchedule and GoToNewPage
 * in that order, so each later key overrides the URL set by an earlier one. A stored reload URL is
 * applied last, wins over all of them and also reloads the web view. The add command runs a
 * JavaScript function inside the loaded page while user actions are disabled. The remaining
 * methods open an external link page or go back with a reload flag.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.ViewModels;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class VaccineWebviewViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Created in the constructor from the same navigation service.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Holds the last GoToNewPage value, which is also copied into WebViewURL.
        /// </summary>
        private string GoToNewPage = string.Empty;
        private string _webViewURL = string.Empty;
        public string WebViewURL
        {
            get => _webViewURL;
            set
            {
                // Because of the ordinal equality check, assigning an identical string raises no
                // PropertyChanged. The reload step therefore sets the URL to empty first.
                if (string.Equals(_webViewURL, value, StringComparison.Ordinal))
                    return;
                _webViewURL = value;
                OnPropertyChanged(nameof(WebViewURL));
            }
        }
        /// <summary>
        /// This field is only replaced and never cleared. Once set, every later OnNavigatedTo
        /// reloads this URL unless a new string value arrives.
        /// </summary>
        private string reloadURL = string.Empty;
        /// <summary>
        /// The instance that AddValue evaluates JavaScript on and that OnNavigatedTo reloads.
        /// </summary>
        public HybridWebView webView = new HybridWebView();

        public ICommand AddVaccineCommand => NewDelegateCommand(async () => {
            await AddValue();
        });

        public VaccineWebviewViewModel(INavigationService navigationService, IAuthService authService) : base(navigationService)
        {
            this.bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Each key takes effect only when it is present and holds a string. Any other value
            // leaves the earlier state untouched.
            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                var url = parameters["reloadURL"] as string;
                if(url != null)
                {
                    reloadURL = (url != null) ? (string)url : "";
                }
            }
            if (parameters != null && parameters.ContainsKey("AddVaccine"))
            {
                var url = parameters["AddVaccine"] as string;
                if (url != null)
                {
                    WebViewURL = (url != null) ? (string)url : "";
                }
            }
            // If both AddVaccine and AddVaccineSchedule arrive, the schedule URL is assigned
            // second, so it is the one shown.
            if (parameters != null && parameters.ContainsKey("AddVaccineSchedule"))
            {
                var url = parameters["AddVaccineSchedule"] as string;
                if (url != null)
                {
                    WebViewURL = (url != null) ? (string)url : "";
                }
            }
            // This key is checked after the two add keys, so it overrides either of them.
            if (parameters != null && parameters.ContainsKey("GoToNewPage"))
            {
                var gotonewpage = parameters["GoToNewPage"] as string;
                if (gotonewpage != null)
                {
                    GoToNewPage = (gotonewpage != null) ? (string)gotonewpage : "";
                    WebViewURL = GoToNewPage;
                }
            }
            // This runs after all the keys, so a non-empty reload URL replaces any URL set above.
            // Clearing the URL first guarantees a change notification even when reloadURL equals
            // the current value.
            if (!string.IsNullOrEmpty(reloadURL))
            {
                WebViewURL = string.Empty;
                WebViewURL = reloadURL;
                webView.Reload();
            }
            // Registers this instance under ClassName before the base handler runs.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);                
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, since the async void method has no
                // awaiting caller.
                AppCenterHelper.TrackCrashes(e, "VaccineWebviewViewModel", "OnNavigatedFrom");
            }
        }
        public async Task AddValue()
        {
            // User actions stay disabled while the script call is awaited.
            UserCanAct = false;
            // true.ToString() yields "True", so the script receives the quoted string "True".
            await webView.EvaluateJavaScriptAsync("javascript: plusButtonClickVaccine(\"" + true.ToString() + "\")");
            UserCanAct = true;
        }
        public async Task NavigatingToNativeBrowser(string GenericURL)
        {
            // Opens ExternalLinkPage and passes the given URL under the key ExternalLink.
            await _navigationService.NavigateAsync("ExternalLinkPage", new NavigationParameters()
            {
                {
                    "ExternalLink", GenericURL
                }
            });
        }
        public async Task goToVaccineScreen()
        {
            // Returns to the previous page with Webviewreload set to true.
            await _navigationService.GoBackAsync(new NavigationParameters
            {
          {"Webviewreload", true }
            });
        }
    }
}
