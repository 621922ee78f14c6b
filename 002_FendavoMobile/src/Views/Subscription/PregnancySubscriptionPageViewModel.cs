/*
 * Backs a popup page offering a pregnancy subscription, whose two commands either dismiss the
 * popup or open the subscription web view and then dismiss it. Navigation to and from the page
 * passes this instance to the base view model under the "ClassName" key, and any exception there
 * is reported through AppCenterHelper instead of being thrown.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using System.Runtime.CompilerServices;

namespace Fendavo.Mobile.Views.Subscription
{
    public class PregnancySubscriptionPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Implementation
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The compiler fills in the calling member's name when no argument is given.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
        #region Private fields

        /// <summary>
        /// Used only to pop the popup, separately from the base class's page navigation service.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;

        #endregion

        #region Ctor

        public PregnancySubscriptionPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            this.popupNavigation = navigation1;
        }

        #endregion

        #region Lifecycle

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Adds this view model before calling the base handler, so the parameters it
                // receives already hold it.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancySubscriptionPageViewModel), "OnNavigatedFrom");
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
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancySubscriptionPageViewModel), "OnNavigatedTo");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Expression-bodied, so each read of the property builds a new Command.
        /// </summary>
        public ICommand CloseCommand => new Command(async () =>
        {
            AppCenterHelper.AddTrackEvent("Close button pressed from Pregnancy Subscription Page");
            await popupNavigation.GoBackAsync();
        });
        public ICommand SubscriptionCommand => new Command(async () =>
        {
            // The popup is closed only after this navigation task completes.
            await _navigationService.NavigateAsync("SubscriptionWebView");
            await popupNavigation.GoBackAsync();
        });
        #endregion

    }
}
