using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using WebEnvironmentBuilderServices = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices;

namespace Fendavo.Mobile.Views.EmojiBlast
{
    /// <summary>
    /// Drives the emoji-blast web view: opens it for the signed-in account and reacts to its
    /// back and open-page signals.
    /// </summary>
    public class EBPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly ITranslator translator1;
        private readonly IAuthService _authService;
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

        public WebView webView;

        private BottomNavigationBar _bottomNavigationBar;
        public BottomNavigationBar BNB
        {
            get => _bottomNavigationBar;
            set
            {
                if (Equals(_bottomNavigationBar, value))
                    return;

                _bottomNavigationBar = value;
                OnPropertyChanged();
            }
        }

        private string _webViewURL = string.Empty;
        public string WebViewURL
        {
            get => _webViewURL;
            set
            {
                if (string.Equals(_webViewURL, value, StringComparison.Ordinal))
                    return;

                _webViewURL = value;
                OnPropertyChanged();
            }
        }

        private bool _iconVisible = true;
        /// <summary>
        /// The add button shows on the blast list and hides while a form is open.
        /// </summary>
        public bool IconVisible
        {
            get => _iconVisible;
            set
            {
                if (_iconVisible == value)
                    return;

                _iconVisible = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public EBPageViewModel(INavigationService navigation, IAuthService authService, ITranslator translator) : base(navigation)
        {
            _authService = authService;
            translator1 = translator;
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }

        /// <summary>
        /// Opens the blast list for the signed-in account in the current language.
        /// </summary>
        public async void OnPageAppearing()
        {
            CultureInfo langCode = translator1.CurrentCulture;
            Models.User user = await _authService.GetCurrentAccountBasicsAsync();
            // Clearing first makes the next assignment raise PropertyChanged even when the
            // address is unchanged, so the page reloads.
            WebViewURL = string.Empty;
            WebViewURL = $"{WebEnvironmentBuilderServices.webEnvironmentBuilder.Emojiblast}?tokenId={user.AuthToken}&language={langCode}&accountId={user.Id}";
            IconVisible = true;
        }

        /// <summary>
        /// Opens the web page's form for a new blast; the bar and the add button hide meanwhile.
        /// </summary>
        public ICommand AddCommand => new Command(async () =>
        {
            CultureInfo langCode = translator1.CurrentCulture;
            Models.User user = await _authService.GetCurrentAccountBasicsAsync();
            await NavigatingToDynamicWebPage($"{WebEnvironmentBuilderServices.webEnvironmentBuilder.Emojiblast}/post?tokenId={user.AuthToken}&language={langCode}");
        });

        public async Task GoBack()
        {
            AppCenterHelper.AddTrackEvent("Back button pressed from EmojiBlast");
            await _navigationService.GoBackAsync();
        }

        public Task NavigatingToDynamicWebPage(string GenericURL)
        {
            CacheStorageHelper.isExternalLinkOpening = false;
            WebViewURL = string.Empty;
            WebViewURL = GenericURL;
            CacheStorageHelper.IsRefreshDrSearch = true;
            if (BNB != null)
                BNB.IsVisible = false;
            IconVisible = false;
            return Task.CompletedTask;
        }
    }
}
