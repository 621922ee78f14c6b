/*
 * Backs the wallet page's web view and the connect-wallet action. OnNavigatedTo sets WebViewURL
 * either to a previously received "reloadURL" or to the environment's walletList address, built
 * from the stored language preference and the signed-in account's token and id. goToButtonClick
 * asks IOpenExternalAppService to open the external wallet package with that token, the account id
 * and the environment's wallet base. If the launch returns false or throws, it opens the package's
 * store listing instead. goToBackScreen navigates to "Dashboard" by name rather than popping the
 * stack.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using Prism.Common;
using Prism.Navigation;
using WebEnvironmentBuilderServices = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices;

namespace Fendavo.Mobile.Views.Web3;

public class WalletPageViewModel : ViewModelBase, INotifyPropertyChanged
{
    /// <summary>
    /// Nothing in this class assigns this field; the reload branch calls Reload on whatever
    /// instance has been stored here.
    /// </summary>
    public WebView webView;

    #region Service field
    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat1;
    private readonly IOpenExternalAppService openExternalAppService1;
    #endregion

    string _channel;

    #region Properties

    /// <summary>
    /// The value persists between navigations, so once it has been set, the reload branch is taken
    /// on every later visit.
    /// </summary>
    private string reloadURL = String.Empty;

    #endregion
    string channel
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
    /// CallerMemberName supplies the calling property's name as the changed property.
    /// </summary>
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) => this.PropertyChanged?.Invoke((object)this, new PropertyChangedEventArgs(propertyName));
    public event PropertyChangedEventHandler PropertyChanged;

    #region Constructor
    public WalletPageViewModel(
       INavigationService navigationService,
       IAuthService authService,
       Helper.IServiceHelper serviceHelper,
       IAuthenticationService authenticationService,
       IDateTimeFormat dateTimeFormat1,
       IOpenExternalAppService openExternalAppService1) : base(navigationService)
    {
        this.AuthService = authService;
        this.dateTimeFormat1 = dateTimeFormat1;
        this.openExternalAppService1 = openExternalAppService1;
    }

    #endregion

    #region Navigation
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        if (parameters != null && parameters.ContainsKey("reloadURL"))
        {
            // A value under this key that is not a string is ignored, and any earlier reloadURL is
            // kept.
            if (parameters["reloadURL"] is string Url)
            {
                reloadURL = Url;
            }
        }

        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Setting null first forces a notification even when the new address equals the
            // current one.
            WebViewURL = null;
            WebViewURL = new Uri(reloadURL);
            webView.Reload();
        }
        else
        {
            // The account is fetched only in this branch, because only the default address needs
            // its token and id.
            var CurrentUser = await AuthService.GetCurrentAccountBasicsAsync();
            // The preference is null when it was never saved, and interpolating null leaves the
            // lang value empty, as in "?lang=&tokenId=...".
            var language1 = Preferences.Get("LanguageCulture", null);

            // With language "en", the address is the WalletManagement base followed by
            // "/walletList/?lang=en&tokenId=" plus the token and "&accountId=" plus the id.
            WebViewURL = new Uri($"{WebEnvironmentBuilderServices.webEnvironmentBuilder.WalletManagement}/walletList/?lang={language1}&tokenId={CurrentUser.AuthToken}&accountId={CurrentUser.Id}");
        }

        // The view model passes itself to the base handler under "ClassName".
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            // Exceptions here are reported through TrackCrashes and swallowed.
            parameters.Add("ClassName", this);

            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(WalletPageViewModel), nameof(OnNavigatedFrom));
        }
    }
    #endregion
    #region Properties
    private Uri _webViewURL;
    public Uri WebViewURL
    {
        get => _webViewURL;
        set
        {
            // Uri equality is by value, so an equal address raises no notification.
            if (_webViewURL == value)
                return;

            _webViewURL = value;
            OnPropertyChanged();
        }
    }


    #endregion
    #region Method

    public async Task goToBackScreen()
    {
        //Write Button Event In AppCenter
        AppCenterHelper.AddTrackEvent("Back button Clicked FRom Web3");

        // This goes to the "Dashboard" route instead of returning to whichever page came before.
        await _navigationService.NavigateAsync("Dashboard");
    }
    public async Task goToButtonClick()
    {
        // Track analytics
        AppCenterHelper.AddTrackEvent("Connect button Clicked FRom Web3");

        try
        {
            // Get user info
            var CurrentUser = await AuthService.GetCurrentAccountBasicsAsync();
            // A missing WalletBase is passed on as an empty string rather than null.
            string walletBase = WebEnvironmentBuilderServices.webEnvironmentBuilder.WalletBase ?? "";

            // Try to launch MetaMask app with wallet connection
            const string metaMaskPackage = "io.metamask";
            // The bool result decides the fallback: true ends here, and false opens the store
            // listing.
            bool appLaunched = await openExternalAppService1.LaunchApp(metaMaskPackage, CurrentUser.AuthToken, CurrentUser.Id, walletBase);

            // If app not available, open Play Store
            if (!appLaunched)
            {
                // The catch below takes the same path for any exception, including one from the
                // account lookup.
                await TryLaunchingMetamaskWebAsync();
            }
        }
        catch (Exception )
        {
            // Fallback: open Play Store if deep link fails
            await TryLaunchingMetamaskWebAsync();
        }
    }

    /// <summary>
    /// TryOpenAsync yields a bool that is returned as a plain Task, so callers ignore whether the
    /// listing actually opened.
    /// </summary>
    private Task TryLaunchingMetamaskWebAsync()
    {
        // Fallback: Open Play Store to install MetaMask
        return Launcher.TryOpenAsync(new Uri("https://play.google.com/store/apps/details?id=io.metamask&gl=US"));
    }


    #endregion
}
