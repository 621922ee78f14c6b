/*
 * View model for a popup that confirms deleting medical files. Its delete command walks the shared
 * CacheStorageHelper.FilesList and deletes each selected file through the medical record service.
 * It also removes object connections between each selected file and the vital-sign values received
 * on navigation, plus the link from the current profile to that file. Both commands then reset the
 * shared file list and close the popup. Only delete passes a goBack flag. OnNavigatedTo must have
 * supplied the vital-sign dictionary before delete runs, or no connections are removed.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class MedicalDeletePopUpPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private string _medicalCaseName;
        /// <summary>
        /// Only the values are used, as target ids when links are removed. The dictionary stays
        /// empty unless navigation supplies one of exactly this type.
        /// </summary>
        private Dictionary<string, string> _vitalSignsSelectionList = new Dictionary<string, string>();
        private string medicalCaseId = string.Empty;
        private readonly IPopupPageNavigation popupNavigation;
        public string MedicalCaseName
        {
            get => _medicalCaseName;
            set
            {
                // The ordinal comparison skips the change notification when the name is unchanged,
                // so bound views are not refreshed needlessly.
                if (string.Equals(_medicalCaseName, value, StringComparison.Ordinal))
                    return;
                _medicalCaseName = value;
                OnPropertyChanged();
            }
        }

        public string MedicalCaseId
        {
            get => medicalCaseId;
            set
            {
                if (string.Equals(medicalCaseId, value, StringComparison.Ordinal))
                    return;
                medicalCaseId = value;
                OnPropertyChanged();
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public MedicalDeletePopUpPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }
        /// <summary>
        /// Each read of this property builds a new Command. Calls are awaited one after another, so
        /// an exception stops the loop before the list is reset and the popup closes.
        /// </summary>
        public ICommand DeleteCommand => new Command(async () =>
        {
            AppCenterHelper.AddTrackEvent("Delete button pressed from Delete Medical Popup");
            foreach (var file in CacheStorageHelper.FilesList)
            {
                if (file != null && file.Selected)
                {
                    await ServiceManager.Instance.MedicalRecordService.DeleteMedicalFile(file.Id);
                }
                // Link removal applies to selected files and needs vital-sign entries to have been
                // passed in; with none, neither those links nor the profile link are removed.
                if (file != null && file.Selected && _vitalSignsSelectionList.Count > 0)
                {
                    foreach (var item in _vitalSignsSelectionList)
                    {
                        // With two vital-sign entries, a selected file gets two link deletions
                        // here plus one profile link below, so three calls besides the file
                        // deletion.
                        await ServiceManager.Instance.ObjectReferencesService.DeleteObjectsConnectionsByIds(file.Id.ToString(), item.Value);
                    }
                    // Arguments run profile id then file id, the reverse of the call above, which
                    // puts the file id first.
                    await ServiceManager.Instance.ObjectReferencesService.DeleteObjectsConnectionsByIds(CacheStorageHelper.SelectedProfileId(), file.Id.ToString());

                }               
            }
            // Replacing the shared list clears every selection, so a later screen starts with no
            // files marked.
            CacheStorageHelper.FilesList = new List<Files>();
            // The goBack parameter lets the previous page tell a deletion from a cancel, which
            // returns with no parameters.
            await popupNavigation.GoBackAsync(new NavigationParameters { { "goBack", true } });
        });

        public ICommand CancelCommand => new Command(async () =>
        {
            AppCenterHelper.AddTrackEvent("Cancel button pressed from Delete Medical Popup");
            CacheStorageHelper.FilesList = new List<Files>();
            await popupNavigation.GoBackAsync();
        });

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters != null && parameters.ContainsKey("VitalSignsSelectionList"))
            {
                // Because of the type pattern, a value of any other type leaves the earlier
                // dictionary in place.
                if (parameters["VitalSignsSelectionList"] is Dictionary<string, string> selectionList)
                {
                    _vitalSignsSelectionList = selectionList;
                }
            }
            // Registers this view model under ClassName before the base handler runs.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception exception)
            {
                // Exceptions from the base navigation handling are reported here instead of being
                // rethrown.
                AppCenterHelper.TrackCrashes(exception, "MedicalDeletePopUpPageViewModel", "OnNavigatedFrom");
            }
        }
    }
}
