
/*
 * Represents one folder as a bindable item in the medical-records views, holding its id, title,
 * dates, file count, links and URIs, and raising change notifications from each setter. Its two
 * commands read and write the shared lists in CacheStorageHelper. SelectedFolderCommand confirms
 * with the user, moves every selected cached file into the folder passed as the command parameter,
 * empties the file list and navigates back to the cases list. SelectedCommand toggles a folder's
 * selection and keeps CacheStorageHelper.FoldersList in step with it.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;

using Newtonsoft.Json;

using Prism.Mvvm;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Services.MedicalRecordsServices
{
    public class Folders : BindableBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler? PropertyChanged;
        /// <summary>
        /// The setters below report changes through the PropertyChanged event declared on this
        /// class, and CallerMemberName supplies the calling property's name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string? propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        // Create a method similar to OnPropertyChanged  
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string? propertyName = null)
        {
            // object.Equals compares string contents but array references. When the value is
            // unchanged it returns false and raises nothing, so the return value tells callers
            // whether a notification was sent.
            if (Equals(storage, value))
                return false;

            // update the field if the value isn't the same  
            storage = value;

            // raise the INotifyPropertyChanged event  
            OnPropertyChanged(propertyName);

            return true;
        }
        /// <summary>
        /// Used only to translate the Cancel button text in the move confirmation dialog.
        /// </summary>
        private readonly ITranslator translator1;

        private Fendavo.Mobile.Views.MedicalRecords.MovingFilesPageViewModel _movingFilesPageViewModel;

        public Folders(Fendavo.Mobile.Views.MedicalRecords.MovingFilesPageViewModel movingFilesPageViewModel)
        {
            _movingFilesPageViewModel = movingFilesPageViewModel;
            // Resolving the translator here means the app's service container must already be set
            // up before any Folders is constructed.
            translator1 = App.RetrieveService<ITranslator>();
        }

        string id;
        /// <summary>
        /// SelectedFolderAction sends the Id of the folder passed as the command parameter as
        /// MedicalCaseId when it moves files.
        /// </summary>
        public string Id
        {
            get => id;
            set
            {
                if (id == value)
                    return;

                id = value;
                OnPropertyChanged();
            }
        }

        private string? title;
        public string? Title
        {
            get => title;
            set
            {
                if (title == value)
                    return;

                title = value;
                OnPropertyChanged();
            }
        }

        private DateTime createdOn;
        public DateTime CreatedOn
        {
            get => createdOn;
            set
            {
                if (createdOn == value)
                    return;

                createdOn = value;
                OnPropertyChanged();
            }
        }
        private int numberOfFiles;
        public int NumberOfFiles
        {
            get => numberOfFiles;
            set
            {
                if (numberOfFiles == value)
                    return;

                numberOfFiles = value;
                OnPropertyChanged();
            }
        }

        private Links[] links;
        public Links[] Links
        {
            get => links;
            set
            {
                // Arrays are compared by reference, so assigning a new array with the same
                // contents still raises a notification.
                if (links == value)
                    return;

                links = value;
                OnPropertyChanged();
            }
        }
        private string fileUri;
        public string FileUri
        {
            get => fileUri;
            set
            {
                if (fileUri == value)
                    return;

                fileUri = value;
                OnPropertyChanged();
            }
        }
        string? previewUri;
        public string? PreviewUri
        {
            get => previewUri;
            set
            {
                if (previewUri == value)
                    return;

                previewUri = value;
                OnPropertyChanged();
            }
        }
        private string? downloadUri;
        public string? DownloadUri
        {
            get => downloadUri;
            set
            {
                if (downloadUri == value)
                    return;

                downloadUri = value;
                OnPropertyChanged();
            }
        }

        private string? viewUri;
        public string? ViewUri
        {
            get => viewUri;
            set
            {
                if (viewUri == value)
                    return;

                viewUri = value;
                OnPropertyChanged();
            }
        }

        private DateTime? lastUpdated;
        public DateTime? LastUpdated
        {
            get => lastUpdated;
            set
            {
                if (lastUpdated == value)
                    return;

                lastUpdated = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as true, so a folder counts as having no preview until something sets this to
        /// false.
        /// </summary>
        private bool _isnopreview = true;
        public bool IsNoPreview
        {
            get => _isnopreview;

            set
            {
                if (_isnopreview == value) return;
                SetProperty(ref _isnopreview, value);
            }
        }

        public ICommand SelectedFolderCommand
        {
            get
            {
                // Each read of the property builds a new Command. The command parameter is cast
                // with as, so a parameter that is not a Folders reaches SelectedFolderAction as
                // null.
                return new Microsoft.Maui.Controls.Command(async (item) =>
                {
                    await SelectedFolderAction(item as Folders);
                });
            }
        }

        /// <summary>
        /// Does nothing if the user cancels. If they confirm, the move requests go out before the
        /// cache is cleared and the app navigates away.
        /// </summary>
        public async Task SelectedFolderAction(Folders selectedItem)
        {
            var accepted = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("Fendavo", "Do you want to move your files to this folder?", "Confirm", translator1.GetTranslation("Cancel"));
            if (accepted)
            {
                foreach (var file in CacheStorageHelper.FilesList)
                {
                    // Only selected, non-null entries are moved. Each move is awaited before the
                    // next one starts, so requests run one at a time in list order.
                    if (file != null && file.Selected)
                    {
                        var obj = new MedicalFileMovingModel()
                        {
                            MedicalCaseId = selectedItem.Id
                        };
                        await ServiceManager.Instance.MedicalRecordService.MoveMedicalFile(obj, file.Id);
                    }
                }
                // Replacing the list after the loop stops the moved files from staying selected in
                // the cache.
                CacheStorageHelper.FilesList = new List<Files>();
                // Prism treats a path that starts with '/' as absolute navigation, which replaces
                // the navigation stack instead of pushing a page onto it.
                await App.RetrieveService<Prism.Navigation.INavigationService>()?.NavigateAsync("/MedicalCasesList");
            }

        }

        private bool selected = false;
        public bool Selected
        {
            get => selected;
            set
            {
                if (selected == value)
                    return;

                SetProperty(ref selected, value);
                // Also raises a notification for SelectedCommand, so bindings read it again and
                // receive a fresh Command instance.
                OnPropertyChanged();
                OnPropertyChanged(nameof(SelectedCommand));
            }
        }

        public ICommand SelectedCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command((item) =>
                {
                    SelectedAction(item);
                });
            }
        }

        private void SelectedAction(object item)
        {
            // Toggles the selection on the folder passed as the parameter, not necessarily this
            // instance. For example, the first tap sets Selected from false to true and adds the
            // folder to FoldersList, and a second tap sets it back to false and removes it.
            var currentFolder = item as Folders;
            currentFolder.Selected = !currentFolder.Selected;
            if (currentFolder.Selected)
                CacheStorageHelper.FoldersList.Add(currentFolder);
            else
                CacheStorageHelper.FoldersList.Remove(currentFolder);
        }

        private bool isselectedpressed = false;
        /// <summary>
        /// Changes go through SetProperty, which raises a notification only when the value actually
        /// changes.
        /// </summary>
        public bool IsSelectedPressed
        {
            get => isselectedpressed;
            set
            {
                if (isselectedpressed == value)
                    return;

                SetProperty(ref isselectedpressed, value);
            }
        }
    }
}
