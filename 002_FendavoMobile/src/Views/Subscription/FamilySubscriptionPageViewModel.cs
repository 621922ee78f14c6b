/*
 * Backs a family-subscription popup. Closing logs an analytics event and goes back through the
 * popup navigation service, while subscribing first opens the subscription web view and then goes
 * back the same way. Both navigation lifecycle overrides add this instance to the parameters under
 * "ClassName" before handing them to the base class, and they send any exception to crash tracking
 * instead of letting it escape.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Subscription
{
    public class FamilySubscriptionPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;
        /// <summary>
        /// Declared with new, so subscribers reached through this type or INotifyPropertyChanged
        /// get this event rather than any base-class one.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public FamilySubscriptionPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }

        /// <summary>
        /// The getter builds a new command on every read.
        /// </summary>
        public ICommand CloseCommand => NewDelegateCommand(async () =>
        {
            AppCenterHelper.AddTrackEvent("CLose button pressed from Family Subscription Page");
            await popupNavigation.GoBackAsync();
        });

        public ICommand SubscriptionCommand => NewDelegateCommand(async () =>
        {
            // The web view is requested before the popup is left.
            await _navigationService.NavigateAsync("SubscriptionWebView");
            await popupNavigation.GoBackAsync();
        });

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // An exception from adding the parameter or from the base handler is logged, not
            // rethrown.
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "FamilySubscriptionPageViewModel", "OnNavigatedTo");
            }
        }

        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "FamilySubscriptionPageViewModel", "OnNavigatedFrom");
            }
        }
    }
}
