/*
 * Collects an email address in a popup and asks the person service to resend a verification email
 * to it. The Resend command checks the address in a fixed order: not blank, not equal to the
 * cached logged-in email, and matching an address pattern. Each failure sets BorderColor and a
 * translated ErrorMessage, which the view picks up through PropertyChanged. Only a valid address
 * clears the error and calls the service. If that call returns true, this popup closes and the
 * confirmation popup opens.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Prism.Navigation;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using IAuthService = Fendavo.Mobile.IServices.IAuthService;
using ITranslator = banditoth.MAUI.Multilanguage.Interfaces.ITranslator;

namespace Fendavo.Mobile.Views.KidsSignUp;

public class ConsentPopUpViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly ITranslator translator1;
    private readonly IPopupPageNavigation popupNavigation;
    private string _emailID;
    private string _errorMessage;
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #region Constructor
    /// <summary>
    /// Initial border color; Resend restores this same value after a valid address and switches to
    /// "#FF0000" on any validation failure.
    /// </summary>
    private string borderColor = "#42BFB5";
    public ConsentPopUpViewModel(INavigationService navigation, IPopupPageNavigation navigation1, ITranslator translator)
       : base(navigation)
    {
        popupNavigation = navigation1;
        translator1 = translator;
    }
    #endregion
    #region Navigation
    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        // Puts this view model into the parameters under "ClassName" before the base handler sees
        // them; OnNavigatedFrom does the same.
        parameters.Add("ClassName", this);

        base.OnNavigatedTo(parameters);
    }
    /// <summary>
    /// As async void, this method cannot pass exceptions to its caller, so the catch reports them
    /// through AppCenterHelper.TrackCrashes instead.
    /// </summary>
    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {

        try
        {
            parameters.Add("ClassName", this);

            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ConsentPopUpViewModel", "OnNavigatedFrom");
        }
    }
    #endregion
    #region Public property
    public string BorderColor
    {
        get { return borderColor; }
        set
        {
            // The ordinal equality check skips the notification when the value has not changed, so
            // bindings are not refreshed for nothing.
            if (string.Equals(borderColor, value, StringComparison.Ordinal))
                return;
            borderColor = value;
            OnPropertyChanged(nameof(BorderColor));
        }
    }
    public string EmailAddress
    {
        get { return _emailID; }
        set
        {
            if (string.Equals(_emailID, value, StringComparison.Ordinal))
                return;
            _emailID = value;
            OnPropertyChanged(nameof(EmailAddress));
        }
    }
    public string ErrorMessage
    {
        get { return _errorMessage; }
        set
        {
            if (string.Equals(_errorMessage, value, StringComparison.Ordinal))
                return;
            _errorMessage = value;
            OnPropertyChanged(nameof(ErrorMessage));
        }
    }
    #endregion
    #region Command
    public ICommand Resend
    {
        get
        {
            // The getter builds a new Command on every read; the action keeps no state of its own
            // beyond EmailAddress, BorderColor and ErrorMessage.
            return new Command(async () =>
            {
                AppCenterHelper.AddTrackEvent("Resend button pressed in consent popup of kids");
              
                // Checks run in order and each returns after setting its message, so an empty
                // field shows the required message rather than the invalid-format one.
                if (string.IsNullOrWhiteSpace(EmailAddress))
                {
                    BorderColor = "#FF0000";
                    ErrorMessage = translator1.GetTranslation("ErrorMessageEmailRequired");
                    return;
                }
                if (EmailAddress == CacheStorageHelper.LoggedInEmailID)
                {
                    BorderColor = "#FF0000";
                    ErrorMessage = translator1.GetTranslation("EnterParentGuardiansEmail");
                    return;
                }
                Regex regex = new("^([\\w\\.\\-]+)@([\\w\\-]+)((\\.(\\w){2,})+)$");
                if (regex.Match(EmailAddress).Success)
                {
                    BorderColor = "#42BFB5";
                    ErrorMessage = string.Empty;
                    // The error state is cleared before the await, so the field looks valid while
                    // the request runs; a false response leaves the popup open with no message.
                    var response = await ServiceManager.Instance.PersonService.ResendVerificationResendGuardianEmail(EmailAddress);
                    if (response)
                    {
                        // This popup is closed first and the confirmation popup is opened
                        // afterwards, so the new popup takes the place of this one.
                        await popupNavigation.GoBackAsync();
                        await popupNavigation.NavigateAsync("AuthorizationEmailSentPopUp");
                    }
                }
                else
                {
                    BorderColor = "#FF0000";
                    ErrorMessage = translator1.GetTranslation("ErrorMessageInvalidEmailAddress");
                }
            });
        }
    }
    #endregion
}
