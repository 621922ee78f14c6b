/*
 * Edits an existing medical record entry: the record arrives through the "medicalCaseRecord"
 * navigation parameter and its bound properties feed the save and delete actions. On save, Done
 * sends only the edited fields when no new file path is set. Otherwise it sends a multipart upload
 * that also carries a buffered copy of FileStream, so FileStream must be non-null whenever
 * FilePath is set. RemoveFile asks for confirmation, deletes the record, then navigates back. Both
 * actions clear UserCanAct while they run and set it again afterwards, even after a caught
 * exception.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    /// <summary>
    /// Each property setter compares the old and new values and raises PropertyChanged only on a
    /// real change, so bindings are not refreshed for repeated assignments.
    /// </summary>
    public class EditMedicalCaseRecordViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly ITranslator _translator;
        private readonly IAuthService _authService;
        private Files _model;
        private bool _userCanAct = true;
        private string _fileName;
        private string _filePath;
        private Stream _fileStream;
        private string _currentAccountId;
        /// <summary>
        /// Captured once when the view model is created and never refreshed, so it stays at that
        /// moment for as long as the page lives.
        /// </summary>
        private DateTime _maxDate = DateTime.UtcNow;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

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

        public Files Model
        {
            get => _model;
            set
            {
                if (Equals(_model, value))
                {
                    return;
                }
                _model = value;
                OnPropertyChanged();
            }
        }
        public DateTime MaxDate
        {
            get => _maxDate;
            set
            {
                if (Equals(_maxDate, value))
                {
                    return;
                }
                _maxDate = value;
                OnPropertyChanged();
            }
        }
        public string FileName
        {
            get => _fileName;
            set
            {
                // Ordinal comparison means a change in letter case alone still counts as a new
                // value and raises a notification.
                if (string.Equals(_fileName, value, StringComparison.Ordinal))
                {
                    return;
                }
                _fileName = value;
                OnPropertyChanged();
            }
        }

        public string FilePath
        {
            get => _filePath;
            set
            {
                if (string.Equals(_filePath, value, StringComparison.Ordinal))
                {
                    return;
                }
                _filePath = value;
                OnPropertyChanged();
            }
        }

        public Stream FileStream
        {
            get => _fileStream;
            set
            {
                if (Equals(_fileStream, value))
                {
                    return;
                }
                _fileStream = value;
                OnPropertyChanged();
            }
        }

        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }
                _currentAccountId = value;
                OnPropertyChanged();
            }
        }

        public ICommand DoneCommand
        {
            // A new Command is built on every read; Done catches its own exceptions, so the async
            // lambda does not surface failures to the caller.
            get { return new Command(async () => await Done()); }
        }

        public ICommand RemoveDataCommand
        {
            get
            {
                return new Command(async () => await RemoveFile());
            }
        }

        public EditMedicalCaseRecordViewModel(INavigationService navigation, IAuthService authService, ITranslator translator) : base(navigation)
        {
            _authService = authService;
            _translator = translator;
            // The selected profile is read from the cache only once, here, so switching profiles
            // later does not update this value.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            AppCenterHelper.AddTrackEvent("Start Edit Data");
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // When the key is missing, Model keeps whatever it held before, which is null on a
            // first visit.
            if (parameters != null && parameters.ContainsKey("medicalCaseRecord"))
            {
                Model = parameters["medicalCaseRecord"] as Files;
            }
            // The view model registers itself under "ClassName" before the base call, so the base
            // handler can see which view model sent the event.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // The try/catch reports failures, because an exception escaping an async void
                // method would not reach any caller.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(EditMedicalCaseRecordViewModel), nameof(OnNavigatedFrom));
            }
        }

        private async Task Done()
        {
            // Disabling input first blocks a second tap from starting a parallel save while the
            // request is running.
            UserCanAct = false;
            AppCenterHelper.AddTrackEvent("Succesfully Edit Data");
            try
            {
                // A null FilePath means no replacement file was chosen, so only the record's
                // fields are sent, with no file upload.
                if (FilePath == null)
                {
                    var model = new EditMedicalFileModel
                    {
                        DateOfRecord = Model.DateOfRecord,
                        DisplayName = Model.DisplayName,
                        Note = Model.Note,
                        Tags = Model.Tags
                    };

                    var response = await ServiceManager.Instance.MedicalRecordService.EditUploadedMedicalFileContent(model, Model.Id);
                    if (response)
                    {
                        var navParams = new NavigationParameters();
                        navParams.Add("medicalCaseRecord", Model);
                        navParams.Add("MedicalCaseName", Model.MedicalCaseName);
                        await _navigationService.GoBackAsync(navParams);
                    }
                }
                else
                {

                    // This content is not disposed on its own. It is added to formData, and
                    // disposing formData disposes it and the buffered copy, while FileStream stays
                    // open so it can be read again for a retry.
                    if (FileStream.CanSeek)
                    {
                        // Rewinding lets a retry read the whole stream again; a stream that cannot
                        // seek is copied from wherever its position currently is.
                        FileStream.Position = 0;
                    }
                    // The upload reads from this memory copy rather than from FileStream, so
                    // sending the request does not consume or close the caller's stream.
                    var fileBuffer = new MemoryStream();
                    await FileStream.CopyToAsync(fileBuffer);
                    fileBuffer.Position = 0;
                    var streamContent = new StreamContent(fileBuffer);
                    streamContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                    {
                        Name = "file",
                        FileName = FileName,
                    };
                    // The part is always labelled as generic binary, whatever the actual file type
                    // is.
                    streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");

                    using (var formData = new MultipartFormDataContent()
                           {
                               { new StringContent(Model.MedicalCaseId.ToString()), "MedicalCaseId" },
                               { new StringContent(Model.DisplayName), "DisplayName" },
                               { new StringContent(Model.DateOfRecord.ToString("yyyy-MM-dd HH:mm:ss")), "DateOfRecord" }
                           })
                    {
                        // A null note is sent as an empty string, so the Note field is always
                        // present in the form.
                        formData.Add(new StringContent(Model.Note ?? string.Empty), "Note");
                        formData.Add(streamContent, "File");

                        // On a false result nothing else happens: the page stays open and input is
                        // re-enabled below.
                        var response = await ServiceManager.Instance.MedicalRecordService.EditUploadedMedicalFile(formData, Model.Id);
                        if (response)
                        {
                            var navParams = new NavigationParameters();
                            // The edited record and its case name are handed back so the previous
                            // page can show the updated values.
                            navParams.Add("medicalCaseRecord", Model);
                            navParams.Add("MedicalCaseName", Model.MedicalCaseName);
                            await _navigationService.GoBackAsync(navParams);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "EditMedicalCaseRecordViewModel", nameof(Done));
            }

            // Reached on every path, including a false response or a caught exception, so the page
            // never stays locked.
            UserCanAct = true;
        }

        private async Task RemoveFile()
        {
            try
            {
                // Input is disabled before the dialog appears, so a second tap cannot open another
                // confirmation while the first is showing.
                UserCanAct = false;

                // The dialog has no title; the message and both buttons come from the translator.
                // The answer is true only when the confirming button is pressed.
                var answer = await Application.Current.MainPage.DisplayAlert(null, _translator.GetTranslation("DeleteData"), _translator.GetTranslation("Ok"), _translator.GetTranslation("Cancel"));
                if (answer)
                {
                    var result = await ServiceManager.Instance.MedicalRecordService.DeleteMedicalFile(Model.Id);
                    if (result)
                    {
                        // The record no longer exists, so only a "goBack" flag is passed back
                        // instead of the record itself.
                        var par = new NavigationParameters { { "goBack", true } };
                        await _navigationService.GoBackAsync(par);
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "EditMedicalCaseRecordViewModel", nameof(RemoveFile));
            }

            // Runs after a cancel, a failed delete or a caught exception alike, so the buttons are
            // always usable again.
            UserCanAct = true;
        }
    }
}
