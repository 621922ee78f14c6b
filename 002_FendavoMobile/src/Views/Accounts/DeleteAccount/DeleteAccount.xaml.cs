/*
 * Shows a bundled HTML page in a web view, next to a view model that lets the user request
 * deletion of the selected account or undo that request. When the page is navigated to, it loads
 * the HTML, and the view model fetches the current account and its scheduled deletion date. When
 * the page appears, it gives the view model a callback that shows or hides the busy panel. The
 * button text doubles as state: "Delete" sends a delete request and "Undo Delete" reverses it, and
 * each success updates the cached pending-deletion flag. Links tapped inside the web view open
 * outside the app.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services.PersonsServices;
using Prism.Navigation;
using System.ComponentModel;
using System.Net.WebSockets;
using System.Runtime.CompilerServices;
using System.Windows.Input;
namespace Fendavo.Mobile.Views.Accounts.DeleteAccount
{
    public partial class DeleteAccount : CustomPageNew
    {
        public DeleteAccount()
        {
            InitializeComponent();
        }
        private async Task InitAsync() 
        {
            Stream stream = await FileSystem.OpenAppPackageFileAsync("delete.html");
            if (stream != null)
            {
                StreamReader reader = new StreamReader(stream);
                var jsText = reader.ReadToEnd();
                // The source is set only once, so navigating to the page again keeps the already
                // loaded HTML instead of reloading it.
                if(webview.Source == null)
                {
                    webview.Source = new HtmlWebViewSource
                    {
                        Html = jsText
                    };
                }
                // Removing the handler before adding it keeps exactly one subscription, even
                // though this method runs on every navigation to the page.
                webview.Navigating -= WebViewControl_Navigating;
                webview.Navigating += WebViewControl_Navigating;
            }
        }
        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            // The load is queued on the main thread and not awaited, so the view model starts its
            // own work before the HTML is in place.
            MainThread.BeginInvokeOnMainThread(async () => await InitAsync());
            if (this.BindingContext is DeleteAccountViewModel viewModel)
            {
                viewModel.OnNavigatedTo();
            }
            base.OnNavigatedTo(args);
        }
        protected override void OnAppearing()
        {
            if (this.BindingContext is DeleteAccountViewModel viewModel)
            {
                // Until this assignment runs, the view model's LoadIndicator?.Invoke calls do
                // nothing.
                viewModel.LoadIndicator = (obj) =>
                {
                    activityLogStack.IsVisible = obj;
                };
            }
            base.OnAppearing();
        }

        /// <summary>
        /// On iOS, only URLs containing "http" are cancelled and handed to the system launcher. On
        /// other platforms every navigation is cancelled and launched. Any failure from Uri parsing
        /// or the launcher is swallowed, and the navigation stays cancelled.
        /// </summary>
        private async void WebViewControl_Navigating(object sender, WebNavigatingEventArgs e)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                if (e.Url.Contains("http"))
                {
                    try
                    {
                        e.Cancel = true;
                        await Launcher.OpenAsync(new Uri(e.Url));
                    }
                    catch (Exception ex)
                    {
                        
                    }
                }
            }
            else
            {
                try
                {
                    e.Cancel = true;
                    await Launcher.OpenAsync(new Uri(e.Url));
                }
                catch (Exception ex)
                {
                    
                }
            }
        }
    }
    public class DeleteAccountViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private User currentUser;
        /// <summary>
        /// Each read of this property builds a new Command.
        /// </summary>
        public ICommand ClickCommand => new Command<string>((url) => Launcher.OpenAsync(new Uri(url)));
        private readonly IAuthService _authService;
        private string currentAccountId;
        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                // The ordinal comparison avoids raising PropertyChanged when the value is
                // unchanged. The same pattern is used by the setters below.
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }
                currentAccountId = value;
                this.OnPropertyChanged();
            }
        }
        private string buttonText = "Delete";
        public string ButtonText
        {
            get => buttonText;
            set
            {
                if (string.Equals(buttonText, value, StringComparison.Ordinal))
                {
                    return;
                }
                buttonText = value;
                this.OnPropertyChanged();
            }
        }
        private string deleteInfo = string.Empty;
        public string DeleteInfo
        {
            get => deleteInfo;
            set
            {
                if (string.Equals(deleteInfo, value, StringComparison.Ordinal))
                {
                    return;
                }
                deleteInfo = value;
                this.OnPropertyChanged();
            }
        }
        public ICommand OnNextClicked => new Command(async () => await DeleteCommandAction());
        private async Task DeleteCommandAction()
        {
            // The button text, not a separate flag, decides whether this click deletes or undoes.
            if (this.ButtonText == "Undo Delete")
            {
                LoadIndicator?.Invoke(true);
                await GetAccountDeleteStatus();
                // If the undo succeeds, the text returns to "Delete", the info text is cleared,
                // and the cached flag becomes false. A false result leaves the screen as the
                // status refresh left it.
                bool isAccountDelete = await Services.ServiceManager.Instance.PersonService.UndoDeleteAccount(this.CurrentAccountId);
                if (isAccountDelete)
                {
                    this.ButtonText = "Delete";
                    this.DeleteInfo = string.Empty;
                    Helper.CacheStorageHelper.IsAccountPendingForDeletion(false);
                }
                LoadIndicator?.Invoke(false);
            }
            else
            {
                LoadIndicator?.Invoke(true);
                // If the delete succeeds, the button switches first, and then the status refresh
                // fills DeleteInfo with the scheduled date.
                bool isAccountDelete = await Services.ServiceManager.Instance.PersonService.DeleteAccount(this.CurrentAccountId);
                if (isAccountDelete)
                { 
                    this.ButtonText = "Undo Delete";
                    await GetAccountDeleteStatus();
                    Helper.CacheStorageHelper.IsAccountPendingForDeletion(true);
                }
                LoadIndicator?.Invoke(false);
            }
        }
        public async void OnNavigatedTo()
        {
            // The account is fetched before the deletion status is queried.
            currentUser = await _authService.GetCurrentAccountBasicsAsync();
            await GetAccountDeleteStatus();
        }
        private async Task GetAccountDeleteStatus()
        {
            LoadIndicator?.Invoke(true);
            // The query is keyed by the cached logged-in email, with an empty b2cId and the
            // "DeleteDate" extension.
            DeleteAccountInfo deleteAccountInfo = new DeleteAccountInfo();
            deleteAccountInfo.b2cId = "";
            deleteAccountInfo.email = Helper.CacheStorageHelper.LoggedInEmailID;
            deleteAccountInfo.extension = "DeleteDate";
            var deletionDate = await Services.ServiceManager.Instance.PersonService.GetCurrentUserAccountDeleteInforamtion(deleteAccountInfo);
            // Any non-null value is treated as a pending deletion, so the button becomes "Undo
            // Delete". A null reply leaves both texts unchanged.
            if (deletionDate != null && deletionDate.value != null)
            {
                // A reply containing "Account not exists" is shown verbatim. Any other value, for
                // example "X", becomes "Your account will be deleted on X".
                if (deletionDate.value.Contains("Account not exists"))
                {
                    this.DeleteInfo = deletionDate.value;
                }
                else
                {
                    this.DeleteInfo = "Your account will be deleted on " + deletionDate.value;
                }
                this.ButtonText = "Undo Delete";
            }
            LoadIndicator?.Invoke(false);
        }
        public DeleteAccountViewModel(INavigationService navigationService,
            IAuthService authService) : base(navigationService)
        {
            // The account id is read from the cached selected profile once, when the view model is
            // constructed. Later profile changes are not picked up.
            this.CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            this._authService = authService;
        }
        private System.Action<bool> loadIndicator;
        public System.Action<bool> LoadIndicator
        {
            get => loadIndicator;
            set
            {
                // object.Equals on delegates compares their target and method, so assigning an
                // equivalent lambda again counts as a change only if it is a different delegate.
                if (object.Equals(loadIndicator, value))
                {
                    return;
                }
                loadIndicator = value;
                this.OnPropertyChanged();
            }
        }
    }
}
