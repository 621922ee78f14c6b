/*
 * Backs a page that shows a vital-signs graph web app inside a HybridWebView and links it to
 * native pages. OnNavigatedTo reads Prism navigation parameters into instance fields and the
 * static ObservationCode and Action, then builds WebViewURL from the VitalSigns base address plus
 * the account, auth token, language, sex, birth date and date and time formats. Because those two
 * properties are static, every instance of this view model shares them. GoToVitalData turns URLs
 * coming from the web content into navigation to native add or edit pages, while AddNewValue and
 * OverViewReload call the page's GetVitalSignData script through the same webView.
 */
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.Services.VitalSignsSettings;
using Fendavo.Mobile.ViewModels;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Color = Microsoft.Maui.Graphics.Color;


namespace Fendavo.Mobile.Views.HealthParameters
{
    public class GraphViewPageViewModel : ViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Its CurrentCulture is sent as the lang query value of the graph URL.
        /// </summary>
        private readonly ITranslator translator1;

        private readonly IAuthService AuthService;

        /// <summary>
        /// Supplies both the 12/24-hour flag and the date format that go into the graph URL.
        /// </summary>
        private readonly IDateTimeFormat dateTimeFormat1;

        HubConnection LiveUpdatesHubConnection;

        HubConnection AnnoucementHubConnection;

        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

        /// <summary>
        /// The single web view that receives Reload and every script call in this class, so it has
        /// to be the control the page actually displays.
        /// </summary>
        public HybridWebView webView = new HybridWebView();

        public string uri = string.Empty;

        private string _channel;
        /// <summary>
        /// Raises PropertyChanged only when the new value differs under an ordinal comparison, as
        /// the public properties further down also do.
        /// </summary>
        private string channel
        {
            get => _channel;
            set
            {
                if (string.Equals(_channel, value, StringComparison.Ordinal))
                    return;
                _channel = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set from the reloadURL navigation parameter; when not empty it overrides every other way
        /// of building the URL in OnNavigatedTo.
        /// </summary>
        private string reloadURL = string.Empty;

        public event PropertyChangedEventHandler PropertyChanged;

        private string GoBackTo = string.Empty;

      

        /// <summary>
        /// CallerMemberName fills in the name of the calling property setter, so the setters can
        /// call this without arguments.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public GraphViewPageViewModel(Prism.Navigation.INavigationService navigation,
            IAuthService authService,
            IServiceHelper serviceHelper,
            IAuthenticationService authenticationService,
            IDateTimeFormat dateTimeFormat1, 
            ITranslator translator): base(navigation)
        {
            AuthService = authService;
            translator1 = translator;
            this.dateTimeFormat1 = dateTimeFormat1;
            // The profile id is read from the cache only once, here, and is used afterwards for
            // both the graph URL and SignalRResult.accountId.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }

        public override async void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("reloadURL"))
            {
                // The as-cast lets a parameter that is not a string be skipped without an
                // exception.
                if ((parameters["reloadURL"] as string) is string PARAMETER_STRING)
                {
                    reloadURL = PARAMETER_STRING;
                }
            }

            if (parameters != null && parameters.ContainsKey("DeepLinkLoad"))
            {
                if (parameters["DeepLinkLoad"] as string is string PARAMETER_STRING2)
                {
                    if (PARAMETER_STRING2 != null)
                    {
                        // A deep-link arrival changes GoBack so it goes to Dashboard instead of
                        // popping the stack.
                        _deeplink = true;
                        ObservationCode = PARAMETER_STRING2;
                    }
                }
            }

            // Parameter order decides ObservationCode: DeepLinkLoad is read first, then
            // healthParameter, then VitalSignCode, so with DeepLinkLoad "A" and VitalSignCode "B"
            // the code ends up as "B" while _deeplink stays true.
            if (parameters != null && parameters.ContainsKey("healthParameter"))
            {
                if ((parameters["healthParameter"] as string) is string PARAMETER_STRING)
                {
                    if (PARAMETER_STRING != null)
                    {
                        ObservationCode = PARAMETER_STRING;
                    }
                }
            }

            if (parameters != null && parameters.ContainsKey("VsAction"))
            {
                if ((parameters["VsAction"] as string) is string PARAMETER_STRING)
                {

                    // Action is static, so a value set here stays in effect on later navigations
                    // that pass no VsAction.
                    Action = PARAMETER_STRING;

                }
            }

            if (parameters != null && parameters.ContainsKey("VitalSignCode"))
            {
                if ((parameters["VitalSignCode"] as string) is string PARAMETER_STRING)
                {

                    ObservationCode = PARAMETER_STRING;

                }
            }

            if (parameters != null && parameters.ContainsKey("OverViewReload"))
            {
                {
                    // The script runs only when the value is a boxed bool set to true; a string
                    // "true" is ignored.
                    if (parameters["OverViewReload"] is bool OverviewData)
                    {
                        if (OverviewData)
                        {
                            await OverViewReload();
                        }

                    }
                }
            }


            if (parameters != null && parameters.ContainsKey("GoBackToDash"))
            {
                {
                    if (parameters["GoBackToDash"] is bool GoBackDataa)
                    {
                        // The bool is stored as text, so GoBackToDash holds "True" or "False".
                        GoBackToDash = GoBackDataa.ToString();
                    }
                }
            }

            // These values are gathered even when IsOverview is true, although in that case no URL
            // is built from them.
            var user = await AuthService.GetCurrentAccountBasicsAsync();
            var language = translator1.CurrentCulture;

            var sex = CacheStorageHelper.IsFemale ? "Female" : "Male";

            String DateOfBith = CacheStorageHelper.DateOfBirth != null ? CacheStorageHelper.DateOfBirth : string.Empty;
            // Keeps only the part before the first space: "d t" becomes "d", a value with no space
            // is used whole, and a null birth date turns into an empty DOB.
            int NewValue = DateOfBith.IndexOf(" ");
            var NewDateOfBirth = NewValue >= 0 ? DateOfBith.Substring(0, NewValue) : DateOfBith;

            //For timeFormat
            var isAMPM = dateTimeFormat1.GetTimeFormat();
            var hour = "12";
            // GetTimeFormat returning true gives timeFormat=24; anything else, including false,
            // gives 12.
            if (isAMPM == true)
            {
                hour = "24";
            }

            var buildDate = BuildDate.BuildDateValue;
            var DateFormat = dateTimeFormat1.DateInFormat();

            // IsOverview is set to true by GoToVitalData, so returning from a native page it
            // opened leaves the current web content in place and skips base.OnNavigatedTo as well.
            if (!IsOverview)
            {
                if (!string.IsNullOrEmpty(reloadURL))
                {
                    // Setting null before the new Uri makes the setter raise a change twice,
                    // because Uri equality compares values and a repeated identical URL would
                    // otherwise be ignored.
                    WebViewURL = null;
                    WebViewURL = new Uri($"{reloadURL}");  //for dash to vs redirections
                    webView.Reload();
                }
                else if (string.Equals(Action, "Graph", StringComparison.OrdinalIgnoreCase))
                {
                    // The only difference from the branch below is navigator=graph, which is sent
                    // when Action is "Graph" in any letter case.
                    WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.VitalSigns}/graph?observationId={ObservationCode}&accountId={CurrentAccountId}&token={user.AuthToken}&lang={language}&navigator=graph&Gender={sex}&DOB={NewDateOfBirth}&timeFormat={hour}&DateFormat={DateFormat}&buildDate={buildDate}");
                }
                else
                {
                    WebViewURL = new Uri($"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.VitalSigns}/graph?observationId={ObservationCode}&accountId={CurrentAccountId}&token={user.AuthToken}&lang={language}&Gender={sex}&DOB={NewDateOfBirth}&timeFormat={hour}&DateFormat={DateFormat}&buildDate={buildDate}");
                }

                // Passes this view model to the base class under ClassName, the same way
                // OnNavigatedFrom does.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
        }

        public override async void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
        {
            // Clearing the URL lets the next OnNavigatedTo set it again and raise a change, even
            // when the address is unchanged.
            WebViewURL = null;
            CacheStorageHelper.IsVSOpen = false;
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Routes on substrings of the whole message: when both eventId and vscode appear, an edit
        /// page gets a SignalRResult, and when only vscode appears, an add page gets VitalSignCode.
        /// new Uri throws UriFormatException for text that is not an absolute URI.
        /// </summary>
        public async Task GoToVitalData(string messageString)
        {
            if (messageString != null)
            {
                // Set before any parsing, so even a message that matches no branch stops the next
                // OnNavigatedTo from rebuilding the URL.
                IsOverview = true;
                if (messageString != null && messageString.Contains("eventId") && messageString.Contains("vscode"))
                {
                    var VitalSignurl = new Uri(messageString);
                    var eventId = System.Web.HttpUtility.ParseQueryString(VitalSignurl.Query)["eventId"];
                    var vscode = System.Web.HttpUtility.ParseQueryString(VitalSignurl.Query)["vscode"];

                    // The vscode value travels in Message, and accountId comes from the cached
                    // profile instead of from the URL.
                    var SingnalRResults = new Services.VitalSignsSettings.VitalSignsModel.SignalRResult();
                    SingnalRResults.eventId = eventId;
                    SingnalRResults.accountId = CurrentAccountId; 
                    SingnalRResults.Message = vscode;

                    // The branches are checked in order HealthReminder, Records, Medicine, so a
                    // message containing more than one of these words goes to the first match.
                    if (messageString.Contains("HealthReminder"))
                    {
                       await _navigationService.NavigateAsync("EditHealthReminder", new Prism.Navigation.NavigationParameters
                        {                         
                            {"SignalRResult", SingnalRResults }
                        });
                    }

                    else if (messageString.Contains("Records"))
                    {
                        await _navigationService.NavigateAsync("MedicalViewerPage", new Prism.Navigation.NavigationParameters
                        {
                            {"SignalRResult", SingnalRResults }
                        });
                    }

                    else if (messageString.Contains("Medicine"))
                    {
                       await _navigationService.NavigateAsync("EditMedicine", new Prism.Navigation.NavigationParameters
                        {                         
                            { "SignalRResult",SingnalRResults }
                        });
                    }

                }
                else if (messageString != null && !messageString.Contains("eventId") && messageString.Contains("vscode"))
                {
                    var VitalSignurl = new Uri(messageString);
                    var vscode = System.Web.HttpUtility.ParseQueryString(VitalSignurl.Query)["vscode"];

                    if (messageString.Contains("HealthReminder"))
                    {
                        await _navigationService.NavigateAsync("AddHealthReminder", new Prism.Navigation.NavigationParameters
                        {
                            { "VitalSignCode",vscode }
                        });
                    }

                    else if (messageString.Contains("Records"))
                    {
                        await _navigationService.NavigateAsync("AddMedicalCaseRecord", new Prism.Navigation.NavigationParameters
                        {
                            {"VitalSignCode",vscode }
                        });
                    }

                    else if (messageString.Contains("Medicine"))
                    {
                        // For example, a message containing "Medicine" and vscode=glucose with no
                        // eventId opens AddMedicine with VitalSignCode "glucose" and
                        // IsMedicineListVisible true; any other vital sign leaves that flag out.
                        if (messageString.Contains("cholesterol") || messageString.Contains("bloodPressure") || messageString.Contains("glucose"))
                        {
                            await _navigationService.NavigateAsync("AddMedicine", new Prism.Navigation.NavigationParameters
                            {
                                {"VitalSignCode",vscode },
                                {"IsMedicineListVisible",true }
                            });
                        }
                        else
                        {
                            await _navigationService.NavigateAsync("AddMedicine", new Prism.Navigation.NavigationParameters
                            {
                                {"VitalSignCode",vscode }
                            });
                        }
                    }
                }
            }
        }

        //Observable Properties Start

        public static string Action { get; set; } = string.Empty;

        private Uri webViewURL;
        /// <summary>
        /// Bound by the page as the web view's source; the equality check prevents a redundant
        /// reload when the same Uri is assigned again.
        /// </summary>
        public Uri WebViewURL
        {
            get => webViewURL;
            set
            {
                if (webViewURL == value)
                    return;
                webViewURL = value;
                OnPropertyChanged();
            }
        }

        private string currentAccountId;
        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                    return;
                currentAccountId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Static and shared: every instance reads the code last written by any navigation or deep
        /// link.
        /// </summary>
        public static string ObservationCode { get; set; }

        private bool isOverview;
        public bool IsOverview
        {
            get => isOverview;
            set
            {
                if (isOverview == value)
                    return;
                isOverview = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Backed by the GoBackTo field declared earlier instead of a field placed next to it.
        /// </summary>
        public string GoBackToDash
        {
            get => GoBackTo;
            set
            {
                if (string.Equals(GoBackTo, value, StringComparison.Ordinal))
                    return;
                GoBackTo = value;
                OnPropertyChanged();
            }
        }

        private bool isDeeplink;
        /// <summary>
        /// Despite the underscore, this is a public observable property and not a field; only
        /// OnNavigatedTo sets it.
        /// </summary>
        public bool _deeplink
        {
            get => isDeeplink;
            set
            {
                if (isDeeplink == value)
                    return;
                isDeeplink = value;
                OnPropertyChanged();
            }
        }



        //Observable Properties End


        //Commands Start

        public ICommand AddNewValueCommand => new Command(async () => { await AddNewValue(); });

        //Commands End

        //COMMANDS ACTION START

        public async Task AddNewValue()
        {
            // UserCanAct is cleared while the script call is pending and set again after it
            // completes.
            UserCanAct = false;
            // The flag is set and then checked right away, so the first branch is the one taken,
            // and the flag is set back to false once the script has run.
            CacheStorageHelper.IsVitalSignAddOptionChoosenByUser = true;

            if (CacheStorageHelper.IsVitalSignAddOptionChoosenByUser == true)
            {
                // Calls GetVitalSignData in the loaded page with a marker string; the web content
                // decides what adding a value means.
                await webView.EvaluateJavaScriptAsync("javascript: GetVitalSignData(\"VitalSign_plusButton_Pressed\")");
                CacheStorageHelper.IsVitalSignAddOptionChoosenByUser = false;

            }
            else
            {
                await webView.EvaluateJavaScriptAsync("GetVitalSignData(\"VitalSign_plusButton_Pressed\")");

            }
            UserCanAct = true;
        }

        public async Task OverViewReload()
        {
            UserCanAct = false;
            {
                // Uses the same script entry point with a different marker, and is started from
                // OnNavigatedTo when OverViewReload is true.
                await webView.EvaluateJavaScriptAsync("javascript: GetVitalSignData(\"OverViewReload\")");
            }
            UserCanAct = true;
        }

        public async Task GoBack()
        {
            // The event is tracked before either kind of navigation.
            AppCenterHelper.AddTrackEvent("Back button pressed from Graph View");

            if (!_deeplink)
            {
                await _navigationService.GoBackAsync();
            }
            else
            {
                // A deep-link arrival may have no page behind it, so the user is sent to Dashboard
                // instead of going back.
                await _navigationService.NavigateAsync("Dashboard");
            }
        }


        /// <summary>
        /// Opens the in-app ExternalLinkPage with the given URL and title; nothing here checks
        /// either value.
        /// </summary>
        public async Task NavigatingToNativeBrowser(string GenericURL, string title)
        {
            await _navigationService.NavigateAsync("ExternalLinkPage", new Prism.Navigation.NavigationParameters
            {
                {"ExternalLink", GenericURL },
                {"title", title }
            } );
        }

        //COMMANDS ACTION END


    }
}
