/*
 * Backs a popup that renames a medical case folder. Navigation supplies the folder id and current
 * name, and FolderName stays bound for editing. OK sends the name, the selected profile id and the
 * folder id to the medical record service. On success it clears two cache tags and closes the
 * popup with LoadData set to true. Cancel closes it the same way without saving, and UserCanAct is
 * false while the request runs.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class EditMedicalCaseNameViewModel : ViewModelBase, INotifyPropertyChanged
    {
       
        /// <summary>
        /// Because the class lists INotifyPropertyChanged again, bindings use this event, so the
        /// setters below raise this one and not any event of the same name in ViewModelBase.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
      
        private string folderName;

        public string FolderName
        {
            get => folderName;
            set
            {
                // Ordinal comparison, so setting the same text raises no change notification; a
                // null-to-null set is also skipped.
                if (string.Equals(folderName, value, StringComparison.Ordinal))
                {
                    return;
                }

                folderName = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Starts true so the popup is usable at once; EditMedicalCaseName sets it false and
        /// restores it on every exit path.
        /// </summary>
        private bool userCanAct = true;
        public bool UserCanAct
        {
            get => userCanAct;
            set
            {
                if (userCanAct == value)
                {
                    return;
                }

                userCanAct = value;
                OnPropertyChanged();
            }
        }
        private string folderId;

        public string FolderId
        {
            get => folderId;
            set
            {
                if (string.Equals(folderId, value, StringComparison.Ordinal))
                {
                    return;
                }

                folderId = value;
                OnPropertyChanged();
            }
        }
        private string currentAccountId;

        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }

                currentAccountId = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// A new Command is built on each read of the property. Cancel still sends LoadData true,
        /// so the caller reloads even though nothing changed.
        /// </summary>
        public ICommand CancelCommand => new Command(async() =>
        {
            AppCenterHelper.AddTrackEvent("Cancel button pressed from Edit Medical Case Name");
            NavigationParameters np = new NavigationParameters();
            np.Add("LoadData", true);
            await popupNavigation.GoBackAsync(np);
        });
        public ICommand OKCommand => new Command(async () => {
        await  EditMedicalCaseName();
        });

        private readonly IPopupPageNavigation popupNavigation;
        public EditMedicalCaseNameViewModel(INavigationService navigation, IPopupPageNavigation popupNavigation) : base(navigation)
        {
            // The profile id is read once here, so the save always targets the profile selected
            // when the view model was created.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();          
            this.popupNavigation = popupNavigation;
        }
        
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {

                // Both keys must be present; if either is missing, neither property is set and
                // FolderId and FolderName keep their earlier values.
                if (parameters != null && parameters.ContainsKey("MedicalCaseId") && parameters.ContainsKey("MedicalCaseName"))
                {
                    FolderId = parameters["MedicalCaseId"].ToString();
                    FolderName = parameters["MedicalCaseName"].ToString();
                }
                //On Navigation
                parameters.Add("ClassName", this);
                // The base handler receives the parameters with this view model added under
                // "ClassName".
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "EditMedicalCaseNameViewModel", "OnNavigatedTo");
            }

        }

        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            //On Navigation
            try
            {
                // Same tagging as on arrival, so the base handler sees which view model is being
                // left.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                 AppCenterHelper.TrackCrashes(ex, "EditMedicalCaseNameViewModel", "OnNavigatedFrom");
            }
        }    
        async Task EditMedicalCaseName()
        {
            // Turned off before the request so repeated OK taps cannot send overlapping renames.
            UserCanAct = false;
            AppCenterHelper.AddTrackEvent("Edit Clicked From Edit Medical Case Name");
            try 
            { 

                Services.MedicalRecordsServices.UpdateFolderNameModel model = new Services.MedicalRecordsServices.UpdateFolderNameModel
                {
                    Name = this.FolderName,
                };
                // A false result leaves the popup open and only re-enables the controls, so the
                // user can retry.
                var result = await ServiceManager.Instance.MedicalRecordService.UpdateMediaclFolderName(model,this.CurrentAccountId,this.FolderId);
                if (result)
                {

                    // Both tags are dropped from the cache helper before going back, so the
                    // caller's reload does not rest on URLs still listed under them.
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("Dental");
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("DentalParameters");
                    NavigationParameters np = new NavigationParameters();
                    np.Add("LoadData", true);
                    await popupNavigation.GoBackAsync(np);
                }
                // Runs after GoBackAsync as well, so the flag is restored even once the popup has
                // closed.
                UserCanAct = true;
            }
            catch(Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "EditMedicalCaseNameViewModel", "EditMedicalCaseName");
                // An exception also re-enables the controls, after it is logged with this method's
                // name.
                UserCanAct = true;
            }
        }
    }
}
