/*
 * Backs a welcome popup for the pregnancy area whose two buttons each log an analytics event,
 * dismiss this popup and then open another one. "Next" leads to "PregnancyTrackersChildPopUp" and
 * "close" leads to "PregnancyCancelFlowPopUp", both through the popup navigation service rather
 * than the page navigation service. The navigation hooks tag the parameters with the view model
 * under "ClassName", pass them to the base class, and send any exception to the crash tracker
 * instead of letting it escape.
 */
using System;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage;
using banditoth.MAUI.Multilanguage.Interfaces;
using banditoth.MAUI.Multilanguage.Interfaces.ListeningObjects;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard
{
    public class PregnancyWelcomePopUpViewModel :ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        readonly IPopupPageNavigation popupNavigation;
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// The second argument is the popup navigator used by both button actions; the first goes
        /// to the base class.
        /// </summary>
        public PregnancyWelcomePopUpViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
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
                AppCenterHelper.TrackCrashes(ex, "PregnancyWelcomePopUpViewModel", "OnNavigatedFrom");
            }
        }
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "PregnancyWelcomePopUpViewModel", "OnNavigatedTo");
            }
        }
        /// <summary>
        /// Builds a fresh Command on every read, wrapping the get-started action.
        /// </summary>
        public ICommand OnNextClicked
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(async () => await GetStartedCommandClicked());
            }
        }
     

        async System.Threading.Tasks.Task GetStartedCommandClicked()
        {
            AppCenterHelper.AddTrackEvent("Get started pressed in Pregnancy Welcome Popup");
            // The welcome popup is dismissed before the next one is requested, so the new popup is
            // not opened on top of it.
            await popupNavigation.GoBackAsync();
            await popupNavigation.NavigateAsync("PregnancyTrackersChildPopUp");
        }
        public ICommand CloseCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(async () => await Close());
            }
        }
      

        async System.Threading.Tasks.Task Close()
        {
            AppCenterHelper.AddTrackEvent("Close Button pressed in Pregnancy Welcome Popup");
            await popupNavigation.GoBackAsync();
            // Closing leads into the cancel-flow popup rather than simply ending.
            await popupNavigation.NavigateAsync("PregnancyCancelFlowPopUp");
        }
    }
}
