/*
 * View model for a popup that confirms removing a member from a family. OnNavigatedTo takes the
 * member from the "FamilyMemberDetails" parameter and builds the dialog text from the member's
 * FullName. RemoveCommand sends that member's FamilyMemberAccountId to the person service, and
 * closes the popup only when the service returns true. CancelCommand closes the popup without any
 * parameters. Both navigation overrides add the view model under "ClassName" before calling the
 * base method.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Views.MyFamily;
using Prism.Common;
using Prism.Navigation;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember
{
    public class RemoveFamilyConfirmationPopupViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Raised by OnPropertyChanged, so changes to DialogDescription notify binders through this
        /// event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        private readonly IPopupPageNavigation popupNavigation;
        /// <summary>
        /// Set only in OnNavigatedTo. Remove reads its account id, so Remove needs a successful
        /// navigation first.
        /// </summary>
        public MyFamilyViewModel.FamilyProfilesModel Member;
        private string _dialogDescription;
        public RemoveFamilyConfirmationPopupViewModel(
            INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("FamilyMemberDetails"))
            {
                // If the value is not a FamilyProfilesModel, the cast gives null, and Member and
                // the description stay as they were.
                MyFamilyViewModel.FamilyProfilesModel member = parameters["FamilyMemberDetails"] as MyFamilyViewModel.FamilyProfilesModel;
                if (member != null)
                {
                    Member = member;
                    DialogDescription = Member.FullName + " will no longer be part of family. If subscription was given, account will be switched to Fendavo Social after 30 days.\n\nThey will lose access to:\nFamily Account\nQuickshare\nRecords\n\nThey will be given 30 days to export \u000Btheir data via exports.example.";
                }
            }
            // Runs whether or not a member was found.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Any exception from adding "ClassName" or from the base call is logged under this
        /// method's name and not rethrown.
        /// </summary>
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "RemoveFamilyConfirmationPopupViewModel", "OnNavigatedFrom");
            }
        }

        public string DialogDescription
        {
            get => _dialogDescription;
            set
            {
                // When the text is unchanged, the setter returns before SetProperty, so no change
                // notification is raised.
                if (string.Equals(_dialogDescription, value, StringComparison.Ordinal))
                {
                    return;
                }

                SetProperty(ref _dialogDescription, value);
            }
        }

        /// <summary>
        /// Stores the value and raises PropertyChanged for the calling property, then returns true.
        /// Returns false and raises nothing when Equals reports the stored and new values equal.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        public ICommand RemoveCommand
        {
            get
            {

                // A new Command instance is created on every read of this property.
                return new Command(async () =>
                {
                    await Remove();
                }
                   );
            }
        }
        private async System.Threading.Tasks.Task Remove()
        {
            try
            {
                var response = await ServiceManager.Instance.PersonService.RemoveOrLeaveFamilyMember(Member.FamilyMemberAccountId);

                // When the service returns false, the popup stays open and no event is tracked.
                if (response)
                {
                    AppCenterHelper.AddTrackEvent("Confirmation button pressed from Remove Family Popup");
                    // Passes GoBack=true to the page navigated back to, which the Cancel path does
                    // not do.
                    await popupNavigation.GoBackAsync(new NavigationParameters() { { "GoBack", true } });
                }
            }
            catch (Exception ex)
            {
                // Errors from the service call or from navigation are logged here, and the popup
                // stays open.
                AppCenterHelper.TrackCrashes(ex, "RemoveFamilyConfirmationPopupViewModel", "Remove");
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(async () =>
                {
                    AppCenterHelper.AddTrackEvent("Cancel button pressed from Remove Family Popup");
                    await popupNavigation.GoBackAsync();
                }
                    );
            }
        }
    }
}
