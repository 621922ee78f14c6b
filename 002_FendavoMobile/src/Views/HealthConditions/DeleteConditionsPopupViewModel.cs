/*
 * Backs a confirmation popup for deleting one health condition from the selected profile.
 * OnNavigatedTo takes the item passed under the "healthCondition" key and builds a translated
 * prompt from a key made of "Delete" plus the condition name reduced to letters and digits.
 * DeleteCommand sends the profile id and condition id to the health service. On a non-null reply
 * it removes cache entries under three tags, closes this popup and opens the conditions popup.
 * CancelCommand logs an event and closes the popup.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.HealthServices;
using Prism.Common;
using Prism.Navigation;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;

namespace Fendavo.Mobile.Views.HealthConditions
{
    public class DeleteConditionsPopupViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;

        private HealthConditionsPopupViewModel.ListItem healthCondition;
        public HealthConditionsPopupViewModel.ListItem HealthCondition
        {
            get { return healthCondition; }
            set
            {
                // Equals compares by reference unless ListItem overrides it, so assigning the same
                // item raises no change notification.
                if (Equals(healthCondition, value))
                    return;

                healthCondition = value;
                OnPropertyChanged();
            }
        }

        private string deleteHealthCondition;
        public string DeleteHealthCondition
        {
            get { return deleteHealthCondition; }
            set
            {
                // Uses an ordinal comparison, so identical text raises no notification.
                if (string.Equals(deleteHealthCondition, value, StringComparison.Ordinal))
                    return;

                deleteHealthCondition = value;
                OnPropertyChanged();
            }
        }

        #region translating

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        // This method is called by the Set accessor of each property.
        // The CallerMemberName attribute that is applied to the optional propertyName
        // parameter causes the property name of the caller to be substituted as an argument.
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
        
        #endregion

        private string currentAccountId;
        public string CurrentAccountId
        {
            get { return currentAccountId; }
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                    return;

                currentAccountId = value;
                OnPropertyChanged();
            }
        }

        private readonly ITranslator translator1;

        public DeleteConditionsPopupViewModel(INavigationService navigation, IPopupPageNavigation popupNavigation, ITranslator translator)
            : base(navigation)
        {

            // The profile id is read only once, at construction, so this instance keeps that id
            // for every delete it sends.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            this.popupNavigation = popupNavigation;
            translator1 = translator;
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Adds this view model under "ClassName" before base handling. Since the method is
                // async void, exceptions are reported to AppCenterHelper here instead of
                // propagating.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(DeleteConditionsPopupViewModel), nameof(OnNavigatedFrom));
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null)
            {
                if (parameters.ContainsKey("healthCondition"))
                {
                    // The pattern match sets HealthCondition only when the value is a ListItem;
                    // any other value leaves it unchanged.
                    if (parameters["healthCondition"] is HealthConditionsPopupViewModel.ListItem PH)
                    {
                        HealthCondition = PH;
                    }
                }
            }
            // Requires that HealthCondition is already set. For example, the name "Heart Disease"
            // gives the key "DeleteHeartDisease".
            DeleteHealthCondition = translator1.GetTranslation($"Delete{formatName(HealthCondition.HealthConditionName)}");

            // As in OnNavigatedFrom, this view model is added under "ClassName" before the base
            // class sees the parameters.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Keeps only the characters for which char.IsLetterOrDigit is true, in order. For example,
        /// "Type-2 Diabetes" becomes "Type2Diabetes", and an empty name gives an empty string.
        /// </summary>
        public string formatName(string name)
        {
            string newName = string.Empty;
            foreach (char c in name)
            {
                if (char.IsLetterOrDigit(c))
                {
                    newName += c;
                }
            }
            return newName;
        }


        private async Task Delete()
        {
            AppCenterHelper.AddTrackEvent("Delete confirmation selected from conditions delete Popup");

            try
            {
                // The request pairs the profile id read at construction with the condition id
                // converted to text.
                DeleteHealthConditionsItem deleteCondition = new DeleteHealthConditionsItem()
                {
                    apId = CurrentAccountId,
                    healthConditionId = HealthCondition.HealthConditionId.ToString()
                };

                var deleteCon = await ServiceManager.Instance.HealthServices.DeleteHealthCondtion(deleteCondition);

                // Any non-null reply counts as success. On a null reply, or when an exception is
                // caught below, the popup stays open.
                if (deleteCon != null)
                {
                    // Removes the entries registered under these three tags from CacheMonkeyHelper
                    // before any navigation happens.
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("Dental");
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("DentalParameters");
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("healthconditions");

                    // This popup is closed first, then HealthConditionsPopup is opened through the
                    // same popup navigation.
                    await popupNavigation.GoBackAsync();
                    await popupNavigation.NavigateAsync("HealthConditionsPopup");
                }
            }
            catch (Exception ex)
            {
                var message = ex.Message;
            }
        }

       

        /// <summary>
        /// The getter builds a new Command on each read.
        /// </summary>
        public ICommand CancelCommand => new Microsoft.Maui.Controls.Command(async () =>
        {
            AppCenterHelper.AddTrackEvent("Cancel pressed from Delete Conditions Popup");
            await popupNavigation.GoBackAsync();
        });

        /// <summary>
        /// The getter builds a new Command on each read; executing it awaits Delete, which handles
        /// its own exceptions.
        /// </summary>
        public ICommand DeleteCommand => new Microsoft.Maui.Controls.Command(async () =>
        {
            await Delete();
        });
    }
}
