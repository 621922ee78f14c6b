/*
 * A view model for a quick-share subscription popup. One command closes the popup, and the other
 * opens the subscription web view through the main navigation service and then closes the popup.
 * On navigating to or from the page, the view model adds itself to the parameters under
 * "ClassName" before passing them to the base class, and it reports any exception there instead of
 * rethrowing it.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Prism.Navigation;
using Prism.Common;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.IServices;

namespace Fendavo.Mobile.Views.Subscription
{
    public class QuickShareSubscriptionPageViewModel : ViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Popup-specific navigation, kept apart from the base class's _navigationService and used
        /// by both commands to dismiss this page.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public QuickShareSubscriptionPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }

        /// <summary>
        /// Being expression-bodied, each read of this property calls NewDelegateCommand again
        /// rather than returning a stored command.
        /// </summary>
        public ICommand CloseCommand => NewDelegateCommand(async () =>
        {
            AppCenterHelper.AddTrackEvent("Cancel button pressed from Quickshare Subscription");
            await popupNavigation.GoBackAsync();
        });

        public ICommand SubscriptionCommand => NewDelegateCommand(async () =>
        {
            //goto subscribe
            await _navigationService.NavigateAsync("SubscriptionWebView");
            // Runs only after the awaited navigation completes, so the web view is requested
            // before the popup is dismissed.
            await popupNavigation.GoBackAsync();
        });

        
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
            	// The null check guards only the Add, so the base call below still runs when
            	// parameters is null.
            	if (parameters != null)
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QuickShareSubscriptionPageViewModel", "OnNavigatedFrom");
            }
        }

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                if(parameters != null)
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "QuickShareSubscriptionPage", "OnNavigatedTo");
            }
        }
    }
}
