/*
 * Backs a help-request form whose page binds to Model and UserCanAct. SendCommand posts Model
 * through the support API. While the request runs, UserCanAct is false. On a 200 status it shows a
 * translated confirmation, clears the message and navigates back. The navigation hooks add this
 * instance to the parameters under "ClassName" and send any exception to the crash helper instead
 * of rethrowing it.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Common;
using Prism.Navigation;
using IO.Swagger.Api;
using IO.Swagger.Model;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Support;

public class HelpEmailViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Property
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Starts true and is false only while SendEmail is running; it is restored whether the call
    /// succeeded, returned another status or threw.
    /// </summary>
    bool _UserCanAct = true;
    public bool UserCanAct
    {
        get => _UserCanAct;
        set
        {
            if (_UserCanAct == value) return;

            _UserCanAct = value;
            OnPropertyChanged();
        }
    }

    FendavoMobApiServicesFeaturesSupportHelpRequest _Model = new FendavoMobApiServicesFeaturesSupportHelpRequest();
    public FendavoMobApiServicesFeaturesSupportHelpRequest Model
    {
        get => _Model;
        set
        {
            // Assigning a model that Equals reports as the same raises no change notification.
            if (Equals(_Model, value)) return;

            _Model = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// This property is expression-bodied, so each read constructs a new SupportApi and nothing is
    /// cached between sends.
    /// </summary>
    SupportApi _supportApi => new SupportApi();
    #endregion Property

    #region Methods
    readonly ITranslator translator1;
    readonly IAuthService _authService;

    public HelpEmailViewModel(
        INavigationService navigation,
        IAuthService authService,
        ITranslator translator) : base(navigation)
    {
        _authService = authService;
        translator1 = translator;
    }

    /// <summary>
    /// Each read of this property creates a new Command that wraps SendEmail.
    /// </summary>
    public ICommand SendCommand => new Command(async () => await SendEmail());
    #endregion Methods


    #region Override Methods
    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            ((IParameters)parameters).Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception exception)
        {
            AppCenterHelper.TrackCrashes(exception: exception, className: "HelpEmailViewModel", methodName: "OnNavigatedFrom");
        }
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // The entry is added before the base call so that the base handler receives this instance
        // in the same parameters.
        try
        {
            ((IParameters)parameters).Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        catch (Exception exception)
        {
            AppCenterHelper.TrackCrashes(exception: exception, className: "HelpEmailViewModel", methodName: "OnNavigatedTo");
        }
    }
    #endregion Override Methods

    #region Command Fonts
    async Task SendEmail()
    {
        AppCenterHelper.AddTrackEvent(message: "Send Icon Clicked In Help Email Page");

        // It is set before the request and reset only after the catch, so it stays false for the
        // whole round trip.
        UserCanAct = false;

        try
        {
            var response = await _supportApi.SendHelpAsyncWithHttpInfo(Model);
            // Only status 200 counts as success; any other status leaves the message in place and
            // just re-enables input.
            if (response.StatusCode == 200)
            {
                await Application.Current.MainPage.DisplayAlert("", translator1.GetTranslation("EmailSent"), translator1.GetTranslation("Ok"));
                // Because DisplayAlert is awaited, this runs only after the alert is dismissed and
                // before the page is left.
                Model.Message = string.Empty;

                await _navigationService.GoBackAsync();
            }
        }
        catch (Exception exception)
        {
            // The failure is logged, not rethrown, so execution falls through to re-enable input.
            AppCenterHelper.TrackCrashes(exception: exception, className: "HelpEmailViewModel", methodName: "SendEmail");
        }

        UserCanAct = true;
    }
    #endregion Command Fonts
}
