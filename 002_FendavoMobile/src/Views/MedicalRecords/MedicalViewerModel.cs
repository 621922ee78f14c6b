/*
 * Holds the bindable state of one medical file entry shown in a viewer: text values such as names,
 * note, extension, id and links, plus a command for selecting the item. Every setter first returns
 * early when the new value equals the stored one. Otherwise it stores the value and notifies
 * bindings through Prism's change events, so the UI refreshes only on real changes.
 */
namespace Fendavo.Mobile.Views.MedicalRecords
{
    using Prism.Mvvm;
    using System;
    using System.Windows.Input;

    public class MedicalViewerModel : BindableBase
    {
        private string _selecteditemcolor;
        public string SelectedItemColor
        {
            get { return _selecteditemcolor; }

            set
            {
                // The ordinal check runs before SetProperty. Null to null returns here with no
                // event, while null to an empty string, or "red" to "Red", count as different and
                // raise PropertyChanged.
                if (string.Equals(_selecteditemcolor, value, StringComparison.Ordinal))
                    return;

                // SetProperty stores the value and raises PropertyChanged under the calling
                // property's name, here SelectedItemColor.
                SetProperty(ref _selecteditemcolor, value);
            }
        }
        private string _imageurl;

        public string ImageUrl
        {
            get { return _imageurl; }

            set
            {
                if (string.Equals(_imageurl, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _imageurl, value);
            }
        }
        /// <summary>
        /// Backing field for FileUrl, not for FileName.
        /// </summary>
        private string _filefile;

        public string FileUrl
        {
            get { return _filefile; }

            set
            {
                if (string.Equals(_filefile, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _filefile, value);
            }
        }
        private string _displayfilename;

        public string DisplayFileName
        {
            get { return _displayfilename; }

            set
            {
                if (string.Equals(_displayfilename, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _displayfilename, value);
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

                SetProperty(ref _filename, value);
            }
        }
        private string _filenote;

        public string FileNote
        {
            get { return _filenote; }

            set
            {
                if (string.Equals(_filenote, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _filenote, value);
            }
        }
        private string _fileextension;

        public string FileExtension
        {
            get { return _fileextension; }

            set
            {
                if (string.Equals(_fileextension, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _fileextension, value);
            }
        }
        private string _id;

        public string Id
        {
            get { return _id; }

            set
            {
                if (string.Equals(_id, value, StringComparison.Ordinal))
                    return;

                // Id is stored and announced by hand rather than through SetProperty, so the guard
                // above is the only thing that keeps equal values from raising repeated
                // notifications.
                _id = value;
                RaisePropertyChanged(nameof(Id));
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
                // Same manual pattern as Id; the raised name matches the property, so bindings on
                // OrthancSeriesId refresh.
                RaisePropertyChanged(nameof(OrthancSeriesId));
            }
        }
        private ICommand _selectedItemCommand;

        public ICommand SelectedItemCommand
        {
            get { return _selectedItemCommand; }

            set
            {
                // object.Equals handles nulls: two nulls compare equal and return here. Otherwise
                // it defers to the command's own Equals, which compares references unless that
                // type overrides it.
                if (Equals(_selectedItemCommand, value))
                    return;

                _selectedItemCommand = value;
                RaisePropertyChanged(nameof(SelectedItemCommand));
            }
        }
        private string _viewUri;
        /// <summary>
        /// Backing field for DownloadUri, declared next to _viewUri rather than beside its
        /// property.
        /// </summary>
        private string _downloadUri;
        public string ViewUri
        {
            get { return _viewUri; }
            set
            {
                if (string.Equals(_viewUri, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _viewUri, value);
            }
        }

        public string DownloadUri
        {
            get { return _downloadUri; }
            set
            {
                if (string.Equals(_downloadUri, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _downloadUri, value);
            }
        }
    }
}
