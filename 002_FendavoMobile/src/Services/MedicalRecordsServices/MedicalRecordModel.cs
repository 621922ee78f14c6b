/*
 * Defines the shapes exchanged with the medical-records backend, plus a bindable view model for
 * one file in a list. MedicalRecord, MedicalCaseFileData and the small request classes are plain
 * property bags. Files derives from ViewModelBase and raises property-change notifications, so UI
 * bindings refresh only when a value actually changes. Selection goes through SelectedCommand,
 * which flips the tapped item's Selected flag and mirrors it into CacheStorageHelper.FilesList, a
 * list held outside this class, so each item's flag and that list must change together. The
 * storage-location classes fix their JSON names with JsonProperty.
 */
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using System.Xml.Linq;
using Newtonsoft.Json;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Services.MedicalRecordsServices
{
    /// <summary>
    /// Links and Linkdata describe the same four fields, Links in PascalCase and Linkdata in
    /// camelCase. MedicalFilesModel and Files use Links, while MedicalRecord uses Linkdata.
    /// </summary>
    public class Links
    {
        public string Href { get; set; }
        public string Rel { get; set; }
        public string Action { get; set; }
        public bool IsTemplated { get; set; }
    }

    public class Linkdata
    {
        public string href { get; set; }
        public string rel { get; set; }
        public string action { get; set; }
        public bool isTemplated { get; set; }
    }

    public class MedicalRecord
    {
        public string id { get; set; }
        public string accountId { get; set; }
        public string medicalCaseId { get; set; }
        public string medicalCaseName { get; set; }
        public string fileName { get; set; }
        /// <summary>
        /// Two series id properties with different spellings sit side by side, and each is filled
        /// only from the JSON key that matches its own spelling.
        /// </summary>
        public string orthanicSeriesId { get; set; }
        public string orthancSeriesId { get; set; }
        public string orthancStudyId { get; set; }
        public string displayName { get; set; }
        public string fileExtension { get; set; }
        public string fileUri { get; set; }
        public string previewUri { get; set; }
        public string DownloadUri { get; set; }
        public string ViewUri { get; set; }
        public DateTime dateOfRecord { get; set; }
        public string note { get; set; }
        public bool isNew { get; set; }
        public DateTime createdOn { get; set; }
        public string sourceRecordId { get; set; }
        /// <summary>
        /// Tags arrive as untyped objects, unlike EditMedicalFileModel, which sends tags as a
        /// string array.
        /// </summary>
        public List<object> tags { get; set; }
        public List<object> systemTags { get; set; }
        public List<Linkdata> links { get; set; }
        public string parentMedicaRecordId { get; set; }

    }

    public class MedicalCaseFileData
    {
        public List<MedicalRecord> medicalRecords { get; set; }
        /// <summary>
        /// links is typed as object, so any JSON shape is accepted without a matching class. length
        /// is read as sent and is not checked against medicalRecords.Count.
        /// </summary>
        public object links { get; set; }
        public int length { get; set; }
    }

    public class EditMedicalFileModel
    {
        public string DisplayName { get; set; }
        /// <summary>
        /// DateOfRecord is non-nullable, so this request always carries a date, even if the caller
        /// never sets one.
        /// </summary>
        public DateTime DateOfRecord { get; set; }
        public string Note { get; set; }
        public string[] Tags { get; set; }
    }

    public class MedicalFilesModel
    {
        public Files[] MedicalRecords { get; set; }
        public Links[] Links { get; set; }
    }

    /// <summary>
    /// Although it sits among the data models, this is a view model. Construction requires a
    /// navigation service and a MedicalRecordService.
    /// </summary>
    public class Files : ViewModelBase
    {
        public Files(INavigationService navigationService, MedicalRecordService medicalRecordService)
            : base(navigationService)
        {
            // Selected already defaults to false, so this assignment hits the early return in its
            // setter and raises no change notification during construction.
            Selected = false;
            _medicalRecordService = medicalRecordService;
        }

        private MedicalRecordService _medicalRecordService;

        private string _id;
        public string Id
        {
            get { return _id; }
            set
            {
                // Each string setter compares ordinally before assigning. Setting the same text
                // again raises no PropertyChanged, but values that differ only in case do count as
                // changes, e.g. "Scan" to "scan" raises an event.
                if (string.Equals(_id, value, StringComparison.Ordinal))
                    return;

                _id = value;
                OnPropertyChanged(nameof(Id));
            }
        }

        private string _accountId;
        public string AccountId
        {
            get { return _accountId; }
            set
            {
                if (string.Equals(_accountId, value, StringComparison.Ordinal))
                    return;

                _accountId = value;
                OnPropertyChanged(nameof(AccountId));
            }
        }

        private string _medicalCaseId;
        public string MedicalCaseId
        {
            get { return _medicalCaseId; }
            set
            {
                if (string.Equals(_medicalCaseId, value, StringComparison.Ordinal))
                    return;

                _medicalCaseId = value;
                OnPropertyChanged(nameof(MedicalCaseId));
            }
        }

        private string _medicalCaseName;
        public string MedicalCaseName
        {
            get { return _medicalCaseName; }
            set
            {
                if (string.Equals(_medicalCaseName, value, StringComparison.Ordinal))
                    return;

                _medicalCaseName = value;
                OnPropertyChanged(nameof(MedicalCaseName));
            }
        }

        private string _displayName;
        public string DisplayName
        {
            get { return _displayName; }
            set
            {
                if (string.Equals(_displayName, value, StringComparison.Ordinal))
                    return;

                _displayName = value;
                OnPropertyChanged(nameof(DisplayName));
            }
        }

        private DateTime _dateOfRecord;
        public DateTime DateOfRecord
        {
            get { return _dateOfRecord; }
            set
            {
                // DateTime.Equals compares ticks only, so two values with equal ticks but
                // different Kind count as equal and raise nothing.
                if (DateTime.Equals(_dateOfRecord, value))
                    return;

                _dateOfRecord = value;
                OnPropertyChanged(nameof(DateOfRecord));
            }
        }

        private string _note;
        public string Note
        {
            get { return _note; }
            set
            {
                if (string.Equals(_note, value, StringComparison.Ordinal))
                    return;

                _note = value;
                OnPropertyChanged(nameof(Note));
            }
        }

        private string[] _tags;
        public string[] Tags
        {
            get { return _tags; }
            set
            {
                // object.Equals on arrays compares references. Assigning a new array with the same
                // contents still raises a notification, while changing an element inside the
                // current array raises none.
                if (object.Equals(_tags, value))
                    return;

                _tags = value;
                OnPropertyChanged(nameof(Tags));
            }
        }

        private Links[] _links;
        public Links[] Links
        {
            get { return _links; }
            set
            {
                // Links follows the same reference rule as Tags.
                if (object.Equals(_links, value))
                    return;

                _links = value;
                OnPropertyChanged(nameof(Links));
            }
        }

        private string _fileUri;
        public string FileUri
        {
            get { return _fileUri; }
            set
            {
                if (string.Equals(_fileUri, value, StringComparison.Ordinal))
                    return;

                _fileUri = value;
                OnPropertyChanged(nameof(FileUri));
            }
        }

        private string _previewUri;
        public string PreviewUri
        {
            get { return _previewUri; }
            set
            {
                if (string.Equals(_previewUri, value, StringComparison.Ordinal))
                    return;

                _previewUri = value;
                OnPropertyChanged(nameof(PreviewUri));
            }
        }


        private string _downloadUri;
        public string DownloadUri
        {
            get { return _downloadUri; }
            set
            {
                if (string.Equals(_downloadUri, value, StringComparison.Ordinal))
                    return;

                _downloadUri = value;
                OnPropertyChanged(nameof(DownloadUri));
            }
        }

        private string _viewUri;
        public string ViewUri
        {
            get { return _viewUri; }
            set
            {
                if (string.Equals(_viewUri, value, StringComparison.Ordinal))
                    return;

                _viewUri = value;
                OnPropertyChanged(nameof(ViewUri));
            }
        }

        private string _fileExtension;
        public string FileExtension
        {
            get { return _fileExtension; }
            set
            {
                if (string.Equals(_fileExtension, value, StringComparison.Ordinal))
                    return;

                _fileExtension = value;
                OnPropertyChanged(nameof(FileExtension));
            }
        }

        private string _orthancSeriesId;
        public string OrthancSeriesId
        {
            get { return _orthancSeriesId; }
            set
            {
                if (string.Equals(_orthancSeriesId, value, StringComparison.Ordinal))
                    return;

                _orthancSeriesId = value;
                OnPropertyChanged(nameof(OrthancSeriesId));
            }
        }
        private string _filename;
        public string FileName
        {
            get { return _filename; }
            set
            {
                if (string.Equals(_filename, value, StringComparison.Ordinal))
                    return;

                _filename = value;
                OnPropertyChanged(nameof(FileName));

            }
        }

        /// <summary>
        /// This starts true, so a file counts as having no preview until something sets it to
        /// false.
        /// </summary>
        private bool _isnopreview = true;

        public bool IsNoPreview
        {
            get { return _isnopreview; }
            set
            {
                if (_isnopreview == value)
                    return;

                SetProperty(ref _isnopreview, value);

            }
        }

        private bool selected;
        public bool Selected
        {
            get { return selected; }
            set
            {
                if (selected == value)
                    return;
                SetProperty(ref selected, value);
            }

        }

        private ICommand _selectedCommand;
        public ICommand SelectedCommand
        {
            // The command is created on first read and cached in the backing field. Assigning
            // through the setter replaces it, and assigning null makes the next read build a fresh
            // one.
            get => _selectedCommand ??= new Command<object>((item) =>
            {
                SelectedAction(item);
            });
            set => _selectedCommand = value;

        }

        /// <summary>
        /// Acts on the command parameter, not on this instance, so the parameter must be a Files
        /// object; a command bound on one item can toggle another item.
        /// </summary>
        private void SelectedAction(object item)
        {

            var file = item as Files;
            file.Selected = !file.Selected;
            // The flag is flipped first, and its new value decides whether the item joins or
            // leaves the shared FilesList. For example, an unselected file becomes selected and is
            // added; a second tap clears the flag and removes it. Setting Selected directly
            // elsewhere skips the list update and leaves FilesList out of step.
            if (file.Selected)
                CacheStorageHelper.FilesList.Add(file);
            else
                CacheStorageHelper.FilesList.Remove(file);




        }

        private bool isselectedpressed;

        public bool IsSelectedPressed
        {
            get { return isselectedpressed; }
            set
            {
                if (isselectedpressed == value)
                    return;

                SetProperty(ref isselectedpressed, value);

            }

        }


    }

    public class MedicalFileMovingModel
    {
        public string MedicalCaseId { get; set; }
    }

    public class UpdateFolderNameModel
    {
        public string Name { get; set; }
    }

    public class StorageLocationModel
    {
        /// <summary>
        /// StorageLocationModel uses lowercase JSON names while PostStorage uses capitalized ones,
        /// so the two classes are not interchangeable where names must match exactly.
        /// </summary>
        [JsonProperty("region")]
        public string Region { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
    }

    public class UserStorageLocation
    {
        /// <summary>
        /// Under its single "userStorageLocation" key, this wrapper holds a PostStorage, which
        /// carries the capitalized field names.
        /// </summary>
        [JsonProperty("userStorageLocation")]
        public PostStorage UserStorageLocations { get; set; }
    }
    public class StorageLocation
    {
        /// <summary>
        /// StorageLocations has no initializer, so it is null rather than empty when the key is
        /// absent.
        /// </summary>
        [JsonProperty("storageLocations")]
        public List<StorageLocationModel> StorageLocations { get; set; }
    }
    public class PostStorage
    {
        [JsonProperty("AccountId")]
        public string AccountId { get; set; }
        [JsonProperty("Region")]
        public string Region { get; set; }
        [JsonProperty("Name")]
        public string Name { get; set; }

    }
    public class VaccinerImageUrl
    {
        /// <summary>
        /// The JSON key is the capitalized "ImageUrl", the same as the property name.
        /// </summary>
        [JsonProperty("ImageUrl")]
        public string ImageUrl { get; set; }
    }
}
