/*
 * View model for the symptoms web page. It follows the same navigation flow as the pregnancy page,
 * but it holds WebViewURL as a Uri and clears it with null. Its default address is the
 * environment's Pregnancy base plus "/Symptoms", with query values for the account, the access
 * token, the language and navigator=symptoms. The account id comes from the selected profile,
 * which is read once in the constructor, not from the fetched user. AddNewValueCommand calls a
 * script in the held HybridWebView, and GoBack logs an event and returns to the previous page.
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

namespace Fendavo.Mobile.Views.Pregnancy.Symptoms;

public class SymptomsWebViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly ITranslator translator;
    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat;
    private User currentUser;

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private string _channel;

    private string channel
    {
        get => _channel;
        set
        {
            if (string.Equals(_channel, value, StringComparison.Ordinal)) return;
            _channel = value;
            OnPropertyChanged();
        }
    }

    public SymptomsWebViewModel(INavigationService navigation,
        IAuthService authService,
        IServiceHelper serviceHelper,
        IAuthenticationService authenticationService,
        IDateTimeFormat dateTimeFormat, ITranslator translator) : base(navigation)
    {
        AuthService = authService;
        this.translator = translator;
        this.dateTimeFormat = dateTimeFormat;
        // Read once, so navigations later in this instance's life reuse the profile id that was
        // selected when it was created.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
    }


    public HybridWebView webView = new();
    public string uri = string.Empty;
    private string reloadURL = string.Empty;

    /// <summary>
    ///     Navigation to this view model
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        if (parameters != null && parameters.ContainsKey("ReloadUrl"))
        {
            var e_url = parameters["ReloadUrl"];
            // A value of either true or false clears the address to null.
            if (e_url is bool) { WebViewURL = null; }
        }

        currentUser = await AuthService.GetCurrentAccountBasicsAsync();

        var culture = translator.CurrentCulture;

        if (parameters != null && parameters.ContainsKey("reloadURL"))
        {
            if (parameters["reloadURL"] is string reload_url) { reloadURL = reload_url; }
        }

        // The reloadURL field is never cleared, so after one reload every later navigation reuses
        // that address.
        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Clearing first matters because Uri equality compares addresses, so reassigning the
            // same reload address without clearing would raise no change.
            WebViewURL = null;
            // The Uri constructor throws UriFormatException when the string is not an absolute
            // URI. Here that exception escapes the async void method.
            WebViewURL = new Uri(reloadURL);
            webView.Reload();
        }
        else
        {
            // For example, base P, profile 5, token T and culture fr-FR give
            // "P/Symptoms?accountId=5&accessToken=T&lang=fr-FR&navigator=symptoms".
            WebViewURL = new Uri($@"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Pregnancy}/Symptoms?accountId={CurrentAccountId}&accessToken={currentUser.AuthToken}&lang={culture}&navigator=symptoms");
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
            AppCenterHelper.TrackCrashes(ex, nameof(SymptomsWebViewModel), "OnNavigatedFrom");
        }
    }


    private Uri webViewURL;

    public Uri WebViewURL
    {
        get => webViewURL;
        set
        {
            // Uri overloads ==, so two separate instances holding the same address count as equal
            // and raise no event. Two nulls are also equal.
            if (webViewURL == value)
                return;

            webViewURL = value;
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
    /// Each read of this property builds a new Command.
    /// </summary>
    public ICommand AddNewValueCommand => new Command(async () => { await AddNewValue(); });

    public async Task AddNewValue()
    {
        // Calls Pregnancy_Clicked("AddSymptoms") on the page loaded in this webView instance.
        await webView.EvaluateJavaScriptAsync("javascript: Pregnancy_Clicked(\"AddSymptoms\")");
    }

    public async Task GoBack()
    {
        AppCenterHelper.AddTrackEvent("Back button pressed in Symptoms page");
        await _navigationService.GoBackAsync();
    }
}
