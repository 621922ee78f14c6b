/*
 * Drives the About page's web view by choosing which address it should load and exposing it
 * through WebViewURL, which raises PropertyChanged so bound views can react. Each time the page is
 * shown, OnNavigatedTo uses a caller-supplied "reloadURL" if one has ever arrived, and otherwise
 * builds the environment's About address with the current culture as the lang query value.
 * Property setters raise change notifications only when the value really changes. Both navigation
 * handlers add the view model under "ClassName" before handing the parameters to the base class.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Microsoft.Maui.Controls;
using Prism.Commands;
using Prism.Common;
using Prism.Navigation;
using WebEnvironmentBuilderServices = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService.WebEnvironmentBuilderServices;

namespace Fendavo.Mobile.Views.Support;

public class AboutWebviewViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Service field
    private readonly ITranslator translator1;
    private readonly IAuthService AuthService;
    private readonly IDateTimeFormat dateTimeFormat1;
    #endregion

    string _channel;
    Uri _webViewURL;
    string _currentAccountId;
    User currentUser;

    #region Properties

    /// <summary>
    /// This is stored in a field, so once a non-empty value arrives it takes precedence over the
    /// About address on every later visit, since nothing in this class clears it.
    /// </summary>
    private string reloadURL = String.Empty;
	public HybridWebView webView = new HybridWebView();


	public string uri = string.Empty;

	#endregion
	string channel
	{
		get => _channel;
		set
		{
			// An ordinal compare means equal strings, including null to null, raise no
			// notification.
			if (string.Equals(_channel, value, StringComparison.Ordinal))
			{
				return;
			}
			_channel = value;
			OnPropertyChanged();
		}
	}
	/// <summary>
	/// CallerMemberName fills in the calling property's name, so assigning WebViewURL raises a
	/// change for "WebViewURL".
	/// </summary>
	protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null) => this.PropertyChanged?.Invoke((object)this, new PropertyChangedEventArgs(propertyName));
    public event PropertyChangedEventHandler PropertyChanged;

    #region Constructor
    public AboutWebviewViewModel(
       INavigationService navigation,
       IAuthService authService,
       Helper.IServiceHelper serviceHelper,
       IAuthenticationService authenticationService,
       IDateTimeFormat dateTimeFormat1,
       ITranslator translator
       ) : base(navigation)
    {
      
        translator1 = translator;
        this.AuthService = authService;
        this.dateTimeFormat1 = dateTimeFormat1;
        // The profile id is read from the cache once, at construction, and is not refreshed on
        // later navigations.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();

    }

    #endregion

    #region Navigation
    public override async void OnNavigatedTo(INavigationParameters parameters)
	{
        // This key is spelled "ReloadUrl" and is distinct from the "reloadURL" key checked below;
        // any bool value, true or false, clears the current address.
        if (parameters != null && parameters.ContainsKey("ReloadUrl"))
        {
            var variable = parameters["ReloadUrl"];
            if (variable is bool booleanValue)
            {
               WebViewURL = null;

            }
        }

        // The method is async void, so everything after this await, including base.OnNavigatedTo,
        // runs after the account lookup completes.
        currentUser = await AuthService.GetCurrentAccountBasicsAsync();
        var lang = translator1.CurrentCulture;

        if (parameters != null && parameters.ContainsKey("reloadURL"))
		{
            if (parameters["reloadURL"] is string Url)
            {
                reloadURL = Url;
            }
        }

        if (!string.IsNullOrEmpty(reloadURL))
        {
            // Clearing first makes the setter see a change even when the reload address equals the
            // current one, so bound views get notified twice and load it again.
            WebViewURL = null;
            WebViewURL = new Uri(reloadURL);
            webView.Reload();
        }
       
        else
        {
            // For a culture whose text form is en-US, the address ends in "/?lang=en-US".
            WebViewURL = new Uri($"{WebEnvironmentBuilderServices.webEnvironmentBuilder.About}/?lang={lang}");
        }

        // The view model passes itself to the base handler under "ClassName".
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            // Any exception from either step is reported through TrackCrashes and is not rethrown.
            parameters.Add("ClassName", this);

            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(AboutWebviewViewModel), nameof(OnNavigatedFrom));
        }
    }

    #endregion
    #region Properties
    public Uri WebViewURL
    {
        get => _webViewURL;
        set
        {
            // Uri equality compares addresses by value, so assigning an equal Uri does nothing.
            if (_webViewURL == value)
                return;

            _webViewURL = value;
            OnPropertyChanged();
        }
    }

    public string CurrentAccountId
    {
        get => _currentAccountId;
        set
        {
            if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
            {
                return;
            }
            _currentAccountId = value;
            OnPropertyChanged();
        }
    }
    #endregion
    #region Method
    /// <summary>
    /// Logs the tap, then pops one page off the navigation stack.
    /// </summary>
    public async Task GoBack()
    {
        //Write Button Event In AppCenter
        AppCenterHelper.AddTrackEvent("Back button pressed in About page");

        await _navigationService.GoBackAsync();
    }

    #endregion
}
