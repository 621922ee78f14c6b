/*
 * Drives a web view that hosts the IVF web app and turns messages from that page into native
 * navigation. On arrival it reads the navigation parameters and loads the signed-in account. It
 * then either reuses a stored reload address or builds a start address from the account token and
 * id, the saved language culture, the 12/24-hour setting and a date format. WebViewURL raises
 * PropertyChanged so a bound view can load the new address. The public task methods take strings
 * or links from the page and move to other pages, switch cached menu flags, or open the share
 * sheet.
 */
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Controls.PlatformConfiguration.AndroidSpecific;
using Prism.AppModel;
using Prism.Common;
using Prism.Navigation;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web;


namespace Fendavo.Mobile.Views.IVF.IVFWebView;
public class IVFWebViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Variables
    public Microsoft.Maui.Controls.WebView webView;
    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat1;
    #endregion

    public event PropertyChangedEventHandler PropertyChanged;

    private string channelValue;
    private string channel
    {
        get => channelValue;
        set
        {
            if (string.Equals(channelValue, value, StringComparison.Ordinal))
            {
                return; // Don't raise property changed if the value is the same.
            }
            channelValue = value;
            OnPropertyChanged();
        }
    }

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Kept across navigations: once a reloadURL parameter has arrived, later visits keep loading
    /// that address even when the parameter is absent, instead of rebuilding the default one.
    /// </summary>
    string reloadURL = string.Empty;

    public IVFWebViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper,
        IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1) : base(navigationService)
    {
        AuthService = authService;
        this.dateTimeFormat1 = dateTimeFormat1;
    }

    /// <summary>
    /// Being async void, callers cannot await it, and base.OnNavigatedTo runs only after the
    /// account lookup below has finished.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        if (parameters != null)
        {
            if (parameters.ContainsKey("NaviagateBacktoDash"))
            {
                var param = parameters["NaviagateBacktoDash"];
                // A bool of either value sends the user back, and the method still goes on to
                // rebuild the address afterwards.
                if (param is bool) { bool IsNavigateToIntroductionPage = (bool)param; await _navigationService.GoBackAsync(); }
            }
        }
        if (parameters != null)
        {
            if (parameters.ContainsKey("reloadURL")) { if (parameters["reloadURL"] is string value) { reloadURL = value; } }
        }
        if (parameters != null)
        {
            if (parameters.ContainsKey("ReturnFromMedication"))
            {
                var param = parameters["ReturnFromMedication"];
                // Only the type is checked, so a false value still broadcasts MedicationDone with
                // true to subscribers.
                if (param is bool) { bool IsNavigateToIntroductionPage = (bool)param; MessagingCenter.Send<object, bool>(this, "MedicationDone", true); }

            }
        }

        User currentUser = new();
        currentUser = await AuthService.GetCurrentAccountBasicsAsync();

        bool isTimeInFormat24 = dateTimeFormat1.GetTimeFormat();
        // Starts as 12 and becomes 24 only when the format check reports a 24-hour clock; it is
        // sent as the timeFormat query value.
        var token = "12";

        if (isTimeInFormat24)
        {
            token = "24";
        }
        var dateFormat = BuildDate.BuildDateValue;
        // Null when no culture was saved, which leaves lang empty in the built address.
        var defaultLanguageCulture = Preferences.Get("LanguageCulture", null);

        var userBirthdate = dateTimeFormat1.DateInFormat();

        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Clearing first makes the setter raise two changes, so a view bound to WebViewURL
            // sees a change even when the reload address equals the current one, which Uri
            // equality would otherwise suppress.
            WebViewURL = null;
            WebViewURL = new Uri(reloadURL);
        }
        else
        {
            // Example: base address B, token T, account id 7, culture en-US and a 24-hour clock
            // give B/?tokenId=T&accountId=7&lang=en-US&timeFormat=24&DateFormat= followed by the
            // date format string.
            WebViewURL = new Uri($"{(global::Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.IVF)}/?tokenId={currentUser.AuthToken}&accountId={currentUser.Id}&lang={defaultLanguageCulture}&timeFormat={token}&DateFormat={userBirthdate}");
        }

        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            // Passes this view model on under ClassName; if parameters is null the Add throws, and
            // the exception is reported with the class and method names rather than rethrown.
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
           AppCenterHelper.TrackCrashes(ex, nameof(IVFWebViewModel), nameof(OnNavigatedFrom));
        }
    }

    private Uri webViewURL;
    public Uri WebViewURL
    {
        get => webViewURL;
        set
        {
            // Uri == compares addresses by value, so assigning an equal Uri raises no
            // notification.
            if (webViewURL == value)
            {
                return; // Don't raise property changed if the value is the same.
            }
            webViewURL = value;
            OnPropertyChanged();
        }
    }

    public async Task GoBack()
    {
        await _navigationService.GoBackAsync();
    }

    /// <summary>
    /// This Methos Navigates to Feature
    /// </summary>
    /// <param name="messageString"></param>
    /// <returns></returns>
    public async Task GoToFeature(string messageString)
    {
        // Each keyword block is checked on its own, so a message naming several features triggers
        // several navigations in turn. Wherever it is parsed, the message must be an absolute URI
        // or the Uri constructor throws.
        if (messageString.Contains("Medications"))
        {
            string stageId = string.Empty;
            string journeyId = string.Empty;

            if (messageString != null && messageString.Contains("journeyId"))
            {
                Uri queryParam = new(messageString);
                // Get returns null when journeyId appears in the text but is not a query
                // parameter.
                journeyId = HttpUtility.ParseQueryString(queryParam.Query).Get("journeyId");
            }

            if (messageString != null && messageString.Contains("stageId"))
            {
                Uri queryParam = new(messageString);
                stageId = HttpUtility.ParseQueryString(queryParam.Query).Get("stageId");
            }

            if (messageString != null && messageString.Contains("treatmentPlanId"))
            {
                Uri queryParam = new(messageString);
                string experitionId = HttpUtility.ParseQueryString(queryParam.Query).Get("treatmentPlanId");

                // A null stageId is not equal to the empty string, so it also takes this first
                // branch with all three parameters.
                if (stageId != string.Empty)
                    await _navigationService.NavigateAsync("AddMedicine",
                     new NavigationParameters { { "TreatmentPlanID", experitionId }, { "StageId", stageId }, { "journeyId", journeyId } });
                else
                    await _navigationService.NavigateAsync("AddMedicine", new NavigationParameters { { "TreatmentPlanID", experitionId } });
            }
        }
        if (messageString.Contains("Appointments"))
        {
            if (messageString != null && messageString.Contains("treatmentPlanId"))
            {
                int tab = 0;
                if (messageString.Contains("Medications")) { tab = 0; }
                // This block is entered only when Appointments is present, so tab always ends as
                // 1.
                if (messageString.Contains("Appointments")) { tab = 1; }
                Uri queryParam = new(messageString);
                string execpitionId = HttpUtility.ParseQueryString(queryParam.Query).Get("treatmentPlanId");
                await _navigationService.NavigateAsync("IVFMedications",
                    new NavigationParameters { { "TreatmentPlanID", execpitionId }, { "Tab", tab } });
            }
        }

        if (messageString.Contains("Questionnaire"))
        {
            await _navigationService.NavigateAsync("QuestionnaireWebViewerPage");
        }
        if (messageString.Contains("MoodsTracker"))
        {
            await _navigationService.NavigateAsync("MoodsWebPage");
        }

        if (messageString.Contains("JournalEntries"))
        {
           await _navigationService.NavigateAsync("JounalsWebView", new NavigationParameters { { "navigator", "IVF" } });
        }


    }

    /// <summary>
    /// This method will enable pregnancy and disable IVF
    /// </summary>
    /// <returns></returns>

    public async Task EnablePregnancy()
    {
        // Both cache flags are switched before the navigation starts.
        CacheStorageHelper.IsIVFMenuEnabled(false);
        CacheStorageHelper.IsPregnancyMenuEnabled(true);
        await _navigationService.NavigateAsync("PregnancyDashboardLandingPage");
        /// Return to the Pregnancy Dashboard
    }

    /// <summary>
    /// This method will end journey
    /// </summary>
    /// <returns></returns>
    public async Task EndJourney()
    {
        // Only clears the IVF menu flag; nothing is awaited and no navigation happens.
        CacheStorageHelper.IsIVFMenuEnabled(false);
    }

    public async Task NavigatingToNativeBrowser(string GenericURL)
    {
        await _navigationService.NavigateAsync("ExternalLinkPage", new NavigationParameters { { "ExternalLink", GenericURL } });
    }

    /// <summary>
    /// This method will navigate to share external link
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public async Task NavigateToShareLink(string url)
    {
        // A relative or malformed address throws UriFormatException here; when shareLink is
        // missing or blank nothing is shared.
        Uri uri = new Uri(url);
        var shareLink = HttpUtility.ParseQueryString(uri.Query).Get("shareLink");
        if (!string.IsNullOrWhiteSpace(shareLink))
        {
            // The extracted link is shared as the URI, with a fixed title.
            ShareTextRequest request = new ShareTextRequest
            {
                Uri = shareLink,
                Title = "Fendavo"
            };

            await Share.RequestAsync(request);
        }
    }
}
