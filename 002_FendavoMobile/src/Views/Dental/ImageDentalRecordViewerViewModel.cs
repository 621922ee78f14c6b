/*
 * Backs the image viewer page. When the page is navigated to, it reads a record id and a file URI
 * from the navigation parameters. It exposes the URI as ImageUrl and raises PropertyChanged so the
 * bound view can show the image. Closing navigates back and passes the stored record id to the
 * previous page. Both navigation hooks tag the parameters with this instance before calling the
 * base class, and they report any exception through TrackCrashes instead of rethrowing it.
 */
using Fendavo.Mobile.Helper;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Dental
{
    public class ImageDentalRecordViewerViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays Guid.Empty unless a navigation supplies both a Guid dentalRecordId and a string
        /// fileUri.
        /// </summary>
        private Guid _dentalRecordId;
        private string _fileUri;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        string imageUrl;
        /// <summary>
        /// Setting the same string again is ignored, so the view gets no duplicate change
        /// notification.
        /// </summary>
        public string ImageUrl
        {
            get => imageUrl;
            set
            {
                if (imageUrl == value) return;
                imageUrl = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Expression-bodied, so each read builds a new Command. When run, it goes back with the
        /// stored id, which is Guid.Empty if no valid pair was received.
        /// </summary>
        public ICommand CloseCommand => new Command(async () =>
        {
            AppCenterHelper.AddTrackEvent("Cancel button pressed from Iamge Dental Record Viewer");
            await _navigationService.GoBackAsync(new NavigationParameters()
            {
                { "dentalRecordId", _dentalRecordId}
            });
        });

        public ImageDentalRecordViewerViewModel(INavigationService navigation) : base(navigation)
        {

        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // Added before the base call so the base implementation receives this instance
                // under ClassName.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
                // The id is accepted only when it is a Guid and a string fileUri is also present.
                // A wrong type for either leaves both fields unchanged here.
                if (parameters != null && parameters.ContainsKey("dentalRecordId"))
                {
                    if (parameters["dentalRecordId"] is Guid dentalRecordId)
                    {
                        if (parameters.ContainsKey("fileUri"))
                        {
                            if (parameters["fileUri"] is string fileUri)
                            {
                                _dentalRecordId = dentalRecordId;
                                _fileUri = fileUri;
                                this.ImageUrl = _fileUri;
                            }
                        }
                    }
                }
                // Runs whether or not the block above matched, so a fileUri alone still sets the
                // image. When both keys are present, ImageUrl gets the same value twice and the
                // setter's equality check drops the second notification.
                if (parameters.ContainsKey("fileUri"))
                {
                    if (parameters["fileUri"] is string fileUri)
                    {
                        _fileUri = fileUri;
                        this.ImageUrl = _fileUri;
                    }
                }
            }
            catch (Exception e)
            {
                e.TrackCrashes("ImageDentalRecordViewerViewModel", "OnNavigatedTo");
            }
        }
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception e)
            {
                e.TrackCrashes("ImageDentalRecordViewerViewModel", "OnNavigatedFrom");
            }
        }
    }
}
