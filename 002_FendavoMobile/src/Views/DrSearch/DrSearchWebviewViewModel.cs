/*
 * Shows a doctor directory web page whose URL is built from the signed-in account's auth token, a
 * language code and, when available, the device's last known location. OnPageAppearing is the main
 * entry: it subscribes to messages carrying share details or a phone number, acts on values
 * already captured, and, unless a shared cache flag says otherwise, reloads a passed-in URL or
 * builds a fresh one. Setting WebViewURL raises PropertyChanged for bindings. AddNewPhysician and
 * GoToProfilePage switch the URL to another page, set a cache flag and hide the bottom navigation
 * bar.
 */
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.ViewModels;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices.Sensors;
using Microsoft.Maui.Storage;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.DrSearch;

public class DrSearchWebviewViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly ITranslator translator;
    /// <summary>
    /// OnPageAppearing calls Reload on this field when a reload URL is present, so it must be
    /// assigned before then.
    /// </summary>
    public WebView webView;

    public event PropertyChangedEventHandler PropertyChanged;

    private BottomNavigationBar bottomNavigationBar;
    private string webViewURL;
    private string currentAccountId;

    public BottomNavigationBar BNB
    {
        get => bottomNavigationBar;
        set
        {
            if (Equals(bottomNavigationBar, value))
                return;
            bottomNavigationBar = value;
            OnPropertyChanged(nameof(BNB));
        }
    }
    
    /// <summary>
    /// Each read of the property creates a new Command wrapping the async method.
    /// </summary>
    public ICommand AddNewPhysicianCommand => new Command(async () => await AddNewPhysician());
    public ICommand AddNewReminderCommand => new Command(async () => await AddNewReminder());

    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat;

    User user;
    User currentUser;
    /// <summary>
    /// Filled from the "reloadURL" navigation parameter; when non-empty it replaces the freshly
    /// built URL on a refresh.
    /// </summary>
    private string reloadURL = string.Empty;

    /// <summary>
    /// These four are filled by the "Quick_Share" message and are checked on each appearance.
    /// </summary>
    string emailName = string.Empty;
    string firstName = string.Empty;
    string lastName = string.Empty;
    string clinicName = string.Empty;

    /// <summary>
    /// Filled by the "Phone_Number" message and cleared again once the dialer has opened.
    /// </summary>
    string phoneNumber = string.Empty;

    string LangCode;
    /// <summary>
    /// 999 marks "no location": it is the start value, and the fallback URLs write it into both
    /// coordinates.
    /// </summary>
    public double lat = 999, lon = 999;

    protected void OnPropertyChanged([CallerMemberName] String propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

    public DrSearchWebviewViewModel(INavigationService navigation,
        IAuthService authService,
        ITranslator translator) : base(navigation)
    {
        bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);

        AuthService = authService;
        this.translator = translator;
        dateTimeFormat = dateTimeFormat;

        // Read once at construction; AddNewPhysician sends it as the accountId query parameter.
        this.CurrentAccountId = CacheStorageHelper.SelectedProfileId();
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        if(parameters != null)
            if(parameters.ContainsKey("reloadURL"))
            {
                // Only a string value is kept; any other type leaves the previous reloadURL in
                // place.
                if (parameters["reloadURL"] is string previousURL)
                    reloadURL = previousURL;
            }
            

        // Passes this view model to the base handler under "ClassName".
        parameters.Add("ClassName", this);

        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
            return;
        }
        catch (Exception who)
        {
            // Failures while adding the parameter or in the base handler are reported, not
            // rethrown.
            AppCenterHelper.TrackCrashes(who, "DrSearchWebviewViewModel", "OnNavigatedFrom");
        }
    }
    public async void OnPageAppearing()
    {
        // The handlers run when a message is sent, so the checks below only see values from
        // messages received before this point.
        MessagingCenter.Subscribe(this, "Quick_Share", (Action<object, String[]>)((sender, args) =>
        {
            // The message must carry at least four strings.
            emailName = args[0];
            firstName = args[1];
            lastName = args[2];
            clinicName = args[3];

            
        }));

        MessagingCenter.Subscribe(this, "Phone_Number", (Action<object, String>)((sender, args) =>
        {
            phoneNumber = args;
        }));


        // A single non-empty field is enough to start the share.
        if(emailName != string.Empty || firstName != string.Empty || lastName != string.Empty || clinicName != string.Empty)
        {
            GoToQuickShare(emailName, firstName, lastName, clinicName);
        }

        if (phoneNumber != string.Empty)
        {
            GoToPhoneDailer(phoneNumber);
        }

        //Check Transition From BottomNavigationBar
        if (CacheStorageHelper.IsMyNetwork)
        {
            // Navigation starts without being awaited, so the flag is reset right after it begins.
            GoToMyNetwork();
            CacheStorageHelper.IsMyNetwork = false; // Resetting the flag after navigation
        }

        {
            // When the flag is false the URL stays as it is for this appearance; the flag is set
            // back to true at the end, so only one appearance is skipped.
            if (CacheStorageHelper.IsRefreshWebView)
            {
                var newUrl = string.Empty;
                user = await AuthService.GetCurrentAccountBasicsAsync();
                var currentCulture = translator.CurrentCulture;

                // Clearing first lets the empty check further down detect that nothing has set a
                // URL yet.
                WebViewURL = string.Empty;
                LangCode = translator.CurrentCulture.ToString();

                currentUser = await AuthService.GetCurrentAccountBasicsAsync();

                {
                    if (!string.IsNullOrEmpty(reloadURL))
                    {
                        // Clearing before assigning forces a change notification even when
                        // reloadURL equals the current URL.
                        WebViewURL = string.Empty;
                        WebViewURL = reloadURL;
                        webView.Reload();
                    }
                    else
                    {
                        // LoadWebPage is not awaited and normally returns at its first await, so
                        // the fallback below sets a coordinate-less URL first and LoadWebPage
                        // replaces it once a location arrives.
                        LoadWebPage();
                    }

                    if (WebViewURL.Equals(""))
                        WebViewURL = (string)$"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyDoctors}/?tokenId={user.AuthToken}&languageCode={LangCode}&lat={999}&long={999}";

                    
                }
            }
        }

        CacheStorageHelper.IsRefreshWebView = true;
    }

    public async void LoadWebPage()
    {
        //Getting Location
        try
        {
            // A null result makes the Latitude read throw, and the catch then uses the 999
            // fallback.
            var location = await Geolocation.GetLastKnownLocationAsync();

            lat = location.Latitude;
            lon = location.Longitude;

            if (lat != 999 && lon != 999)
            {
                // For example, lat 48.1 and lon 11.5 end the URL with "&lat=48.1&long=11.5".
                WebViewURL = (string)$"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyDoctors}/?tokenId={user.AuthToken}&languageCode={LangCode}&lat={lat}&long={lon}";
            }
            else
            {
                LoadWebPage();
            }
        } // Catch Permission here
        catch (Exception ex)
        {
            // Any failure here, including a permission error, gives the URL with 999 coordinates.
            WebViewURL = (string)$"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyDoctors}/?tokenId={user.AuthToken}&languageCode={LangCode}&lat={999}&long={999}";
        }
    }

    string newURL = string.Empty;

    #region Observables

    public string WebViewURL
    {
        get => webViewURL;
        set
        {
            // Assigning the same URL again raises no notification.
            if (String.Equals(webViewURL, value, StringComparison.Ordinal))
                return;
            webViewURL = value;
            OnPropertyChanged(nameof(WebViewURL));
        }
    }
    public string CurrentAccountId
    {
        get => currentAccountId;
        set
        {
            if (String.Equals(currentAccountId, value, StringComparison.Ordinal))
                return;
            currentAccountId = value;
            OnPropertyChanged(nameof(CurrentAccountId));
        }
    }

    #endregion

    public async Task GoBack()
    {
        AppCenterHelper.AddTrackEvent("Back button pressed from My Doctor Page");
        await _navigationService.GoBackAsync();
    }

    private async Task AddNewPhysician()
    {
        var url = string.Empty;

        var user = await AuthService.GetCurrentAccountBasicsAsync();

        // The language comes from the stored "LanguageCulture" preference rather than the
        // translator; if it was never stored, null interpolates as an empty languageCode.
        var LangCode = Preferences.Get("LanguageCulture", null);
        url = (string)$"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyDoctors}/new?tokenId={user.AuthToken}&accountId={CurrentAccountId}&languageCode={LangCode}";
        WebViewURL = url;

        CacheStorageHelper.IsRefreshDrSearch = true;

        // BNB must have been assigned before this runs.
        BNB.IsVisible = false;
    }

    private async Task AddNewReminder()
    {
        // Broadcasts true under this message name so that subscribers can react to the plus
        // button.
        MessagingCenter.Send<object, bool>
            (this, "plusButton_Pressed_Reminders_Physician", true);

    }

    #region TestingPage
    public async void GoToMyNetwork()
    {
        await _navigationService.NavigateAsync($"VisualizationPage");
    }

    public async void GoToQuickShare(string email, string first, string last, string clinic)
    {
    }

    public async Task GoToPhoneDailer(string DoctorNumber)
    {

        // Cleared only after the dialer call completes, so a later appearance does not dial again.
        await PhoneDialerHelper.OpenPhoneDialer(DoctorNumber);

        phoneNumber = string.Empty;
    }

    public async Task GoToProfilePage(string Url)
    {
        // Works like AddNewPhysician, but with a URL supplied by the caller.
        WebViewURL = Url;
        CacheStorageHelper.IsRefreshDrSearch = true;
        BNB.IsVisible = false;
    }
    #endregion
}
