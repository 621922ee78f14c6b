/*
 * Builds the address of the appointment web page and exposes it through WebViewURL for the page to
 * bind. On navigation it fetches the current account's token and joins it with the stored profile
 * id, the current culture and a "12" or "24" hour time format as query values. GoBack lets the
 * page's navigation handler return through the navigation service.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services.Environment;
using WebEnvironmentBuilderService = Fendavo.Mobile.Services.Environment.WebEnvironmentBuilderService;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Views.Appointments;
public class AppointmentWebviewViewModel : ViewModelBase, INotifyPropertyChanged
{
    public WebView webView;
    private readonly ITranslator translator1;
    string currentAccountId;
    /// <summary>
    /// The setter raises PropertyChanged only when the value actually differs.
    /// </summary>
    public string CurrentAccountId
    {
        get => currentAccountId;
        set
        {
            if (Equals(currentAccountId, value))
            {
                return;
            }

            currentAccountId = value;
            OnPropertyChanged("CurrentAccountId");
        }
    }
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    private readonly IAuthService _authService;
    public AppointmentWebviewViewModel(INavigationService navigation,
        IAuthService authService,
        IDateTimeFormat dateTimeFormat,
        ITranslator translator) : base(navigation)
    {
        // The profile id is read once at construction, so later profile changes are not picked up
        // unless this property is set again.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        translator1 = translator;
        this._authService = authService;
        dateTime = dateTimeFormat;
    }
    private string webViewURL = string.Empty;
    public string WebViewURL
    {
        get => webViewURL;
        set
        {
            // Ordinal comparison means only exact character changes trigger a rebinding of the web
            // view.
            if (string.Equals(webViewURL, value, StringComparison.Ordinal))
            {
                return;
            }

            webViewURL = value;
            OnPropertyChanged("WebViewURL");
        }
    }
    private readonly IDateTimeFormat dateTime;

    /// <summary>
    /// The account fetch is awaited first because the URL needs its auth token; WebViewURL changes
    /// only after it completes.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        var user = await _authService.GetCurrentAccountBasicsAsync();

        var _cultureO = translator1.CurrentCulture;
        var is24Hour = dateTime.GetTimeFormat();
        // Defaults to "12"; GetTimeFormat returning true switches it to "24".
        var timeFormat = "12";

        if (is24Hour)
        {
            timeFormat = "24";
        }


        // With time format "24", the query ends with "&timeFormat=24", after tokenId, accountId
        // and language.
        WebViewURL = $@"{WebEnvironmentBuilderService.WebEnvironmentBuilderServices.webEnvironmentBuilder.Appointment}/?tokenId={user.AuthToken}&accountId={CurrentAccountId}&language={_cultureO}&timeFormat={timeFormat}";
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }
    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        parameters.Add("ClassName", this);
        base.OnNavigatedFrom(parameters);
    }
    /// <summary>
    /// Called by the page when the web content requests a "goBack" URL.
    /// </summary>
    public async Task GoBack()
    {
        await _navigationService.GoBackAsync();
    }
}
