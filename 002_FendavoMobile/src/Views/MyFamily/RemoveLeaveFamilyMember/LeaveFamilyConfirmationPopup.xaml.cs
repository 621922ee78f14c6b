/*
 * View model for a popup that confirms the user leaving a family. OnNavigatedTo stores the
 * FamilyProfilesModel passed as "FamilyMemberDetails" in Member and loads the translated
 * "LeaveFamilyMessage" text. LeaveCommand sends that member's account id to the person service and
 * closes the popup only on success. CancelCommand just closes it. Member must be set by navigation
 * before Leave runs.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls;
using Prism.Commands;
using Prism.Navigation;
using static Fendavo.Mobile.Views.MyFamily.MyFamilyViewModel;


namespace Fendavo.Mobile.Views.MyFamily.RemoveLeaveFamilyMember
{
    public class LeaveFamilyConfirmationPopupViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;
        private readonly ITranslator translator1;
        public LeaveFamilyConfirmationPopupViewModel(INavigationService navigation, IPopupPageNavigation navigation1, ITranslator translator ) : base(navigation)
        {
            popupNavigation = navigation1;
            this.translator1 = translator;

        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {

            if (parameters != null)
            {
                if (parameters.ContainsKey("FamilyMemberDetails"))
                {
                    // Only a FamilyProfilesModel value is taken; a missing key or any other type
                    // leaves Member and DialogDescription unchanged.
                    if (parameters["FamilyMemberDetails"] is FamilyProfilesModel FamilyProfilesModelDetails)
                    {
                        Member = FamilyProfilesModelDetails;
                        DialogDescription = translator1.GetTranslation("LeaveFamilyMessage");

                    }
                }

            }

            // Both navigation hooks register this view model under "ClassName" before the base
            // handler runs.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        /// <summary>
        /// Because the method is async void, any exception from adding the parameter or from the
        /// base call is caught here and reported to crash tracking.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {

                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);

            }
            catch (Exception ex)
            {

                AppCenterHelper.TrackCrashes(ex, "LeaveFamilyConfirmationPopupViewModel", "OnNavigatedFrom");
            }
        }




        private string _dialogDescription;
        public FamilyProfilesModel Member;
        public string DialogDescription
        {
            get { return _dialogDescription; }
            set
            {
                // This ordinal check returns before SetProperty, so assigning the same text raises
                // no PropertyChanged.
                if (string.Equals(_dialogDescription, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _dialogDescription, value);

            }
        }
        /// <summary>
        /// Returns true only when the value changed. For example, assigning a new DialogDescription
        /// stores it and raises PropertyChanged with "DialogDescription".
        /// </summary>
        bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (object.Equals(storage, value))
            {
                return false;
            }

            storage = value;
            // Ensure the OnPropertyChanged call is last.
            OnPropertyChanged(propertyName);
            return true;
        }
        /// <summary>
        /// Each read of this property builds a new Command.
        /// </summary>
        public ICommand LeaveCommand => new Command(async () =>
        {

            await Leave();
        });
        private async Task Leave()
        {
            try
            {
                // If the call returns false, no event is tracked and the popup stays open. An
                // exception is logged and also leaves the popup open.
                var res = await ServiceManager.Instance.PersonService.RemoveOrLeaveFamilyMember(Member.FamilyMemberAccountId);
                if (res)
                {
                    AppCenterHelper.AddTrackEvent("Leave from Family Confirmation button pressed");
                    // Passing GoBack as true separates a completed leave from a cancel, which
                    // closes without parameters.
                    await popupNavigation.GoBackAsync(new NavigationParameters() { { "GoBack", true } });

                }
            }
            catch (Exception ex)
            {

                AppCenterHelper.TrackCrashes(ex, "LeaveFamilyConfirmationPopupViewModel", "Leave");
            }

        }
        public ICommand CancelCommand => new Command(async () =>
        {
            AppCenterHelper.AddTrackEvent("Cancel button pressed from LEave Family Confirmation Popup");
            await popupNavigation.GoBackAsync();

        });
    }
}
