/*
 * Backs a popup that creates a medical records folder for the selected profile. OnNavigatedTo
 * gives the popup a fresh CreateMedicalFolderModel on each visit, and the page fills it in.
 * OKCommand runs AddMedicalCase, which stamps the profile id as RefPersonId and asks the medical
 * record service to create the folder. On success it clears the Dental cache tags and closes the
 * popup with LoadData true; on failure the popup stays open, and CancelCommand closes it without
 * saving.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.MedicalRecords
{

    public class AddMedicalCaseViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Popup navigation used to close this page; both commands go through it.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #region "Properties"

        private bool _userCanAct = true;
        public bool UserCanAct
        {
            get => _userCanAct;
            set
            {
                if (_userCanAct == value)
                {
                    return;
                }

                _userCanAct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Replaced with a new empty instance in OnNavigatedTo and null until then, so
        /// AddMedicalCase relies on that navigation having run first.
        /// </summary>
        private Fendavo.Mobile.Services.MedicalRecordsServices.CreateMedicalFolderModel _model; public Fendavo.Mobile.Services.MedicalRecordsServices.CreateMedicalFolderModel Model
        {
            get => _model;
            set
            {
                if (Object.Equals(_model, value))
                {
                    return;
                }

                _model = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region "Constructors"
        /// <summary>
        /// The profile id is read from the cache once here, so a profile switch after construction
        /// is not picked up.
        /// </summary>
        public AddMedicalCaseViewModel(INavigationService navigation, IPopupPageNavigation popup) : base(navigation)
        {
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            popupNavigation = popup;
        }
        #endregion

        #region "Commands"

        #region Cancel command

        /// <summary>
        /// Cancel - closes the popup without creating a folder
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                // A new Command is built each time the property is read.
                return new Command(async () =>
                {
                    AppCenterHelper.AddTrackEvent("Cancel Create a Folder in Records");
                    await popupNavigation.GoBackAsync();
                });
            }
        }

        /// <summary>
        /// OK - creates the medical records folder
        /// </summary>
        public ICommand OKCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await AddMedicalCase();
                });
            }
        }
        #endregion

        #endregion

        #region"Proporties"


        private string _currentAccountId; public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (String.Equals(_currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }

                _currentAccountId = value;
                OnPropertyChanged();
            }
        }


        #endregion

        #region "Methods"

        /// <summary>
        /// UserCanAct is false during the service call and true afterwards, whether the call
        /// succeeds, returns false or throws. A false result leaves the popup open with Model
        /// unchanged, so the user can retry.
        /// </summary>
        private async Task AddMedicalCase()
        {
            try
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Successfully Create a Folder in Records");

                Model.RefPersonId = this.CurrentAccountId;

                if (await ServiceManager.Instance.MedicalRecordService.CreateMedicalFolder(Model, CurrentAccountId))
                {
                    Helper.CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("Dental");
                    Helper.CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("DentalParameters");
                    // LoadData true is passed to the page beneath the popup.
                    await popupNavigation.GoBackAsync(new NavigationParameters { { "LoadData", true } });
                }

                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "AddMedicalCaseViewModel", "AddMedicalCase");
                UserCanAct = true;
            }
        }

        #region INavigationAware

        /// <summary>
        /// Resets Model each time the popup is shown, so earlier input does not carry over.
        /// </summary>
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Model = new CreateMedicalFolderModel();
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Logs failures from the base handler instead of letting them escape the async void
        /// method.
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
                AppCenterHelper.TrackCrashes(ex, "AddMedicalCaseViewModel", "OnNavigatedFrom");
            }

        }
        #endregion
        #endregion
    }
}
