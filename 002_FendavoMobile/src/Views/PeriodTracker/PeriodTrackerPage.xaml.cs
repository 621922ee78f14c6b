/*
 * View model for a page that shows a web-hosted period tracker in a hybrid web view. On each visit
 * it picks the address to show: either a reload address passed in by navigation, or one built from
 * the web environment's tracker base address plus the current account's id, access token and
 * language. WebViewURL raises PropertyChanged so bound views pick up each new address. Both
 * navigation hooks add the view model under "ClassName" before calling the base handlers.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Microsoft.Maui.Controls;
using Prism.Common;
using Prism.Navigation;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.PeriodTracker;

public class PeriodTrackerViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly ITranslator translator1;
    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat1;
    private string url;
    private Uri webViewUrl;

    public event PropertyChangedEventHandler PropertyChanged;

    private string channel
    {
        get => url; 
        set
        {
            if (string.Equals(url, value, StringComparison.Ordinal))
            {
                return;
            }

            url = value;
            OnPropertyChanged();
        }
    }

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// This persists across visits. Once a "reloadURL" parameter arrives, later visits without one
    /// still load that address instead of building the tracker URL.
    /// </summary>
    private string reloadURL = string.Empty;

    public HybridWebView webView = new HybridWebView();

    public PeriodTrackerViewModel(INavigationService navigationService, IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1, ITranslator translator) : base(navigationService)
    {
        AuthService = authService;

        translator1 = translator;
        this.dateTimeFormat1 = dateTimeFormat1;
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // The account is fetched on every visit, even when a stored reload address means its id
        // and token go unused.
        var currentUser = await AuthService.GetCurrentAccountBasicsAsync();
        var language = translator1.CurrentCulture;

        if (parameters != null && parameters.ContainsKey("reloadURL"))
        {
            if (parameters["reloadURL"] is string urlToLoad)
            {
                this.reloadURL = urlToLoad;
            }
        }

        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Clearing the address first raises two change notifications, so a bound view reloads
            // even when the reload address equals the current one.
            WebViewURL = null;
            WebViewURL = new Uri(reloadURL);
            webView.Reload();
        }
        else
        {
            // With base address B and account id 7, this gives
            // B/periodTracker?accountId=7&accessToken=…&lang= followed by the culture's string
            // form. The values are inserted as they are, without escaping.
            WebViewURL = new Uri(
                $"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.PeriodTracker}/periodTracker?accountId={currentUser.Id}&accessToken={currentUser.AuthToken}&lang={language}");
        }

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
            // Exceptions from the base handler are reported here and not rethrown.
            AppCenterHelper.TrackCrashes(ex, nameof(PeriodTrackerViewModel), nameof(OnNavigatedFrom));
        }
    }

    public Uri WebViewURL
    {
        get => webViewUrl;
        set
        {
            // Uri equality compares addresses, so assigning an equal Uri raises no notification.
            if (webViewUrl == value)
            {
                return;
            }

            webViewUrl = value;
            OnPropertyChanged();
        }
    }
    public async Task GoBack()
    {
        await _navigationService.NavigateAsync("Dashboard");
    }
}
