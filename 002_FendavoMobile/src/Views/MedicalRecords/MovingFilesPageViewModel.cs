/*
 * The view model backs a page that lists the selected profile's medical folders, which it fetches
 * again each time the page is navigated to. The profile id, file-count label and profile picture
 * are read from CacheStorageHelper once, when the instance is built. AddCommand opens the
 * add-folder popup. UserCanAct is cleared while that popup is open and while folders load. Both
 * navigation handlers add the instance under "ClassName" before passing the parameters to the base
 * class.
 */
using System.ComponentModel;
using System.Windows.Input;
using System.Collections.ObjectModel;
using Fendavo.Mobile.Models;
using Syncfusion.Maui.PdfViewer;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Newtonsoft.Json;
using Syncfusion.Maui.ListView;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.Helper;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.MedicalRecords;
public class MovingFilesPageViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region INotifyPropertyChanged
    /// <summary>
    /// Because the class lists INotifyPropertyChanged again, bindings reach this event, which hides
    /// the base class's event; raising it here does not raise the base one.
    /// </summary>
    public new event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    #endregion

    #region Properties
    readonly IPopupPageNavigation popupNavigation;
    private string currentAccountId;

    public string CurrentAccountId
    {
        get => currentAccountId;
        set
        {
            // The ordinal comparison means assigning an equal string raises no notification.
            if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
            {
                return;
            }

            currentAccountId = value;
            OnPropertyChanged(nameof(CurrentAccountId));
        }
    }

    /// <summary>
    /// Both collections are filled with the same Folders instances in the same order.
    /// </summary>
    private ObservableCollection<Folders> medicalCases = [];
    public ObservableCollection<Folders> MedicalCases
    {
        get => medicalCases;
        set
        {
            if (Equals(medicalCases, value))
            {
                return;
            }

            medicalCases = value;
            OnPropertyChanged(nameof(MedicalCases));
        }
    }

    private ObservableCollection<Folders> medicalCasesList = [];
    public ObservableCollection<Folders> MedicalCasesList 
    {
        get => medicalCasesList;
        set
        {
            if (Equals(medicalCasesList, value))
            {
                return;
            }

            medicalCasesList = value;
            OnPropertyChanged(nameof(MedicalCasesList));
        }
    }

    /// <summary>
    /// The label is computed once per instance: three cached files give "3 File", and nothing in
    /// this class updates it afterwards.
    /// </summary>
    private string filesCount = $"{CacheStorageHelper.FilesList.Count} File";
    public string FilesCount
    {
        get => filesCount;
        set
        {
            if (string.Equals(filesCount, value, StringComparison.Ordinal))
            {
                return;
            }

            filesCount = value;
            OnPropertyChanged(nameof(FilesCount));
        }
    }

    private string profilePicture = CacheStorageHelper.ProfilePicture;
    public string ProfilePicture
    {
        get => profilePicture;
        set
        {
            if (string.Equals(profilePicture, value, StringComparison.Ordinal))
            {
                return;
            }

            profilePicture = value;
            OnPropertyChanged(nameof(ProfilePicture));
        }
    }

    #endregion

    #region Constructor
    /// <summary>
    /// The profile id is captured once here, so a later change in the cache is not seen until a new
    /// instance is created.
    /// </summary>
    public MovingFilesPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
    {
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        popupNavigation = navigation1;
    }
    #endregion

    #region AddCommand 
    public ICommand AddCommand
    {
        get
        {

            // Each read of the property builds a new Command; UserCanAct becomes true again only
            // after the popup navigation task completes.
            return new Command(async () =>
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Start Add Folder in Records");
                await popupNavigation.NavigateAsync("AddMedicalCase");
                UserCanAct = true;
                return;

            });
        }
    }
    #endregion

    #region OnNavigatedTo
    /// <summary>
    /// The method is async void, so it awaits the folder fetch before adding "ClassName" and
    /// calling the base handler.
    /// </summary>
    public async override void OnNavigatedTo(INavigationParameters parameters)
    {
        await GeMedicalCases();
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }
    #endregion

    #region OnNavigatedFrom
    public async override void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);

        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "MovingFilesPageViewModel", "OnNavigatedFrom");  
        }

    }

    #endregion

    #region Method
    private async System.Threading.Tasks.Task GeMedicalCases()
    {
        try
        {
            UserCanAct = false;
            // A null result leaves both collections unchanged and only re-enables the user.
            var FoldersList = await ServiceManager.Instance.MedicalRecordService.GetMedicalFolders(CurrentAccountId);
            if (FoldersList == null)
            {
                UserCanAct = true;
                return;
            }
                

            // Both lists are cleared before refilling, so a repeated navigation does not duplicate
            // folders.
            MedicalCases.Clear();
            MedicalCasesList.Clear();

            foreach (var item in FoldersList)
            {
                // IsNoPreview is cleared only when the preview URI contains something besides
                // whitespace; otherwise its existing value is kept.
                if(!string.IsNullOrWhiteSpace(item.PreviewUri))
                {
                    item.IsNoPreview = false;
                }

                MedicalCases.Add(item);
                MedicalCasesList.Add(item);
            }

            UserCanAct = true;
        }
        catch (Exception ex)
        {
            // After a failure the crash is logged and the user re-enabled, but the collections
            // keep whatever items were added before the exception.
            AppCenterHelper.TrackCrashes(ex, "MovingFilesPageViewModel", "GeMedicalCases");
            UserCanAct = true;
        }
    }

    #endregion
}
