/*
 * View model for a confirmation popup in the pregnancy cancel flow, with two actions. Proceed
 * closes the popup and passes ContinueLater set to true back through the navigation parameters.
 * Cancel closes the popup without parameters and then opens the PregnancyTrackersChildPopUp popup.
 * Both navigation hooks put this instance into the parameters under ClassName before calling the
 * base handler.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Prism.Common;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard
{
    public class PregnancyCancelFlowPopUpViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public PregnancyCancelFlowPopUpViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Added before the base call so the base handler receives this instance in the
                // parameters; any exception is logged here and not rethrown.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyCancelFlowPopUpViewModel), nameof(OnNavigatedFrom));
            }
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // Same pattern as OnNavigatedFrom: the parameter is added first and failures are
                // only reported.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyCancelFlowPopUpViewModel), nameof(OnNavigatedTo));
            }
        }

        /// <summary>
        /// Each read of this property creates a new Command instance.
        /// </summary>
        public ICommand ProceedCommand => new Command(async () => await Proceed());

        private async Task Proceed()
        {
            AppCenterHelper.AddTrackEvent("Proceed button pressed in Pregnancy Cancel Flow Popup");
            // The page underneath receives ContinueLater = true through the back-navigation
            // parameters.
            await popupNavigation.GoBackAsync(new NavigationParameters
            {
                { "ContinueLater", true }
            });
        }

        public ICommand CancelCommand => new Command(async () => await Cancel());
        private async Task Cancel()
        {
            AppCenterHelper.AddTrackEvent("Cancel button pressed in Pregnancy Cancel Flow Popup");
            // The popup is closed first and only then is the next popup opened.
            await popupNavigation.GoBackAsync();
            await popupNavigation.NavigateAsync("PregnancyTrackersChildPopUp");
        }
    }
}
