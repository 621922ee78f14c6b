/*
 * View model for the contraction timer usage screen. Its only action is a Close command that logs
 * an analytics event and navigates back. Its navigation hooks add the view model under "ClassName"
 * before calling the base handlers, and they report exceptions instead of rethrowing them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Prism.Common;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions;

public class TimerUsePageViewModel : ViewModelBase, INotifyPropertyChanged
{
    /// <summary>
    /// This hides any base PropertyChanged event, so OnPropertyChanged raises only this one.
    /// </summary>
    public new event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    public TimerUsePageViewModel(INavigationService navigation) : base(navigation)
    {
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
            AppCenterHelper.TrackCrashes(ex, nameof(TimerUsePageViewModel), nameof(OnNavigatedFrom));
        }
    }

    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, nameof(TimerUsePageViewModel), nameof(OnNavigatedTo));
        }
    }

    /// <summary>
    /// Each read of Close builds a new Command wrapping CloseCommand.
    /// </summary>
    public ICommand Close =>
        new Command(async () =>
        {
            await CloseCommand();
        });

    private async Task CloseCommand()
    {
        // The event is logged before navigating, so it is recorded even if going back fails.
        AppCenterHelper.AddTrackEvent("Close button pressed from Timer Use");
        await _navigationService.GoBackAsync();
    }
}
