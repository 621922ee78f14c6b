using Fendavo.Mobile.Helper;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Networking;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.ConnectionChecking;

/// <summary>
/// The view model for the no internet connection page.
/// </summary>
public class NoInternetConnectionPageViewModel : ViewModelBase
{
    #region For BottomNavigationBar

    /// <summary>
    /// The view model for the bottom navigation bar.
    /// </summary>
    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

    #endregion

    #region Params

    /// <summary>
    /// The parameters passed to the page.
    /// </summary>
    private string parameters = string.Empty;

    /// <summary>
    /// The URL to reload/try again.
    /// </summary>
    public string URL = string.Empty;

    /// <summary>
    /// The parameter for the label.
    /// </summary>
    private string _lblParam;

    /// <summary>
    /// Gets or sets the parameter for the label.
    /// </summary>
    public string lblParam
    {
        get => _lblParam;
        set
        {
            // Ordinal comparison means only an exact character match counts as unchanged, so no
            // change notification is raised for it.
            if (string.Equals(_lblParam, value, StringComparison.Ordinal))
                return;

            _lblParam = value;

            OnPropertyChanged(nameof(this.lblParam));
        }
    }

    #endregion

    /// <summary>
    /// Gets the command to try again.
    /// </summary>
    public ICommand TryCommand
    {
        get
        {
            // A new command object is built on every read of this property, so each binding gets
            // its own instance.
            return NewDelegateCommand(async () =>
            {
                await TryAgain();
            });
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="NoInternetConnectionPageViewModel"/> class.
    /// </summary>
    /// <param name="navigationService">The navigation service.</param>
    public NoInternetConnectionPageViewModel(INavigationService navigationService)
        : base(navigationService)
    {
        bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigationService);
    }

    /// <summary>
    /// Called when navigated to.
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    public async override void OnNavigatedTo(INavigationParameters parameters)
    {
        // The page adds itself under "ClassName" before the base handler runs, so the base class
        // can tell which page it is dealing with.
        parameters.Add("ClassName", this);

        base.OnNavigatedTo(parameters);
    }

    /// <summary>
    /// Called when navigated from.
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    public async override void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            // The URL is passed on under "reloadURL" so the next page can reload what failed; it
            // is empty unless set from outside.
            parameters.Add("reloadURL", URL);

            base.OnNavigatedFrom(parameters);
        }
        catch(Exception Ex)
        {
            // Exceptions here are logged and swallowed, because an async void method would
            // otherwise let them escape unobserved.
            AppCenterHelper.TrackCrashes(Ex, nameof(NoInternetConnectionPageViewModel), nameof(OnNavigatedFrom));
        }
    }

    /// <summary>
    /// Tries again.
    /// </summary>
    private async Task TryAgain()
    {
        try
        {
            AppCenterHelper.AddTrackEvent("Try Again Clicked from Lost Connection Page");

            // The screen only closes when the device reports full internet access; any other state
            // leaves it open without feedback.
            if (Connectivity.Current.NetworkAccess == NetworkAccess.Internet)
            {
                // This assumes the page was shown modally, since it pops the top modal page
                // without animation.
                await Application.Current.MainPage.Navigation.PopModalAsync(false);
            }
        }
        catch (Exception Ex)
        {
            AppCenterHelper.TrackCrashes(Ex, nameof(NoInternetConnectionPage), nameof(TryAgain));
        }
    }
}
