/*
 * View model for a hybrid web page. Each time the page is navigated to, it loads the current
 * account, then sets WebViewURL either to a reload URL passed in navigation parameters or to a URL
 * built from the environment's MyPregnancy base address, the account's token and id, and the
 * translator's culture. Bindings see WebViewURL through PropertyChanged, which is raised only when
 * the value really changes. The held HybridWebView is used to reload the page and to call a page
 * script from AddNewValueCommand. The remaining methods move to other pages through the base
 * class's navigation service.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Fendavo.Mobile.ViewModels;
using Prism.Common;
using Prism.Navigation;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using CommunityToolkit.Mvvm.ComponentModel;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyWebView;

public class PregnancyWebviewViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly ITranslator translator;
    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat;
    private User currentUser;

    private string _channel;

    private string channel
    {
        get => _channel;
        set
        {
            // Uses an ordinal comparison, so assigning an identical string raises no
            // PropertyChanged event.
            if (string.Equals(_channel, value, StringComparison.Ordinal)) return;
            _channel = value;
            OnPropertyChanged();
        }
    }

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public PregnancyWebviewViewModel(INavigationService navigation,
        IAuthService authService,
        IDateTimeFormat dateTimeFormat, ITranslator translator) : base(navigation)
    {
        AuthService = authService;
        this.translator = translator;
        this.dateTimeFormat = dateTimeFormat;
        bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
    }


    /// <summary>
    /// Reload and EvaluateJavaScriptAsync act on this instance, so they only affect the page that
    /// uses this same object.
    /// </summary>
    public HybridWebView webView = new();
    public string uri = string.Empty;
    /// <summary>
    /// Kept across navigations: once it is set from the "reloadURL" parameter, later visits without
    /// that parameter still take the reload branch.
    /// </summary>
    private string reloadURL = string.Empty;

    /// <summary>
    ///     Navigation to this view model
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // Only the type of the "ReloadUrl" value is checked, so true and false both clear
        // WebViewURL.
        if (parameters != null && parameters.ContainsKey("ReloadUrl"))
        {
            var e_url = parameters["ReloadUrl"];
            if (e_url is bool) { WebViewURL = string.Empty; }
        }

        // OnNavigatedTo is async void, so whoever raised the navigation does not wait for this
        // lookup or for the URL work that follows it.
        currentUser = await AuthService.GetCurrentAccountBasicsAsync();

        var culture = translator.CurrentCulture;

        // "reloadURL" is a different key from "ReloadUrl" above, because keys are compared by
        // exact case. A value that is not a string is ignored.
        if (parameters != null && parameters.ContainsKey("reloadURL"))
        {
            if (parameters["reloadURL"] is string reload_url) { reloadURL = reload_url; }
        }

        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Clearing the URL first means the next assignment always differs from the current
            // value and raises PropertyChanged, even when the reload URL is the same as before.
            WebViewURL = string.Empty;
            WebViewURL = reloadURL;
            webView.Reload();
        }
        else
        {
            // For example, base B, token T, id 7 and culture en-US give
            // "B/?tokenId=T&accountId=7&language=en-US".
            WebViewURL = $@"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyPregnancy}/?tokenId={currentUser.AuthToken}&accountId={currentUser.Id}&language={culture}";
        }

        // Passes this view model to the base handler under the "ClassName" key.
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        // Any exception from adding the parameter or from the base handler goes to TrackCrashes
        // instead of propagating.
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(PregnancyWebviewViewModel), "OnNavigatedFrom");
        }
    }

    private string _webViewURL = string.Empty;

    public string WebViewURL
    {
        get => _webViewURL;
        set
        {
            if (string.Equals(_webViewURL, value, StringComparison.Ordinal)) return;
            _webViewURL = value;
            OnPropertyChanged();
        }
    }

    private string _CurrentAccountId;

    public string CurrentAccountId
    {
        get => _CurrentAccountId;
        set
        {
            if (string.Equals(_CurrentAccountId, value, StringComparison.Ordinal)) return;
            _CurrentAccountId = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Each read of this property creates a new Command instance.
    /// </summary>
    public ICommand AddNewValueCommand => new Command(async () => { await AddNewValue(); });

    public async Task AddNewValue()
    {
        // Calls the page's Pregnancy_Clicked function with "AddSymptoms". This works only after
        // the page defining that function has loaded in webView.
        await webView.EvaluateJavaScriptAsync("javascript: Pregnancy_Clicked(\"AddSymptoms\")");
    }

    public async Task GoBack()
    {
        AppCenterHelper.AddTrackEvent("Back button pressed in Symptoms page");
        await _navigationService.GoBackAsync();
    }
    /// <summary>
    /// goToMoods, goToJournals and goToSymptoms log the same event text and navigate by route name.
    /// </summary>
    public async Task goToMoods()
    {
        AppCenterHelper.AddTrackEvent("Back button pressed in Symptoms page");
        await _navigationService.NavigateAsync("MoodsWebPage");
    }
    public async Task goToJournals()
    {
        AppCenterHelper.AddTrackEvent("Back button pressed in Symptoms page");
        await _navigationService.NavigateAsync("JounalsWebView");
    }
    public async Task goToSymptoms()
    {
        AppCenterHelper.AddTrackEvent("Back button pressed in Symptoms page");
        await _navigationService.NavigateAsync("SymptomsPage");
    }
}
