/*
 * Backs the IVF subscription popup with two commands: one closes the popup, the other opens the
 * subscription web view and then closes it. Page navigation uses the base class's Prism service,
 * and dismissal uses the popup service. Both navigation hooks add this view model under
 * "ClassName" before calling the base, and send any exception to the crash tracker rather than
 * rethrowing it.
 */
using System;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Fendavo.Mobile.IServices;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Fendavo.Mobile.Helper;
using Prism.Navigation;
using Prism.Services;

using Plugin.InAppBilling;

namespace Fendavo.Mobile.Views.Subscription
{
    public class IVFSubscriptionPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Used only to dismiss the popup; page navigation goes through the inherited
        /// _navigationService.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling member's name when none is passed.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public IVFSubscriptionPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }

        async public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "IVFSubscriptionPageViewModel", "OnNavigatedFrom");
            }
        }

        async public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);

            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "IVFSubscriptionPageViewModel", "OnNavigatedTo");
            }
        }

        /// <summary>
        /// Expression-bodied, so each read of the property builds a new Command.
        /// </summary>
        public ICommand CloseCommand =>
          new Command(async () =>
          {
              AppCenterHelper.AddTrackEvent("CLose button pressed from IVF Subscription Page");
              await popupNavigation.GoBackAsync();
          });

        public ICommand SubscriptionCommand =>
          new Command(async () =>
          {
              await _navigationService.NavigateAsync("SubscriptionWebView");
              // Runs only after NavigateAsync completes, so the popup closes after the web view
              // navigation finishes.
              await popupNavigation.GoBackAsync();
          });

    }
}
