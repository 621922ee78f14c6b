/*
 * Backs the PDF viewer page. When the page is navigated to, it takes a file URI, and optionally a
 * record id, from the navigation parameters. It downloads the whole file over HTTP and exposes it
 * as an in-memory stream through PdfDocumentStream for the bound view. Closing goes back and
 * returns the stored record id. Download and parameter errors surface inside OnNavigatedTo, where
 * they are reported through TrackCrashes rather than rethrown.
 */
using Fendavo.Mobile.Helper;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Dental
{
    public class PdfDentalRecordViewerViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Stays Guid.Empty unless a navigation supplies both a Guid dentalRecordId and a string
        /// fileUri.
        /// </summary>
        private Guid _dentalRecordId;
        private string fileUri;

        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        Stream pdfDocumentStream;
        public Stream PdfDocumentStream
        {
            get => pdfDocumentStream;
            set
            {
                // Equals compares stream references here, so every newly loaded MemoryStream
                // counts as a change and notifies the view.
                if (Equals(pdfDocumentStream, value)) return;
                pdfDocumentStream = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// A new Command is built on every read. It returns the stored id, or Guid.Empty if no
        /// valid pair was received.
        /// </summary>
        public ICommand CloseCommand => new Command(async () =>
        {
            AppCenterHelper.AddTrackEvent("Close button pressed from Pdf Dental Record Viewer");
            await _navigationService.GoBackAsync(new NavigationParameters()
            {
                { "dentalRecordId", _dentalRecordId}
            });
        });

        public PdfDentalRecordViewerViewModel(INavigationService navigation) : base(navigation)
        {

        }

        /// <summary>
        /// The awaited LoadPdf calls run inside the try, so their exceptions reach the catch below
        /// and do not escape this async void method.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
                // The id and URI are stored only when both keys hold the expected types.
                if (parameters != null && parameters.ContainsKey("dentalRecordId"))
                {
                    if (parameters["dentalRecordId"] is Guid dentalRecordId)
                    {
                        if (parameters.ContainsKey("fileUri"))
                        {
                            if (parameters["fileUri"] is string fileUri)
                            {
                                _dentalRecordId = dentalRecordId;
                                this.fileUri = fileUri;
                                await LoadPdf();
                            }
                        }
                    }
                }
                // Runs independently of the block above. With both keys present, the file is
                // downloaded and loaded a second time, and the new stream replaces the first.
                if (parameters.ContainsKey("fileUri"))
                {
                    if (parameters["fileUri"] is string fileUri)
                    {
                        this.fileUri = fileUri;
                        await LoadPdf();
                    }
                }
            }
            catch (Exception e)
            {
                e.TrackCrashes("PdfDentalRecordViewerViewModel", "OnNavigatedTo");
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
                e.TrackCrashes("PdfDentalRecordViewerViewModel", "OnNavigatedFrom");
            }
        }
        /// <summary>
        /// Reads the whole response body into a byte array before wrapping it, so the MemoryStream
        /// stays readable after the HttpClient is disposed. A non-success status or an unreachable
        /// URI throws to the caller.
        /// </summary>
        async Task LoadPdf()
        {
            using (var webClient = new HttpClient())
            {
                var data = await webClient.GetByteArrayAsync(fileUri);
                PdfDocumentStream = new MemoryStream(data);
            }
        }
    }
}
