/*
 * Backs a popup that confirms moving a medicine to history. OnNavigatedTo copies the medicine
 * passed under "MedicineReminder" into Model, and the account id is read from the cached selected
 * profile when the view model is built. The history command sends an archived copy of Model to the
 * medicine service, then looks for a reminder tagged with that medicine's id and archives it as
 * well. When the popup closes after archiving, it sets the medicine-notification refresh flag and
 * returns "LoadData" = true; cancel closes it with no parameters.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicinesServices;
using Fendavo.Mobile.Services.RemindersServices;
using Prism.Commands;
using Prism.Navigation;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Medicines;
public class ConfirmationPopupHistoryMedicineViewModel : ViewModelBase, INotifyPropertyChanged
{
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    private readonly IPopupPageNavigation popupNavigation;
    private string currentAccountId;
    private Medicine model = new Medicine();
    /// <summary>
    /// Captures the selected profile id once, at construction, so later archive calls use that
    /// profile even if the cached selection changes while the popup is open.
    /// </summary>
    public ConfirmationPopupHistoryMedicineViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
    {
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        popupNavigation = navigation1;
    }

    public override void OnNavigatedTo(INavigationParameters parameters)
    {
        try
        {
            if (parameters != null && parameters.ContainsKey("MedicineReminder"))
            {
                Medicine data = parameters["MedicineReminder"] as Medicine;
                if (data != null)
                {
                    // Builds a new Medicine from the incoming one, so the caller's object is not
                    // the one bound here. Only these eight fields are carried over; AccountId and
                    // IsArchived keep their defaults.
                    Model = new Medicine()
                    {
                        Id = data.Id,
                        Name = data.Name,
                        StartDate = data.StartDate,
                        EndDate = data.EndDate,
                        Dosage = data.Dosage,
                        ImageUri = data.ImageUri,
                        MedicineFrequency = data.MedicineFrequency,
                        UnitOfMeasurement = data.UnitOfMeasurement
                    };
                }
            }
            // The view model adds itself under "ClassName" before the base handler runs; the same
            // happens in OnNavigatedFrom.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);

        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ConfirmationPopupHistoryMedicineViewModel", "OnNavigatedTo");
        }
    }
    public async override void OnNavigatedFrom(INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ConfirmationPopupHistoryMedicineViewModel", "OnNavigatedFrom");
        }
    }

    public string CurrentAccountId
    {
        get { return currentAccountId; }
        set
        {
            // Ordinal comparison means ids differing only in letter case count as a change and
            // raise a notification.
            if (string.Equals(currentAccountId, value, System.StringComparison.Ordinal))
                return;
            currentAccountId = value;
            OnPropertyChanged(nameof(CurrentAccountId));
        }
    }

    public Medicine Model
    {
        get
        {
            return model;
        }

        set
        {
            // object.Equals decides whether the value changed; when it reports equality, no
            // PropertyChanged is raised.
            if (object.Equals(model, value))
                return;
            model = value;
            this.OnPropertyChanged(nameof(Model));

        }
    }

    public ICommand HistoryCommandClicked
    {
        get
        {
            // A new Command is built on every get. Its parameter is ignored: the archive always
            // runs on the current Model.
            return new Microsoft.Maui.Controls.Command(async (item) =>
            {
                await ArchiveMedicine(Model);
            });
        }
    }
    private async Task ArchiveMedicine(object item)
    {
        try
        {
            if (item == null)
            {
                return;
            }
            Medicine medicine = item as Medicine;
            // The update body gets IsArchived = true plus the copied fields, and the medicine's id
            // goes as a separate argument rather than on the body. If CurrentAccountId is not a
            // valid GUID, Guid.Parse throws, the catch logs it, and the popup stays open.
            Medicine medicine1 = new Medicine()
            {
                AccountId = System.Guid.Parse(CurrentAccountId),
                EndDate = medicine.EndDate,
                MedicineFrequency = medicine.MedicineFrequency,
                Name = medicine.Name,
                UnitOfMeasurement = medicine.UnitOfMeasurement,
                Dosage = medicine.Dosage,
                IsArchived = true,
                StartDate = medicine.StartDate
            };

            await ServiceManager.Instance.MedicineService.UpdateMedicineByAccountIdAndMedicineId(medicine1, CurrentAccountId, medicine.Id.ToString());
            // Fetches every reminder in the "Medicine" category for the account so the one tied to
            // this medicine can be archived as well.
            var medicineReminders = await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByCategoryNew(CurrentAccountId, "Medicine");
            if (medicineReminders != null)
            {
                // Picks the first reminder with any tag whose Value equals the medicine id as a
                // string. For example, a medicine with id X matches a reminder carrying a tag with
                // Value "X"; any later matches are left unchanged.
                var updateReminder = medicineReminders.ToList()
                                                       .FirstOrDefault(s => s.Tags.Any(p => p.Value == medicine.Id.ToString()));
                if (updateReminder != null)
                {
                    // Resends the reminder's own fields with IsArchived = true and a fixed
                    // notification title. The notification message is set to the reminder's name.
                    ReminderModelNew reminder = new ReminderModelNew()
                    {
                        Id = updateReminder.Id,
                        Name = updateReminder.Name,
                        AccountId = System.Guid.Parse(CurrentAccountId),
                        Category = updateReminder.Category,
                        ReminderTimesLocal = updateReminder.ReminderTimesLocal,
                        RepeatFrequency = updateReminder.RepeatFrequency,
                        StartDate = updateReminder.StartDate,
                        Tags = updateReminder.Tags,
                        EndDate = updateReminder.EndDate,
                        NotificationTitle = "Fendavo Medicine Reminder",
                        NotificationMessage = updateReminder.Name,
                        IsArchived = true,
                    };
                    var isSuccess = await ServiceManager.Instance.ReminderService.UpdateReminderByReminderIdNew(reminder);
                    // If the reminder update reports failure, the flag stays unset and the popup
                    // remains open.
                    if (isSuccess)
                    {
                        CacheStorageHelper.RefreshMedicineNotification = true;
                        await popupNavigation.GoBackAsync(new NavigationParameters
                        {
                            {  "LoadData", true}
                        });
                    }
                }
                else
                {
                    // With no matching reminder, archiving the medicine alone is enough to refresh
                    // and close.
                    CacheStorageHelper.RefreshMedicineNotification = true;
                    await popupNavigation.GoBackAsync(new NavigationParameters
                    {
                        {  "LoadData", true}
                    });
                }
            }
            else
            {
                // A null reminder list is handled the same as finding no match.
                CacheStorageHelper.RefreshMedicineNotification = true;
                await popupNavigation.GoBackAsync(new NavigationParameters
                        {
                            {  "LoadData", true}
                        });
            }

        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "ConfirmationPopupHistoryMedicineViewModel", "ArchiveMedicine");
        }
    }

    public ICommand CancelCommandClicked
    {
        get
        {
            return new Microsoft.Maui.Controls.Command(async () =>
            {
                AppCenterHelper.AddTrackEvent("Cancel button pressed from Medicine History Confirmation Popup");
                // Closes the popup without "LoadData", so the caller gets no reload request.
                await popupNavigation.GoBackAsync();
            });
        }
    }
}
