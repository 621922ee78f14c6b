/*
 * A view model for a page that shows an account's proxy and verify party and lets the user remove
 * the proxy. When the page is navigated to, it reads a "proxyResponse" parameter and fills Items
 * with two Proxy rows; without that parameter it navigates back. RemoveCommand logs an event,
 * loads the current account, asks for confirmation, calls the accounts API delete with that
 * account's id, and goes back only on status 200. Exceptions from the delete call or the
 * navigation back are logged through AppCenterHelper and not shown to the user.
 */
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Fendavo.Mobile.Views.Proxy;

using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using IO.Swagger.Model;
using Microsoft.Maui.Controls;
using Prism.Navigation;

public class RemoveProxyViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly ITranslator _translator;

    private readonly IAuthService _authService;

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #region Properties
    /// <summary>
    /// Each read builds a new AccountsApi, so no client instance is kept between calls.
    /// </summary>
    private IO.Swagger.Api.AccountsApi _accountsApi => new();

    private ObservableCollection<Proxy> _items = new ObservableCollection<Proxy>();
    public ObservableCollection<Proxy> Items
    {
        get => _items;
        set
        {
            // Assigning the same collection instance returns early, so no change notification is
            // raised.
            if (Equals(_items, value))
            {
                return;
            }
            _items = value;
            OnPropertyChanged();
        }
    }
    #endregion

    #region Constructor
    public RemoveProxyViewModel(INavigationService navigation, ITranslator translator)
        : base(navigation)
    {
        _authService = new AuthService();
        _translator = translator;
    }
    #endregion


    // Command to call when user clicks the entity
    public ICommand RemoveCommand => new Command(async () =>
    {
        await RemoveProxy();
    });

    /// <summary>
    /// Like RemoveCommand, this getter returns a new Command on every read. An argument that is not
    /// a Proxy reaches ItemSelected as null.
    /// </summary>
    public ICommand ItemSelectedCommand => new Command<object>((item) =>
    {
        ItemSelected(item as Proxy);
    });

    #region Methods
    private void ItemSelected(Proxy item)
    {
        // No Selected Event
    }

    private async Task RemoveProxy()
    {
        AppCenterHelper.AddTrackEvent("Remove Proxy Clicked");

        // The account is loaded before the confirmation dialog and outside the try, so this lookup
        // runs even if the user then cancels.
        var user = await _authService.GetCurrentAccountBasicsAsync();

        var isConfirmRemoveUserFromProxy = await Application.Current.MainPage.DisplayAlert(null,
            _translator.GetTranslation("RemoveProxyConfirmation"), _translator.GetTranslation("Yes"), _translator.GetTranslation("Cancel"));

        if (isConfirmRemoveUserFromProxy)
        {
            try
            {
                // Any status other than 200 leaves the user on this page with no message.
                var deleteProxy = await _accountsApi.DeleteProxyAsyncWithHttpInfo(user.Id);

                if(deleteProxy.StatusCode == 200)
                {
                    await _navigationService.GoBackAsync();
                }
            }
            catch (Exception exception)
            {
                AppCenterHelper.TrackCrashes(exception: exception, className: "RemoveProxyViewModel", methodName: "RemoveProxy");
            }
        }
    }
    #endregion

    #region Override
    public async override void OnNavigatedTo(INavigationParameters parameters)
    {
        if (parameters is not null
            && parameters.ContainsKey("proxyResponse")
            && parameters["proxyResponse"] is FendavoMobApiServicesFeaturesAccountsGetProxyResponse getProxyResponse)
        {
            // Clearing first keeps the list at exactly two rows when the page is navigated to
            // again.
            Items.Clear();
            Items.Add(new Proxy()
            {
                Id = getProxyResponse.ProxyId.Value,
                Name = getProxyResponse.ProxyName,
                AvatarUri = getProxyResponse.ProxyAvatarUri,
                UserType = _translator.GetTranslation("Proxy")
            });
            Items.Add(new Proxy()
            {
                Id = getProxyResponse.VerifyPartyId.Value,
                Name = getProxyResponse.VerifyPartyName,
                AvatarUri = getProxyResponse.VerifyPartyAvatarUri,
                UserType = _translator.GetTranslation("VerifyParty")
            });
        }
        else
        {
            await _navigationService.GoBackAsync();
        }
    }

    /// <summary>
    /// The view model itself is added under "ClassName" before the base handler runs. Exceptions
    /// here are logged and not rethrown.
    /// </summary>
    public async override void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch(Exception e)
        {
            AppCenterHelper.TrackCrashes(e, nameof(RemoveProxyViewModel), nameof(OnNavigatedFrom));
        }
    }
    #endregion
}

/// <summary>
/// One row in Items. The same type holds both the proxy and the verify party, and the translated
/// UserType label tells them apart.
/// </summary>
public class Proxy
{
    public Guid Id { get; set; }

    public string Name{ get; set; }

    public string AvatarUri { get; set; }

    public string UserType { get; set; }
}
