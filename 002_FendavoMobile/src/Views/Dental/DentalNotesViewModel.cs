/*
 * Loads the dental notes of the selected profile into a bindable list and opens a note's attached
 * file in a viewer chosen by its file extension. The profile id is read from cache once in the
 * constructor and passed to each dental API call. Navigating to the page triggers the load. The
 * open-file command checks storage permission, asks the server whether the file exists, then sends
 * images, PDFs and DICOM files to their viewer pages and downloads anything else. UserCanAct is
 * cleared while either operation runs and set back on every exit path, including failures, which
 * are logged rather than rethrown.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using IO.Swagger.Api;
using Microsoft.Maui.ApplicationModel;
using Newtonsoft.Json;
using Prism.Navigation;
using ApiException = IO.Swagger.Client.ApiException;

namespace Fendavo.Mobile.Views.Dental;

public class DentalNotesViewModel : ViewModelBase, INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;
    private readonly IFileService _fileService;
    private readonly IAuthService _authService;
    private readonly IFilePickerService _filePickerService;
    private string currentAccountId;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Each access builds a new DentalApi client, so no client state is kept between calls.
    /// </summary>
    private DentalApi _dentalApi => new();

    /// <summary>
    /// Starts true so the empty-state view stays hidden until a load has actually reported zero
    /// notes.
    /// </summary>
    private bool isHavingNotes = true;
    public bool IsHavingNotes
    {
        get => isHavingNotes;
        set
        {
            if (isHavingNotes == value) return;
            isHavingNotes = value;
            OnPropertyChanged(nameof(IsHavingNotes));
        }
    }

    private ObservableCollection<NotesModel> notesList = [];

    public ObservableCollection<NotesModel> NotesList
    {
        get => notesList;
        set
        {
            if (Equals(notesList, value)) return;
            notesList = value;
            OnPropertyChanged(nameof(NotesList));
        }
    }

    /// <summary>
    /// The command parameter is cast to NotesModel; any other type arrives at OpenFile as null,
    /// whose member access then throws and is logged by its catch block.
    /// </summary>
    public ICommand OpenFileCommand => new Command(async item => await OpenFile(item as NotesModel));

    public string CurrentAccountId
    {
        get => currentAccountId;
        set
        {
            if (string.Equals(currentAccountId, value, System.StringComparison.Ordinal)) return;
            currentAccountId = value;
            OnPropertyChanged(nameof(CurrentAccountId));
        }
    }

    public DentalNotesViewModel(INavigationService navigation, IAuthService authService, IFilePickerService filePickerService,
        IFileService fileService) : base(navigation)
    {
        _authService = authService;
        _filePickerService = filePickerService;
        _fileService = fileService;
        // Fixed at construction; changing the selected profile later does not update this page
        // unless the property is set again.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
    }

    private async Task LoadNotes()
    {
        try
        {
            UserCanAct = false;
            // If the call does not return 200, nothing else happens here: the existing list and
            // IsHavingNotes stay as they were.
            var response = await _dentalApi.GetDentalNotesAsyncWithHttpInfo(CurrentAccountId);

            if (response.StatusCode == 200)
            {
                // A fresh collection is assigned so bindings get one NotesList change, then each
                // Add raises a collection change.
                NotesList = new ObservableCollection<NotesModel>();

                foreach (var item in response.Data.DentalNotes)
                {
                    NotesList.Add(new NotesModel()
                    {
                        Id = item.Id,
                        FileName = item.FileName,
                        FullName = $"{item.FirstName} {item.LastName}",
                        FileUri = item.FileUri,
                        IsVisible = item.FileUri != null,
                        DateOfNote = item.DateOfNote,
                        DateOfNoteStr = item.DateOfNoteStr,
                        Note = item.Note ,
                    });
                    
                }

                IsHavingNotes = NotesList.Count != 0;
            }

            UserCanAct = true;
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "DentalNotesViewModel", "LoadNotes");
            UserCanAct = true;
        }
    }
    /// <summary>
    /// Runs as async void, so LoadNotes relies on its own try/catch; every arrival reloads the list
    /// from the server.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
        await LoadNotes();
    }

    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        // Tells the page navigated back to that it should refresh.
        parameters.Add("refresh", true);
        parameters.Add("ClassName", this);
        base.OnNavigatedFrom(parameters);
    }

    private async Task OpenFile(NotesModel item)
    {
        try
        {
            UserCanAct = false;
            // Asks for storage read only when it is not already granted; a denial re-enables the
            // UI and opens nothing.
            if (await Permissions.CheckStatusAsync<Permissions.StorageRead>() !=
                PermissionStatus.Granted)
            {
                if (await Permissions.RequestAsync<Permissions.StorageRead>() != PermissionStatus.Granted)
                {
                    UserCanAct = true;
                    return;
                }
            }

            var fileExistsResponse = await _dentalApi.CheckIfDentalRecordFileExistsAsyncWithHttpInfo(CurrentAccountId,
                item.FileUri);

            if (fileExistsResponse.StatusCode == 200)
            {
                // When the response is not 200 or the file is reported missing, nothing opens and
                // the UI is simply re-enabled.
                if (fileExistsResponse.Data.Exists== true)

                {
                    // Takes the text after the last dot: "scan.DCM" gives "DCM", lowercased to
                    // "dcm", so the DICOM viewer opens; a name with no dot gives LastIndexOf -1,
                    // so the whole name becomes the extension and falls through to the download
                    // branch.
                    var extension = item.FileName.Substring(item.FileName.LastIndexOf(".",StringComparison.Ordinal) + 1);

                    if (extension.ToLowerInvariant() == "jpeg" || extension.ToLowerInvariant() == "jpg" ||
                        extension.ToLowerInvariant() == "png" || extension.ToLowerInvariant() == "tif" ||
                        extension.ToLowerInvariant() == "tiff")
                    {
                        await _navigationService.NavigateAsync("ImageDentalRecordViewer",
                            new NavigationParameters
                            {
                                { "fileUri", item.FileUri }
                            });
                    }
                    else if (extension.ToLowerInvariant() == "pdf")
                    {
                        await _navigationService.NavigateAsync("PdfDentalRecordViewer",
                            new NavigationParameters
                            {
                                { "fileUri", item.FileUri }
                            });
                    }
                    else if (extension.ToLowerInvariant() == "dcm")
                    {
                        await _navigationService.NavigateAsync("DicomDentalViewer",
                            new NavigationParameters
                            {
                                { "fileUri", item.FileUri }
                            });
                    }
                    else
                    {
                        // Unrecognised types are saved to external storage under their original
                        // file name instead of being shown in the app.
                        await _filePickerService.DownloadFile(_fileService.GetExternalStorageDirectory(), item.FileUri,
                            item.FileName);
                    }
                }
            }

            UserCanAct = true;
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, "DentalNotesViewModel", "OpenFile");
            UserCanAct = true;
        }
    }
}
