/*
 * Drives a popup that offers a records subscription. CloseCommand logs an event and dismisses the
 * popup. SubscriptionCommand opens the "SubscriptionWebView" page through the Prism navigation
 * service, then dismisses the popup through the separate popup navigator. Both navigation hooks
 * add this instance under "ClassName" before handing the parameters to the base class, and log any
 * exception through AppCenterHelper rather than letting it escape.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Common;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Subscription;

public class RecordsSubscriptionPageViewModel : ViewModelBase, INotifyPropertyChanged
{
	#region Private Readable Properties

	/// <summary>
	/// Dismisses only the popup; page navigation goes through the base class's _navigationService
	/// instead.
	/// </summary>
	private readonly IPopupPageNavigation popupNavigation;

	#endregion

	public event PropertyChangedEventHandler PropertyChanged;

	protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	#region Constructor

	public RecordsSubscriptionPageViewModel(Prism.Navigation.INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
	{
		this.popupNavigation = navigation1;
	}

	#endregion

	#region Commands

	/// <summary>
	/// The property is expression-bodied, so each read builds a new command that wraps the same
	/// logic.
	/// </summary>
	public ICommand CloseCommand => NewDelegateCommand(new Action(async () =>
	{
		AppCenterHelper.AddTrackEvent("Close button pressed from Records Subscription");
		await popupNavigation.GoBackAsync();
	}));
    #endregion

    public ICommand SubscriptionCommand => NewDelegateCommand(new Action(async () =>
    {
        // The web view page is requested first, and the popup is closed only after that navigation
        // call has returned.
        await _navigationService.NavigateAsync("SubscriptionWebView");
        await popupNavigation.GoBackAsync();
    }));
    #region NavigatingAware and NavigatedAware

    public override async void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
	{
		try
		{
			#region ExceptionHandler

			parameters.Add("ClassName", this);
			base.OnNavigatedFrom(parameters);

			#endregion
		}
		catch (Exception ex)
		{
			AppCenterHelper.TrackCrashes(ex, "RecordsSubscriptionPageViewModel", "OnNavigatedFrom");
		}
	}

	public override async void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
	{
		#region ExceptionHandler

		try
		{
			parameters.Add("ClassName", this);
			base.OnNavigatedTo(parameters);
		}
		catch (Exception ex)
		{
			AppCenterHelper.TrackCrashes(ex, "RecordsSubscriptionPageViewModel", "OnNavigatedTo");
		}

		#endregion
	}

	#endregion
}
