/*
 * Backs a popup that confirms and carries out deleting one medicine for the selected profile.
 * Navigation parameters supply the medicine and an optional dictionary of linked entries, and the
 * constructor captures the profile id used by every service call. The delete command then removes
 * the medicine, its matching reminder and its object connections through the shared
 * ServiceManager. On success it closes the popup with a reload flag; the cancel command only
 * closes it.
 */
using Fendavo.Mobile.Services.MedicinesServices;
using Prism.Navigation;
using System.ComponentModel;
using System.Windows.Input;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services;

namespace Fendavo.Mobile.Views.Medicines;

public class DeleteConfirmationPopUpViewModel : ViewModelBase, INotifyPropertyChanged
{
    /// <summary>
    /// Popup navigator used to close this popup, both on cancel and after a successful delete.
    /// </summary>
    readonly IPopupPageNavigation popupNavigation;


    string currentAccountId;
    public string CurrentAccountId
    {
        get { return currentAccountId; }
        set
        {
            // Ordinal comparison, so ids differing only in letter case still count as a change and
            // raise PropertyChanged.
            if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                return;

            currentAccountId = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Starts as an empty Medicine so the delete command never receives null unless a caller sets
    /// Model to null.
    /// </summary>
    Medicine model = new Medicine();
    /// <summary>
    /// Medicine model property
    /// </summary>
    public Medicine Model
    {
        get => model;
        set
        {
            if (Equals(model, value))
                return;

            model = value;
            OnPropertyChanged();
        }
    }
    Guid? medicineID;
    public Guid? MedicineID
    {
        get { return medicineID; }
        set
        {
            if (medicineID == value)
                return;
            medicineID = value;
            OnPropertyChanged();
        }
    }



    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        if (object.Equals(storage, value))
            return false;

        storage = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    private bool _loading;
    public bool Loading
    {
        get => _loading;
        set
        {
            if (_loading == value)
                return;
            // SetProperty repeats the equality check, so the early return above only skips the
            // generic Equals call.
            SetProperty(ref _loading, value);
        }
    }


    /// <summary>
    /// Linked entries from the "VitalSignsSelectionList" parameter; each value is disconnected from
    /// the medicine on delete. Stays empty if the parameter is missing or not a string dictionary.
    /// </summary>
    Dictionary<string, string> vstageed = new Dictionary<string, string>();

    public DeleteConfirmationPopUpViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
    {
        // Read once at construction, so a later profile switch does not change which account this
        // popup deletes from.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        popupNavigation = navigation1;
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        try
        {

            if (parameters != null && parameters.ContainsKey("VitalSignsSelectionList"))
            {
                var vsEntries = parameters["VitalSignsSelectionList"] as Dictionary<string, string>;
                if (vsEntries != null)
                {
                    vstageed = vsEntries;
                }
            }

            if (parameters != null && parameters.ContainsKey("MedicineReminder"))
            {
                Medicine medicine = parameters["MedicineReminder"] as Medicine;
                if (medicine != null)
                {

                    // Only Id is copied; deletion needs nothing else from the passed medicine.
                    Model = new Medicine()
                    {
                        Id = medicine.Id,
                    };

                    MedicineID = Model.Id;
                }
            }

            // Adds this view model under "ClassName" before the base handler runs, so base code
            // can read it from the parameters.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        catch (Exception ex)
        {
            // Any failure during navigation is logged with the class and method names rather than
            // thrown.
            AppCenterHelper.TrackCrashes(ex, "DeleteConfirmationPopUpViewModel", "OnNavigatedTo");
        }
    }

    public override async void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "DeleteConfirmationPopUpViewModel", "OnNavigatedFrom");
        }
    }



    /// <summary>
    /// The command parameter is ignored; the medicine deleted is always the current Model.
    /// </summary>
    public ICommand DeleteButtonCommandClicked => new Command(async (object MedicineItem) =>
    {
        await DeleteMedicine(Model);
    });

    public ICommand CancelCommandClicked
    {
        get
        {
            return new Command(async () =>
            {
                AppCenterHelper.AddTrackEvent("Cancel button pressed from Delete Confirmation Popup");
                await popupNavigation.GoBackAsync();
            });
        }
    }


    async Task DeleteMedicine(Medicine item)
    {

        AppCenterHelper.AddTrackEvent("Delete button pressed from Delete Confirmation Popup");
        try
        {
            Loading = true;
            if (item == null)
            {
                return;
            }
            // Reminders are fetched before the medicine is deleted so the matching reminder can
            // still be found and removed afterwards.
            var resp = await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByCategoryNew(CurrentAccountId, "Medicine");
            // Everything below runs only if the service reports success; otherwise the popup stays
            // open and Loading is reset.
            if (await ServiceManager.Instance.MedicineService.DeleteMedicineByAccountIdAndMedicineId(CurrentAccountId, item.Id.ToString()))
            {
                if (resp != null)
                {
                    // Takes the first Medicine-category reminder with any tag whose value equals
                    // the medicine id string, e.g. a tag value equal to item.Id.ToString().
                    var PastRecord = resp.ToList().Where(x => x.Category == "Medicine").ToList().ToList()
                           .FirstOrDefault(s => s.Tags.Any(p => p.Value == item.Id.ToString()));
                    if (PastRecord != null)
                    {
                        await ServiceManager.Instance.ReminderService.DeleteReminderByReminderIdNew(CurrentAccountId, PastRecord.Id.ToString());
                    }
                }
                // Connection cleanup runs only when linked entries were passed in; with an empty
                // dictionary, even the profile-to-medicine link is left alone.
                if (vstageed.Count > 0)
                {
                    foreach (KeyValuePair<string, string> entry in vstageed)
                    {
                        await ServiceManager.Instance.ObjectReferencesService.DeleteObjectsConnectionsByIds(item.Id.ToString(), entry.Value);
                    }
                    // Removes the link from the selected profile to the medicine, re-reading the
                    // profile id from cache rather than using CurrentAccountId.
                    await ServiceManager.Instance.ObjectReferencesService.DeleteObjectsConnectionsByIds(CacheStorageHelper.SelectedProfileId(), item.Id.ToString());
                }
                // Flag read elsewhere so medicine notifications are rebuilt after the delete.
                CacheStorageHelper.RefreshMedicineNotification = true;

                // "LoadData" = true tells the page underneath to reload its list.
                await popupNavigation.GoBackAsync(new NavigationParameters { { "LoadData", true } });
            }
            Loading = false;
        }
        catch (Exception ex)
        {
            // Resets the busy flag so the UI does not stay stuck after a logged failure.
            Loading = false;
            AppCenterHelper.TrackCrashes(ex, "DeleteConfirmationPopUpViewModel", "DeleteMedicine");
        }
    }


}
