/*
 * Backs the medical-record viewer popup. It exposes a flag, loaded from cached storage, that says
 * whether the dialog is disabled, and it closes the popup through the popup navigation service.
 * The flag is reloaded each time the page is navigated to. Both navigation hooks add the view
 * model itself to the parameters under "ClassName" before calling the base class.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;
using Prism.Common;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Timers;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class MedicalViewerPopupViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        private readonly IPopupPageNavigation popupNavigation;
        private bool isDialogdisabled;

        public MedicalViewerPopupViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            this.popupNavigation = navigation1;
        }

        /// <summary>
        /// The close press is logged before the popup is dismissed.
        /// </summary>
        public async void Closepage()
        {
            AppCenterHelper.AddTrackEvent("CLose button pressed from Medical Viewer Popup");

            await popupNavigation.GoBackAsync();
        }
        /// <summary>
        /// Reloads the flag like the Prism override does, but adds nothing to any navigation
        /// parameters.
        /// </summary>
        public void OnNavigatedTo()
        {
            IsDialogDisabled = CacheStorageHelper.IsDialogDisabled();
        }
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            parameters.Add("ClassName", this);
            IsDialogDisabled = CacheStorageHelper.IsDialogDisabled();
            base.OnNavigatedTo(parameters);
        }
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (System.Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "MedicalViewerPopupViewModel", "OnNavigatedFrom");
                return;
            }
        }
        public bool IsDialogDisabled
        {
            get { return isDialogdisabled; }
            set
            {
                // Equal values return early, so bindings are only notified of real changes.
                if (isDialogdisabled == value)
                {
                    return;
                }
                isDialogdisabled = value;
                OnPropertyChanged("IsDialogDisabled");
            }
        }
    }
}
