/*
 * Backs a popup that asks whether to upgrade a family member to manager. The member id arrives as
 * a navigation parameter when the popup opens and is stored in MemberId. LeaveCommand sends that
 * id to the person service and closes the popup with a "GoBack" flag only if the service reports
 * success, while CancelCommand closes it with no parameters.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.MyFamily.MemberDetails
{
    public class UpgradeMemberPopUpViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;

        public UpgradeMemberPopUpViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Adds this view model under "ClassName" so the entry is already present when the base
        /// handler runs.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters? parameters)
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);

            if (parameters?.ContainsKey("MemberId") == true)
            {
                // A value that is not a string becomes null here, which leaves the current
                // MemberId unchanged.
                var MemberId = parameters["MemberId"] as string;
                if (MemberId != null)
                    this.MemberId = MemberId;
            }
        }

        /// <summary>
        /// Exceptions from the base handler are reported through AppCenterHelper instead of
        /// escaping this async void method.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters? parameters)
        {
            try
            {
                parameters?.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex) { AppCenterHelper.TrackCrashes(ex, nameof(UpgradeMemberPopUpViewModel), "OnNavigatedFrom"); }
        }

        private string _MemberId;
        public string MemberId
        {
            get => _MemberId;
            set
            {
                // Setting an equal value, including null over null, returns early and raises no
                // change event.
                if (string.Equals(_MemberId, value))
                    return;
                _MemberId = value;
                OnPropertyChanged(nameof(MemberId));
            }
        }

        /// <summary>
        /// Each read of the property builds a new Command.
        /// </summary>
        public ICommand LeaveCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(async () =>
                {
                    await Update();
                });
            }
        }

        private async Task Update()
        {
            AppCenterHelper.AddTrackEvent("Update Clicked From Upgrade Member Popup");
            
            // If the service returns false, the popup stays open.
            if (await ServiceManager.Instance.PersonService.UpdateFamilyMemberToManager(MemberId))
            {
                 // Passing "GoBack" as true sets this close apart from the cancel path.
                 await popupNavigation.GoBackAsync(new NavigationParameters
                {
                    { "GoBack", true }
                });
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(async () =>
                {
                    AppCenterHelper.AddTrackEvent("Cancel button pressed from Upgrade Member Popup");
                    await popupNavigation.GoBackAsync();
                });
            }
        }
    }
}
