/*
 * Backs a confirmation popup for deleting a medical-records folder. The account id is read from
 * the cached selected profile at construction, and the folder id arrives through navigation
 * parameters in OnNavigatedTo. DeleteCommand asks the medical record service to delete that folder
 * for that account, and closes the popup with a goBack flag only on success. CancelCommand just
 * closes it, and both commands log a tracking event first.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using System.ComponentModel;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.MedicalRecords;

public class DeleteFoldersPopUpViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly IPopupPageNavigation popupNavigation;

    /// <summary>
    /// Because the class relists INotifyPropertyChanged, bindings that use that interface subscribe
    /// to this event rather than the base one.
    /// </summary>
    public new event PropertyChangedEventHandler? PropertyChanged;
    protected new void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    public DeleteFoldersPopUpViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
    {
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        this.popupNavigation = navigation1;
    }

    private string mak;
    public string CurrentAccountId
    {
        get { return mak; }
        set
        {
            // Raises a change notification only when the value actually differs.
            if (mak != value)
            {
                mak = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
    }
    private string mal;
    public string FolderId
    {
        get { return mal; }
        set
        {
            if (mal != value)
            {
                mal = value;
                OnPropertyChanged(nameof(FolderId));
            }
        }
    }

    public ICommand DeleteCommand
    {
        get
        {
            return new Command(async () =>
            {
                AppCenterHelper.AddTrackEvent("Delete button pressed from Delete Folder Popup");

                // When the service reports failure, the popup stays open.
                if (await ServiceManager.Instance.MedicalRecordService.DeleteMediaclFolder(CurrentAccountId, FolderId))
                    await popupNavigation.GoBackAsync(new NavigationParameters { { "goBack", true } });
            });
        }
    }
    public ICommand CancelCommand
    {
        get
        {
            return new Command(async () =>
            {
                AppCenterHelper.AddTrackEvent("Cancel button pressed from Delete Folder Popup");

                await popupNavigation.GoBackAsync();
            });
        }
    }
    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        if (parameters != null && parameters.ContainsKey("FolderId"))
        {
            var param = parameters["FolderId"] as string;

            // A missing, empty or non-string value leaves FolderId unchanged.
            if (param != null && !string.IsNullOrEmpty(param))
            {
                FolderId = param;
            }
        }
        // Adds this view model under ClassName before handing the parameters to the base handler.
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }
}
