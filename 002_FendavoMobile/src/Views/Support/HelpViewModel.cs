/*
 * Backs the help menu page, whose two commands each log a tracking event and then navigate through
 * Prism to the "HelpEmail" or "FAQ" page. The navigation hooks add this instance to the parameters
 * under "ClassName" before calling the base handler. Any exception raised there goes to the crash
 * helper instead of propagating.
 */
using Fendavo.Mobile.Helper;
using Prism.Common;
using Prism.Navigation;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Support;

public class HelpViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Property
    public event PropertyChangedEventHandler? PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion Property

    #region Methods
    public HelpViewModel(INavigationService navigation) : base(navigation)
    {
    }

    /// <summary>
    /// Each read of either command property builds a new Command around the matching navigation
    /// method.
    /// </summary>
    public ICommand AskForHelpCommand => new Command(async () => await AskForHelp());
    public ICommand FAQCommand => new Command(async () => await FAQPage());
    #endregion Methods

    #region Override Methods
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        // Adding the entry before base.OnNavigatedTo lets the base handler see this instance in
        // the same parameters.
        try
        {
            ((IParameters)parameters).Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        catch (Exception exception)
        {
            AppCenterHelper.TrackCrashes(exception: exception, className: "HelpViewModel", methodName: "OnNavigatedTo");
        }
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            ((IParameters)parameters).Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception exception)
        {
            AppCenterHelper.TrackCrashes(exception: exception, className: "HelpViewModel", methodName: "OnNavigatedFrom");
        }
    }
    #endregion Override Methods

    #region Command Fonts
    async Task AskForHelp()
    {
        AppCenterHelper.AddTrackEvent(message: "Ask For Help Clicked From Help Page");

        // The tracking event is logged before navigating, so it is recorded even if navigation
        // does not complete.
        await _navigationService.NavigateAsync("HelpEmail");
    }

    async Task FAQPage()
    {
        AppCenterHelper.AddTrackEvent(message: "FAQ Clicked From Help Page");

        // Navigation uses the route name "FAQ"; unlike the hooks above, this call has no try/catch
        // around it.
        await _navigationService.NavigateAsync("FAQ");
    }
    #endregion Command Fonts
}
