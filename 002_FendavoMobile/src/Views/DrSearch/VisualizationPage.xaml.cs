/*
 * A page shows a web address built for the current user and selected profile, and the address is
 * rebuilt each time the page is navigated to. The page constructor sets the view model as binding
 * context, then hands the page and mWebView to NavigateBindingContext.VisualizationPage.
 * OnNavigatedTo calls the view model before the base handler. The view model reads the account's
 * auth token and the cached profile id, then publishes VisualizationUrl through property change
 * notification.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using System;
using Syncfusion.Maui.Picker;

namespace Fendavo.Mobile.Views.DrSearch;

public partial class VisualizationPage : CustomPageNew
{
    public VisualizationPage(VisualizationPageViewModel visualizationPageViewModel)
    {
        InitializeComponent();
        
        // Assigned before the hand-off below, so the binding context is already the view model at
        // that point.
        BindingContext = visualizationPageViewModel;

        NavigateBindingContext.VisualizationPage(this, mWebView);
    }
        protected override void OnNavigatedTo(NavigatedToEventArgs args)
        {
            // If the binding context is null or another type, the URL is not rebuilt and only the
            // base handler runs.
            if (BindingContext is VisualizationPageViewModel viewModel)
            {
                viewModel.OnNavigatedTo();
            }

            base.OnNavigatedTo(args);
        }
}

public class VisualizationPageViewModel : ContentPage
{
    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat1;

    public WebView webView;

    public VisualizationPageViewModel(IAuthService authService, IServiceHelper serviceHelper, IAuthenticationService authenticationService, IDateTimeFormat dateTimeFormat1)
    {
        AuthService = authService;
        this.dateTimeFormat1 = dateTimeFormat1;
    }

    /// <summary>
    /// Because this is async void, the caller cannot await it, so VisualizationUrl changes only
    /// after the account lookup finishes.
    /// </summary>
    public async void OnNavigatedTo()
    {
        var authtoken = (await AuthService.GetCurrentAccountBasicsAsync()).AuthToken;
        var profileId = CacheStorageHelper.SelectedProfileId();
        VisualizationUrl = $"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.MyNetwork}/?personId={profileId}&token={authtoken}&apikey=YOUR_API_KEY&url=api.health.example";
    }
    private string _visualizationurl;
    public string VisualizationUrl
    {
        get => _visualizationurl;
        set
        {
            // Ordinal comparison means re-setting an identical string raises no notification,
            // while a change that differs only in case does.
            if (string.Equals(_visualizationurl, value, StringComparison.Ordinal))
                return;

            _visualizationurl = value;

            OnPropertyChanged(nameof(VisualizationUrl));
        }
    }
    private string _currentaccountid;
    public string CurrentAccountId
    {
        get => _currentaccountid;
        set
        {
            if (string.Equals(_currentaccountid, value, StringComparison.Ordinal))
                return;

            _currentaccountid = value;

            OnPropertyChanged(nameof(CurrentAccountId));
        }
    }

}
