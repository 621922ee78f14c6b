/*
 * Drives the web view for the language and start pages. On arrival it either reloads a stored
 * reloadURL address or builds a start address from the translator's current culture and the saved
 * language name. WebViewURL raises PropertyChanged for the bound view. Two methods move the user
 * on to language selection or to the loading page.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services.Environment;
using Prism.Common;
using Prism.Navigation;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace Fendavo.Mobile.Views.IntroductionWebview;
public class ChangeLanguageWebviewViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Variables
    public WebView webView;
    readonly ITranslator translator1;
    #endregion

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Persists between navigations, so after one reloadURL parameter the reload branch is taken on
    /// every later visit.
    /// </summary>
    string reloadURL = string.Empty;

    public ChangeLanguageWebviewViewModel(INavigationService navigationService, ITranslator translator) : base(navigationService)
    {
        translator1 = translator;
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        if (parameters != null)
        {
            if (parameters.ContainsKey("reloadURL")) { if (parameters["reloadURL"] is string value) { reloadURL = value; } }
        }

        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Assigning null first forces a change notification even when the same address is
            // loaded again.
            WebViewURL = null;
            WebViewURL = new Uri(reloadURL);
            // Requires the page to have assigned webView beforehand, since Reload is called on it
            // directly.
            webView.Reload();
        }
        else
        {
            var culture = translator1.CurrentCulture;
            var languageName = Preferences.Get("LanguageName", null);
            // Example: base K, culture fr-FR and saved name Français give
            // K/start?lang=fr-FR&LangName=Français; a missing saved name leaves LangName empty.
            var navURL = $"{(global::Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.KeyFeatures)}/start?lang={culture}&LangName={languageName}";

            WebViewURL = new Uri(navURL);
        }

        // ClassName is added on arrival as well as on leaving, so the base receives this view
        // model in both directions.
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
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(ChangeLanguageWebviewViewModel), nameof(OnNavigatedFrom));
        }
    }

    private Uri webViewURL;
    public Uri WebViewURL
    {
        get => webViewURL;
        set
        {
            if (webViewURL == value)
            {
                return; // Don't raise property changed if the value is the same.
            }
            webViewURL = value;
            OnPropertyChanged();
        }
    }

    public async Task GoBackToLanguageSelection()
    {
        // Navigates forward to LanguageSelection rather than going back in the stack.
        await _navigationService.NavigateAsync("LanguageSelection");
    }

    public async Task GoToLogIn()
    {
        await _navigationService.NavigateAsync("LoadingPage");
    }
}
