/*
 * Drives a page that shows hosted moods content in a hybrid web view and lets the native UI
 * trigger actions inside that page. On each arrival it picks the address to show: a remembered
 * reload address if one was ever passed in, otherwise one composed from the environment's
 * pregnancy base, the cached profile id, the signed-in user's token and the current culture. The
 * address is exposed through WebViewURL with change notification so a bound view can follow it.
 * Both navigation hooks add the view model itself under "ClassName" before calling the base
 * implementation.
 */
using System;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using banditoth.MAUI.Multilanguage.Interfaces.ListeningObjects;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.ViewModels;
using Prism.Navigation;
using Plugin.LocalNotification;
using Plugin.LocalNotification.CoreNotification;

namespace Fendavo.Mobile.Views.Pregnancy.Moods
{
    public class MoodsWebViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        readonly ITranslator translator1;
        readonly IAuthService AuthService;
        readonly IDateTimeFormat dateTimeFormat1;
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        string channel { get => _channel; set { if (string.Equals(_channel, value, StringComparison.Ordinal)) return; _channel = value; OnPropertyChanged(); } }
        string _channel;
     
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name when none is passed, as the
        /// channel setter relies on.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// AddNewValue and the reload step act on this instance, so they reach the displayed page
        /// only if the view shows this same object.
        /// </summary>
        public HybridWebView webView = new HybridWebView();
        public string uri = string.Empty;
        string reloadURL = string.Empty;
       
        public MoodsWebViewModel(INavigationService navigation, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1, ITranslator translator) : base(navigation)
        {
            AuthService = authService;
            translator1 = translator;
            this.dateTimeFormat1 = dateTimeFormat1;
            // The profile id is read from the cache once, at construction, and reused for every
            // composed address.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("ReloadUrl"))
            {
                var reload = parameters["ReloadUrl"];
                // Any bool value, true or false, clears the address; it is set again further down,
                // so the binding is notified of a change.
                if(reload is bool)
                {
                    WebViewURL = null;
                }
            }
            // The user is fetched on every arrival so the token put into the address is current.
            currentUser = await AuthService.GetCurrentAccountBasicsAsync();
            var culture = translator1.CurrentCulture;
            if(parameters != null && parameters.ContainsKey("reloadURL"))
            {
                // Only a non-null string is stored; other values leave an earlier reload address
                // in place, which then wins on later arrivals too.
                if(parameters["reloadURL"] as string is string urlString)
                {
                    reloadURL = urlString;
                }
            }
            if (!string.IsNullOrEmpty(reloadURL))
            {
                // Clearing first forces two notifications, because the setter ignores a value
                // equal to the current one, and Uri compares by address.
                WebViewURL = null;
                WebViewURL = new Uri(reloadURL);
                webView.Reload();
            }
            else
            {
                // For example, with account id 42 and culture en, the query reads
                // accountId=42&accessToken=<token>&lang=en&navigator=moods.
                WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Pregnancy}/Moods?accountId={CurrentAccountId}&accessToken={currentUser.AuthToken}&lang={culture}&navigator=moods");
            }
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "MoodsWebViewModel", "OnNavigatedFrom");
            }
        }
        Uri webViewURL;
        public Uri WebViewURL
        {
            get => webViewURL;
            set
            {
                // Uri equality compares addresses, so assigning an equal Uri raises no
                // notification.
                if (webViewURL == value)
                    return;

                webViewURL = value;
                OnPropertyChanged(nameof(WebViewURL));
            }
        }


        string currentAccountId;

        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                    return;

                currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
        User currentUser;
        public ICommand AddNewValueCommand
        {
            get
            {
                // A new Command is built on each read of the property.
                return new Microsoft.Maui.Controls.Command(async () => await AddNewValue());
            }
           
        }
        public async System.Threading.Tasks.Task AddNewValue()
        {
            // Calls the page's own Pregnancy_Clicked function with "AddMoods", so the web content
            // handles adding a mood.
            await webView.EvaluateJavaScriptAsync("javascript: Pregnancy_Clicked(\"AddMoods\")");
        }
        public async System.Threading.Tasks.Task GoBack()
        {
            // The event is logged before navigating, so it is recorded even if navigation fails.
            AppCenterHelper.AddTrackEvent("Back button pressed in Moods page");
            await _navigationService.GoBackAsync();
        }
       
    }
}
