/*
 * Backs a page that shows friends and circles in a hybrid web view, building the web view address
 * and exposing actions the page can trigger. OnNavigatedTo stores an invitation code and an
 * optional reload address from navigation parameters. OnPageAppearing then loads the current
 * account and sets WebViewURL, either to that reload address or to a freshly built
 * friends-and-circles address. The shared CacheStorageHelper.IsRefreshWebView flag decides whether
 * the address is rebuilt. Other methods open a profile, load a chat address into the same web
 * view, share text or run page script, switching UserCanAct off around the work.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Environment;
using Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.ApplicationModel.Communication;
using Microsoft.Maui.ApplicationModel.DataTransfer;
using Microsoft.Maui.Controls;
using Newtonsoft.Json.Linq;
using PhoneNumbers;
using Prism.Common;
using Prism.Navigation;
namespace Fendavo.Mobile.Views.Friendship
{
    /// <summary>
    /// Raises PropertyChanged through its own event. Every property setter skips notification when
    /// the new value equals the stored one, so assigning the same value twice raises the event only
    /// once.
    /// </summary>
    public class FriendsAndCircleWebPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IAuthService _authService;

        private BottomNavigationBar _bnb;
        private FloatingActionButton _fab;

        public event PropertyChangedEventHandler PropertyChanged;

        public BottomNavigationBar BNB
        {
            get => _bnb;
            set
            {
                if (Equals(_bnb, value))
                {
                    return;
                }

                _bnb = value;
                OnPropertyChanged();
            }
        }

        public FloatingActionButton FAB
        {
            get { return _fab; }
            set
            {
                if (Equals(_fab, value))
                    return;
                _fab = value;
                OnPropertyChanged();
            }
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns true only when the value differed and was stored, and notifies under the calling
        /// property's name through CallerMemberName.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);

            return true;
        }

        private string reloadURL = string.Empty;
        /// <summary>
        /// AddValue runs script on this instance and OnPageAppearing reloads it.
        /// </summary>
        public HybridWebView webView = new HybridWebView();
        private readonly ITranslator translator1;
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

        public FriendsAndCircleWebPageViewModel(
            INavigationService navigation,
            IAuthService authService,
            ITranslator translator) : base(navigation)
        {
            _authService = authService;
            translator1 = translator;
            // Read once here from the cached selected profile; no code in this class assigns it
            // again.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();

            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Only a non-empty string under iCode replaces the stored invitation code; a missing,
            // non-string or empty value keeps the previous one.
            if (parameters is not null && parameters.ContainsKey("iCode"))
            {
                string? indexReturnedIcode = parameters["iCode"] as string;
                if (indexReturnedIcode != null && !string.IsNullOrEmpty(indexReturnedIcode))
                {
                    IcodeInvitationStringValue = indexReturnedIcode;
                }
            }

            // Unlike iCode, an empty string is accepted here and clears a stored address, so
            // OnPageAppearing falls through to the refresh-flag check.
            if (parameters is not null && parameters.ContainsKey("reloadURL"))
            {
                string? indexReturnedIcode = parameters["reloadURL"] as string;
                if (indexReturnedIcode != null)
                {
                    reloadURL = indexReturnedIcode;
                }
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
                // Failures while passing navigation on to the base class are reported under this
                // class and method name, not rethrown.
                AppCenterHelper.TrackCrashes(ex, "FriendsAndCircleWebPageViewModel", "OnNavigatedFrom");
            }
        }

        public async override Task OnPageAppearing()
        {
            // This account supplies the token and id for the friends-and-circles address and for
            // the chat address built in OpenChatScreen, so OpenChatScreen needs this to have run
            // first.
            currentUser = await _authService.GetCurrentAccountBasicsAsync();

            // Clearing first means a later assignment raises PropertyChanged even when the new
            // address equals the old one, because the setter ignores equal values.
            WebViewURL = string.Empty;
            WebViewURL = string.Empty;

            var culture = translator1.CurrentCulture;

            // A stored reload address wins, and the field is kept, so later appearances reuse it
            // until navigation passes a different reloadURL.
            if (!string.IsNullOrEmpty(reloadURL))
            {
                WebViewURL = string.Empty;
                WebViewURL = reloadURL;
                webView.Reload();
            }
            else if (CacheStorageHelper.IsRefreshWebView)
            {
                // Example: with base B, token T and account id 5, the address starts
                // B/?tokenId=T&accountId=5, followed by the culture's string form and isBeta=true.
                WebViewURL = $"{WebEnvironmentBuilderServices.webEnvironmentBuilder.FriendsCircles}/?tokenId={currentUser.AuthToken}&accountId={currentUser.Id}&language={culture}&isBeta=true";
            }

            // If the flag was false, WebViewURL stays empty for this appearance. Setting it back
            // to true means a false value set elsewhere affects only one appearance.
            CacheStorageHelper.IsRefreshWebView = true;
        }
        private List<ContactModel> contactListFromPhone;

        public string WebViewURL
        {
            get => _webViewUrl;
            set
            {
                if (string.Equals(_webViewUrl, value, StringComparison.Ordinal))
                {
                    return;
                }

                _webViewUrl = value;
                OnPropertyChanged();
            }
        }

        private string _webViewUrl = string.Empty;

        public string WebViewURL1
        {
            get => _webViewUrl1;
            set
            {
                if (string.Equals(_webViewUrl1, value, StringComparison.Ordinal))
                {
                    return;
                }

                _webViewUrl1 = value;
                OnPropertyChanged();
            }
        }

        private string _webViewUrl1 = string.Empty;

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
        private string _currentAccountId;

        public Models.User currentUser
        {
            get => _currentUser;
            set
            {
                if (Equals(_currentUser, value))
                {
                    return;
                }

                _currentUser = value;
                OnPropertyChanged();
            }
        }

        private Models.User _currentUser;

        public string IsFriendsTab
        {
            get => _isFriendsTab;
            set
            {
                if (string.Equals(_isFriendsTab, value, StringComparison.Ordinal))
                {
                    return;
                }

                _isFriendsTab = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// AddButtonAction replaces this with whatever string it is given.
        /// </summary>
        private string _isFriendsTab = "Friends"; // Default value

        public Action<bool> BNBView
        {
            get => _bnbView;
            set
            {
                if (Equals(_bnbView, value))
                {
                    return;
                }

                _bnbView = value;
                OnPropertyChanged();
            }
        }

        private Action<bool> _bnbView;
        private string _ConatcListString;

        public string ConatcListString
        {
            get => _ConatcListString;
            set
            {
                if (Equals(_ConatcListString, value))
                    return;
                SetProperty(ref _ConatcListString, value);
            }
        }

        public string IcodeInvitationStringValue
        {
            get => _icodeInvitationStringValue;
            set
            {
                if (string.Equals(_icodeInvitationStringValue, value, StringComparison.Ordinal))
                {
                    return;
                }

                _icodeInvitationStringValue = value;
                OnPropertyChanged();
            }
        }

        private string _icodeInvitationStringValue;

        /// <summary>
        /// A new Command is built each time this property is read.
        /// </summary>
        public ICommand AddNewValueCommand => new Command(async () => await AddValue());

        public async Task AddValue()
        {
            UserCanAct = false;
            // The bool is concatenated as its C# text, so the page runs plusButtonClick("True")
            // and receives the string True, not a boolean.
            await webView.EvaluateJavaScriptAsync("javascript: plusButtonClick(\"" +
                    true + "\")");
            UserCanAct = true;
        }

        public async Task GetCotactListAndSetForWebview()
        {
            List<ContactModel> listContacts = new List<ContactModel>();

            listContacts = await GetAllContacts();

            var StringList = JsonSerializer.Serialize(listContacts);
            // Puts a backslash before every double quote so the JSON can sit inside a
            // double-quoted script string; for example "A" becomes \"A\".
            var formattedJson = StringList.Replace("\"", "\\\"");
            ConatcListString = formattedJson;
        }

        public async Task<List<ContactModel>> GetAllContacts()
        {
            try
            {
                contactListFromPhone = new List<ContactModel>();
                contactListFromPhone.Clear();
                return null;
            }
            catch (Exception ex)
            {
            }

            return new List<ContactModel>();
        }

        public async Task ShareFriendInvitation(string text)
        {
            // The title is fixed and only the text comes from the caller.
            var request = new ShareTextRequest
            {
                Text = text,
                Title = "Fendavo",
                Uri = "Fendavo"
            };
            await Share.RequestAsync(request);
        }

        public async Task ViewUserProfile(string AccId)
        {
            UserCanAct = false;
            // Guid.Parse throws FormatException for an id that is not a GUID, before any
            // navigation starts.
            await _navigationService.NavigateAsync("FriendProfile",
                new NavigationParameters { { "UserId", Guid.Parse(AccId) } });
            // Recorded only after navigation has been awaited.
            AppCenterHelper.AddTrackEvent("User Clicked View Friend Profile");
            UserCanAct = true;
        }

        public void AddButtonAction(string IsFriends)
        {
            IsFriendsTab = IsFriends;
        }
        public async Task OpenChatScreen(string ChatId)
        {
            UserCanAct = false;

            // Cleared first so that opening the same chat twice still raises a change
            // notification.
            WebViewURL = string.Empty;

            var culture = translator1.CurrentCulture;
            // Uses the Emojiblast base rather than FriendsCircles. Example: chat id 42 yields
            // B/chat?tokenId=T&chatId=42, then the language and HenFirstTime=false.
            string url = $"{WebEnvironmentBuilderServices.webEnvironmentBuilder.Emojiblast}/chat?tokenId={currentUser.AuthToken}&chatId={ChatId}&language={culture}&HenFirstTime=false";

            WebViewURL = url;

            // Sets a shared cache flag; this class does not read it.
            CacheStorageHelper.IsRefreshDrSearch = true;


            UserCanAct = true;
        }
    }

    /// <summary>
    /// Name fields start as empty strings and the phone and email lists start empty, so a contact
    /// left unset serializes with "" and [] rather than null.
    /// </summary>
    public class ContactModel
    {
        public string GivenName { get; set; } = string.Empty;
        public string FamilyName { get; set; } = string.Empty;
        public List<ContactPhone> Phones { get; set; } = new();
        public List<ContactEmail> Emails { get; set; } = new();
    }
}
