/*
 * View model for the page that edits an existing health reminder, or restores an archived one.
 * OnNavigatedTo fills the bound properties from one of three sources: a reminder fetched by the id
 * in a SignalR result, a reminder passed as "helthReminder", or an archived one passed as
 * "ArchiveReminder". It also takes results handed back by other pages, such as tagged vital signs
 * and a chosen frequency. The fields reminderId, healthReminderModel, SelectedData and
 * VitalSignsSelectionList are shared between loading, tagging and saving, so a reminder must be
 * loaded before the save or tag commands run. Done builds a new ReminderModelNew from the
 * properties, sends it as an update and goes back with reload parameters when the update reports
 * success.
 */
using System.ComponentModel;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.RemindersServices;
using static Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using System;
using Fendavo.Mobile.TranslationResources;

namespace Fendavo.Mobile.Views.Reminders;

/// <summary>
/// Every bindable property raises change notifications through OnPropertyChanged. Each setter
/// returns early when the value is equal, so re-assigning the same value never fires an event.
/// </summary>
public class EditHealthReminderViewModel : ViewModelBase, INotifyPropertyChanged
{
    /// <summary>
    /// Used only by OpenDone to show the frequency popup.
    /// </summary>
    private readonly IServices.IPopupPageNavigation popupNavigation;
    public event PropertyChangedEventHandler PropertyChanged;
    /// <summary>
    /// Backs UserCanAct, which Done sets to false for the length of a save.
    /// </summary>
    private bool userCanAct;
    public bool UserCanAct
    {
        get { return userCanAct; }
        set
        {
            if(userCanAct == value)
                return;
            userCanAct = value;
            OnPropertyChanged();
        }
    }
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Stores the value and raises a change only when it differs, and returns whether it did.
    /// SelectedData is its only caller here.
    /// </summary>
    private bool SetProperty<T>(
            ref T storage,
            T value,
            [CallerMemberName] string propertyName = null)
    {
        if (Equals(storage, value))
        {
            return false;
        }
        storage = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    private readonly IAuthService _authService;

    /// <summary>
    /// Holds the reminder as it was loaded. Done falls back to its RepeatFrequency when no new
    /// frequency was picked during this visit.
    /// </summary>
    ReminderModelNew healthReminderModel = new ReminderModelNew();
    /// <summary>
    /// Backing field of FreqencyPickerSelectedValue; it is null until a frequency is loaded or
    /// picked.
    /// </summary>
    string FreqPickerVal;
    /// <summary>
    /// String form of the reminder Guid, set by every load path. Done parses it back with
    /// Guid.Parse, so a save before any load throws, and the exception is caught and logged there.
    /// </summary>
    private string reminderId;
   
    /// <summary>
    /// Backs IsRestoreReminder. It is true only after an "ArchiveReminder" load, and it switches
    /// Done to restore behaviour.
    /// </summary>
    private bool isRestoreReminder;
    public bool IsRestoreReminder
    {
        get { return isRestoreReminder; }
        set
        {
            if(isRestoreReminder == value)
                return;
            isRestoreReminder = value;
            OnPropertyChanged();
        }
    }
    private bool isEndDatePickerVisibleFlag;

    /// <summary>
    /// Raises a change for both this name and "ShowHideEndDatePicker". Done reads it to decide
    /// whether EndDateValue is sent or the end date is cleared.
    /// </summary>
    public bool EndDatePickerVisibility
    {
        get { return isEndDatePickerVisibleFlag; }
        set
        {
            if(isEndDatePickerVisibleFlag == value)
                return;
            isEndDatePickerVisibleFlag = value;
            OnPropertyChanged("ShowHideEndDatePicker");
            OnPropertyChanged();
        }
    }
    private bool showendDatePicker;
    /// <summary>
    /// Kept equal to EndDatePickerVisibility by ShowNHide.
    /// </summary>
    public bool ShowEndDatePicker
    {
        get { return showendDatePicker; }
        set
        {
            if(showendDatePicker == value)
                return;
            showendDatePicker = value;
            OnPropertyChanged();
        }
    }

    int healthReminderFrequencySelected;

    public int HealthReminderFrequencySelected
    {
        get { return healthReminderFrequencySelected; }
        set
        {
            if(healthReminderFrequencySelected == value)
                return;
            healthReminderFrequencySelected = value;
            OnPropertyChanged();
        }
    }
    string healthreminderTitle = "";

    public string ReminderTitle
    {
        get { return healthreminderTitle; }
        set { if (!string.Equals(healthreminderTitle, value, StringComparison.Ordinal)) { healthreminderTitle = value; OnPropertyChanged(); } }
    }
    string healthreminderNotes = "";

    public string ReminderNotes
    {
        get { return healthreminderNotes; }
        set { if (!string.Equals(healthreminderNotes, value, StringComparison.Ordinal)) { healthreminderNotes = value; OnPropertyChanged(); } }
    }
    string freqpickerValue = "";

    public string FreqPickerValue
    {
        get { return freqpickerValue; }
        set { if (!string.Equals(freqpickerValue, value, StringComparison.Ordinal)) { freqpickerValue = value; OnPropertyChanged(); } }
    }
    DateTime minnDate = DateTime.UtcNow;

    public DateTime MinDate
    {
        get { return minnDate; }
        set { if (!DateTime.Equals(minnDate, value)) { minnDate = value; OnPropertyChanged(); } }

    }

    /// <summary>
    /// Date part of the start. Done and SetTaggedIn combine it with Time into one local DateTime.
    /// </summary>
    DateTime data = DateTime.UtcNow;
    public DateTime Data
    {
        get { return data; }
        set { if (!DateTime.Equals(data, value)) { data = value; OnPropertyChanged(); } }

    }
    /// <summary>
    /// Time of day of the start. Only Hours and Minutes are used when it is combined with Data or
    /// written to ReminderTimesLocal.
    /// </summary>
    TimeSpan time;
    public TimeSpan Time
    {
        get { return time; }
        set { if (!TimeSpan.Equals(time, value)) { time = value; OnPropertyChanged(); } }
    }


    /// <summary>
    /// A null value means no end date. The archive load sets it to null even when the reminder had
    /// one.
    /// </summary>
    DateTime? enddateValue;
    public DateTime? EndDateValue
    {
        get { return enddateValue; }
        set { if (!Nullable.Equals(enddateValue, value)) { enddateValue = value; OnPropertyChanged(); } }
    }

    string reminderTime = "HH:mm";
    public string ReminderTime
    {
        get { return reminderTime; }
        set { if (!string.Equals(reminderTime, value, StringComparison.Ordinal)) { reminderTime = value; OnPropertyChanged(); } }
    }

    /// <summary>
    /// A public field rather than a property, so changing it raises no notification. It is written
    /// by Unfocused and OpenDone.
    /// </summary>
    public bool IsTextFocus = true;


    private bool isEndDateEnabled;
    public bool IsEndDateEnabled
    {
        get { return isEndDateEnabled; }
        set
        {
            if(isEndDateEnabled == value)
                return;
            isEndDateEnabled = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Set in the constructor from the selected profile. Done parses it as a Guid for the
    /// reminder's AccountId.
    /// </summary>
    private string currentAccountId = "";
    public string CurrentAccountId
    {
        get { return currentAccountId; }
        set { if (!string.Equals(currentAccountId, value, StringComparison.Ordinal)) { currentAccountId = value; OnPropertyChanged(); } }
    }

    /// <summary>
    /// Full start date and time of the loaded reminder. Each load path splits it into Data and
    /// Time.
    /// </summary>
    DateTime locaolStartDateTime = DateTime.UtcNow;
    public DateTime LocaolStartDateTime
    {
        get { return locaolStartDateTime; }
        set { if (!DateTime.Equals(locaolStartDateTime, value)) { locaolStartDateTime = value; OnPropertyChanged(); } }
    }
    /// <summary>
    /// Display text "number unit". For example, FrequencyNumber 2 with unit "Week" gives "2 Week".
    /// The setter also raises a change for TextUnfocused.
    /// </summary>
    public string FreqencyPickerSelectedValue
    {
        get { return FreqPickerVal; }
        set { if (!string.Equals(FreqPickerVal, value, StringComparison.Ordinal)) { FreqPickerVal = value; OnPropertyChanged(); OnPropertyChanged(nameof(TextUnfocused)); } }
    }
    /// <summary>
    /// Comma-separated labels of the tagged vital signs, shown on the page.
    /// </summary>
    private string vitalSignsAdded = string.Empty;
    public string VitalSignsAdded
    {
        get => vitalSignsAdded;
        set
        {
            if (!string.Equals(vitalSignsAdded, value, StringComparison.Ordinal))
            {
                vitalSignsAdded = value;
                OnPropertyChanged();
            }
        }
    }

    /// <summary>
    /// Two items from the frequency picker. Index 0 is the number, and index 1 is the translated
    /// unit label. Done and the "Frequency" navigation branch read both indexes.
    /// </summary>
    private ObservableCollection<object> _selecteddate;
    public ObservableCollection<object> SelectedData
    {
        get
        {
            return this._selecteddate;
        }
        set
        {
            if (Equals(SelectedData, value))
            {
                return;
            }
            SetProperty(ref _selecteddate, value);
        }
    }

    ObservableCollection<string> healthreminderFrequencySource = new();

    public ObservableCollection<string> HealthReminderFrequencySource
    {
        get { return healthreminderFrequencySource; }
        set
        {
            if(healthreminderFrequencySource == value)
                return;
            healthreminderFrequencySource = value;
            OnPropertyChanged();
        }
    }
    /// <summary>
    /// Maps vital sign label to id. It stays null until GetVitalSignsTaggedIn finds results, and it
    /// is passed as-is to the tagging page.
    /// </summary>
    Dictionary<string, string> VitalSignsSelectionList;

    /// <summary>
    /// The account id is read once here. A profile switched later is not picked up by this
    /// instance.
    /// </summary>
    public EditHealthReminderViewModel(INavigationService navigation, IAuthService authService, IServices.IPopupPageNavigation navigation1) : base(navigation)
    {
        _authService = authService;
        popupNavigation = navigation1;
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
    }

    /// <summary>
    /// Each command getter builds a new Command object on every read, so bindings get a fresh
    /// instance each time the property is read.
    /// </summary>
    public ICommand ShowHideEndDatePicker
    {
        get
        {
            return new Microsoft.Maui.Controls.Command((item) =>
            {
                ShowNHide();
            });
        }
    }
    public ICommand OpenPicker
    {
        get
        {
            return new Microsoft.Maui.Controls.Command(() =>
            {
                OpenDone();
            });
        }
    }
    public ICommand DoneHealthReminderCommand
    {
        get
        {
            return new Microsoft.Maui.Controls.Command(async () =>
            {
                await Done();
            });
        }
    }

    public ICommand TextUnfocused
    {
        get
        {
            return new Microsoft.Maui.Controls.Command(() =>
            {
                Unfocused();
            });
        }
    }
    public ICommand SetTaggedInCommand
    {
        get
        {
            return new Microsoft.Maui.Controls.Command(async () =>
            {
                await SetTaggedIn();
            });

        }
    }
    /// <summary>
    /// Opens the tagging page with the reminder id, the current label-to-id map and the start as a
    /// local DateTime with seconds at zero. For example, Time 14:05:37 is passed as 14:05:00 on the
    /// Data date.
    /// </summary>
    async Task SetTaggedIn()
    {
        await _navigationService.NavigateAsync("VitalSignTags",
            new NavigationParameters
        {
            {"VSType","HealthReminder"},
            {"VSTypeId", reminderId },
             {"VitalSignsSelected",VitalSignsSelectionList},
                    {"CreatedOn",new DateTime(Data.Year,Data.Month,Data.Day,Time.Hours,Time.Minutes,0,DateTimeKind.Local) }
        });
    }
    /// <summary>
    /// Loads the tags for reminderId and skips entries labelled "User". When the result is null or
    /// empty, the earlier list and text are left unchanged. A repeated label makes Dictionary.Add
    /// throw, and the calling load path catches that exception.
    /// </summary>
    async Task GetVitalSignsTaggedIn()
    {
        var results = await ServiceManager.Instance.ObjectReferencesService.GetVitalSignsTagged(reminderId);
        if (results != null && results.Count > 0)
        {
            VitalSignsSelectionList = new Dictionary<string, string>();
            foreach (var item in results)
            {
                if (item.label == "User")
                    continue;
                else
                {
                    VitalSignsSelectionList.Add(item.label, item.id);
                }
            }
            // Labels "Weight" and "Pulse", for example, give "Weight,Pulse".
            VitalSignsAdded = string.Join(",", VitalSignsSelectionList.Keys);
        }
    }


    public void ShowNHide()
    {
        if (EndDatePickerVisibility)
        {
            this.ShowEndDatePicker = true;
        }
        else
        {
            this.ShowEndDatePicker = false;
        }

    }
    /// <summary>
    /// Marks the field as focused whenever a frequency text exists, and as not focused when it is
    /// null or empty.
    /// </summary>
    void Unfocused()
    {
        IsTextFocus = !string.IsNullOrEmpty(FreqencyPickerSelectedValue);
    }

    /// <summary>
    /// Runs as async void, so exceptions cannot reach the caller. They are caught and logged here
    /// instead.
    /// </summary>
    async void OpenDone()
    {
        try
        {
            IsTextFocus = true;

            await this.popupNavigation.NavigateAsync("PopUpHealthReminder");
        }
        catch (Exception e)
        {
            AppCenterHelper.TrackCrashes(e, nameof(EditHealthReminderViewModel), nameof(OpenDone));
        }

    }
    /// <summary>
    /// Builds a fresh model rather than editing healthReminderModel. Only RepeatFrequency can be
    /// carried over from the loaded reminder.
    /// </summary>
    async Task Done()
    {
        try
        {
            AppCenterHelper.AddTrackEvent("Save Clicked From Edit Health Reminder");

            // Blocks further input while saving. It is set back to true once the save finishes,
            // whether or not it succeeded.
            UserCanAct = false;
            // The flag is raised before the update call, so it stays set even if the update fails.
            CacheStorageHelper.RefreshReminderNotification = true;

            ReminderModelNew reminderModel = new ReminderModelNew();
            reminderModel.Id = Guid.Parse(reminderId);
            reminderModel.Name = ReminderTitle;
            reminderModel.Note = ReminderNotes;

            // Seconds are dropped, so 08:30:45 becomes 08:30:00. The time is the device's local
            // time, as picked.
            reminderModel.StartDate = new DateTime(Data.Year, Data.Month, Data.Day, Time.Hours, Time.Minutes, 0, DateTimeKind.Local);

            reminderModel.AccountId = Guid.Parse(CurrentAccountId);
            reminderModel.Category = "Health";
            // The end date is sent only while the end date picker is visible. Otherwise any
            // earlier end date is removed.
            if (EndDatePickerVisibility)
            {
                reminderModel.EndDate = EndDateValue;
            }
            else
                reminderModel.EndDate = null;

            // A non-null SelectedData means a frequency was picked during this visit. The
            // translated label at index 1 is mapped to "Week", "Month" or "Year", and the unit
            // stays empty when nothing matches. Index 0 is converted to an int, so "3" gives
            // FrequencyNumber 3.
            if (SelectedData != null)
            {
                string freQuencyUnit = string.Empty;
                if (Translations.ReminderActiveRemindersSortingCategories1 == SelectedData[1].ToString())
                    freQuencyUnit = "Week";
                else if (Translations.ReminderActiveRemindersSortingCategories2 == SelectedData[1].ToString())
                    freQuencyUnit = "Month";
                else if (Translations.ReminderActiveRemindersSortingCategories3 == SelectedData[1].ToString())
                    freQuencyUnit = "Year";
                reminderModel.RepeatFrequency = new RepeatFrequencyNew
                {
                    FrequencyNumber = Convert.ToInt32(SelectedData[0]),
                    FrequencyUnit = freQuencyUnit
                };

            }
            else
                reminderModel.RepeatFrequency = healthReminderModel.RepeatFrequency;



            // Every saved health reminder carries this single tag, which replaces any tags it had
            // before.
            var tags = new List<Tag>()
            {
                new Tag()
                {
                  Name = "HealthReminder",
                  Value = "HealthReminder"
                }
            };
            // One notification time with unpadded hour and minute strings. For example, 08:05
            // becomes Hh "8" and Mm "5".
            List<ReminderTimesLocal> reminderTimesLocalList = new List<ReminderTimesLocal>();
            reminderTimesLocalList.Add(new ReminderTimesLocal
            {
                Hh = Time.Hours.ToString(),
                Mm = Time.Minutes.ToString(),
            });
            var reminderTimesLocal = reminderTimesLocalList;

            reminderModel.ReminderTimesLocal = reminderTimesLocal.ToArray();
            reminderModel.Tags = tags.ToArray();

            // A restore unarchives the reminder and moves both the start and the next notification
            // to one day from now. The end date is dropped when it is missing or already past.
            // After an archive load, EndDateValue is null unless the user picked a new date.
            if (IsRestoreReminder)
            {
                reminderModel.IsArchived = false;
                reminderModel.NextNotificationDate = DateTime.Now.AddDays(1).ToLocalTime();
                reminderModel.StartDate = DateTime.Now.AddDays(1).ToLocalTime();
                if (!EndDateValue.HasValue || EndDateValue.Value < DateTime.Now.ToLocalTime())
                {
                    reminderModel.EndDate = null;
                }
            }
            reminderModel.NotificationTitle = "Fendavo Health Reminder";
            reminderModel.NotificationMessage = ReminderTitle;

            // Navigation happens only on a true response. On false the page stays open and input
            // is re-enabled. An edit returns the reminder id, and a restore returns "goBack".
            var response = await ServiceManager.Instance.ReminderService.UpdateReminderByReminderIdNew(reminderModel);
            if (response && !IsRestoreReminder)
                await _navigationService.GoBackAsync(new NavigationParameters { { "EditReminderId", reminderId }, {"OverViewReload", true } });
            else if (response && IsRestoreReminder)
                await _navigationService.GoBackAsync(new NavigationParameters { { "goBack", true }, { "OverViewReload", true } });
            UserCanAct = true;
        }
        catch (Exception e)
        {
            UserCanAct = true;
            AppCenterHelper.TrackCrashes(e, nameof(EditHealthReminderViewModel), nameof(Done));
        }
    }
    /// <summary>
    /// Runs as async void with one catch around every branch. Several keys can arrive at once, and
    /// they are handled in this order: SignalR, edit, tags, archive, frequency.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters? parameters)
    {
        try
        {
            if (parameters != null)
            {
                if (parameters != null)
                {
                    // Fetches the reminder by the event id instead of receiving it directly.
                    if (parameters.ContainsKey("SignalRResult") && (parameters["SignalRResult"] as SignalRResult) is SignalRResult signalRResult && signalRResult != null)
                    {
                        await GetReminderDataForSignalR(signalRResult);
                    }
                }
                if (parameters.ContainsKey("helthReminder") && (parameters["helthReminder"] as ReminderModelNew)
                        is ReminderModelNew helthReminder && helthReminder != null)
                {
                    IsRestoreReminder = false;
                    reminderId = helthReminder.Id.ToString();
                    healthReminderModel = helthReminder;
                    ReminderTitle = helthReminder.Name;
                    ReminderNotes = helthReminder.Note;
                    // The frequency text and end date option are set only when the reminder has a
                    // repeat unit. With no unit, the previous text stays.
                    if (helthReminder.RepeatFrequency != null && helthReminder.RepeatFrequency.FrequencyUnit != null)
                    {
                        FreqencyPickerSelectedValue = helthReminder.RepeatFrequency.FrequencyNumber.ToString() + " " + helthReminder.RepeatFrequency.FrequencyUnit.ToString();
                        IsEndDateEnabled = true;
                    }

                    LocaolStartDateTime = helthReminder.StartDate;
                    Data = LocaolStartDateTime.Date;
                    Time = LocaolStartDateTime.TimeOfDay;
                    // The end date picker is shown only when the reminder has an end date.
                    if (helthReminder.EndDate.HasValue)
                    {
                        IsEndDateEnabled = true;
                        EndDatePickerVisibility = true;
                        // The time of day is dropped; the date is shown as received.
                        var data = helthReminder.EndDate.Value.Date;
                        EndDateValue = data;
                    }
                    else
                    {
                        EndDatePickerVisibility = false;
                    }
                    await GetVitalSignsTaggedIn();
                }
                // Label text handed back by the tagging page. It replaces the text built from the
                // server.
                if (parameters != null && parameters.ContainsKey("VitalSignsAdded") && (parameters["VitalSignsAdded"] as string)
                         is string vitalSignsAdded && vitalSignsAdded != null)
                {
                    VitalSignsAdded = vitalSignsAdded;
                }
                // Restore mode loads the same fields as an edit but clears EndDateValue. It does
                // not load vital sign tags.
                if (parameters.ContainsKey("ArchiveReminder") && (parameters["ArchiveReminder"] as ReminderModelNew)
                        is ReminderModelNew helthReminder1 && helthReminder1 != null)
                {
                    IsRestoreReminder = true;
                    reminderId = helthReminder1.Id.ToString();
                    healthReminderModel = helthReminder1;
                    ReminderTitle = helthReminder1.Name;
                    ReminderNotes = helthReminder1.Note;
                    if (helthReminder1.RepeatFrequency != null && helthReminder1.RepeatFrequency.FrequencyUnit != null)
                    {
                        FreqencyPickerSelectedValue = helthReminder1.RepeatFrequency.FrequencyNumber.ToString() + " " + helthReminder1.RepeatFrequency.FrequencyUnit.ToString();
                        IsEndDateEnabled = true;
                    }

                    LocaolStartDateTime = helthReminder1.StartDate;
                    Data = LocaolStartDateTime.Date;
                    Time = LocaolStartDateTime.TimeOfDay;
                    if (helthReminder1.EndDate.HasValue)
                    {
                        IsEndDateEnabled = true;
                        EndDatePickerVisibility = true;
                        EndDateValue = null;
                    }
                    else
                    {
                        EndDatePickerVisibility = false;
                    }
                }
                // Frequency handed back by the popup. It becomes SelectedData, which Done uses
                // instead of the loaded frequency, and it sets the display text from both items.
                if (parameters != null && parameters.ContainsKey("Frequency") && (parameters["Frequency"] as ObservableCollection<object>)
                        is ObservableCollection<object> frequency && frequency != null)
                {
                    SelectedData = frequency;
                    if (SelectedData != null)
                    {
                        IsEndDateEnabled = true;
                    }
                    FreqencyPickerSelectedValue = SelectedData[0].ToString() + " " + SelectedData[1].ToString();
                }
                // This instance is passed under "ClassName" before the base handler runs.
                parameters.Add("ClassName", this);


                base.OnNavigatedTo(parameters);
            }
        }
        catch (Exception exception)
        {
            AppCenterHelper.TrackCrashes(exception, nameof(EditHealthReminderViewModel), nameof(this.OnNavigatedTo));
        }
    }
    /// <summary>
    /// Mirrors the edit load for a reminder fetched by id. When the service returns null, nothing
    /// changes and reminderId stays as it was.
    /// </summary>
    async Task GetReminderDataForSignalR(SignalRResult signalRResult)
    {
        var response = await ServiceManager.Instance.ReminderService.GetReminderByReminderIdNew(signalRResult.eventId);

        if (response != null)
        {
            IsRestoreReminder = false;
            reminderId = response.Id.ToString();
            healthReminderModel = response;
            ReminderTitle = response.Name;
            ReminderNotes = response.Note;
            if (response.RepeatFrequency != null && response.RepeatFrequency.FrequencyUnit != null)
            {
                FreqencyPickerSelectedValue = response.RepeatFrequency.FrequencyNumber.ToString() + " " + response.RepeatFrequency.FrequencyUnit.ToString();
                IsEndDateEnabled = true;
            }

            LocaolStartDateTime = response.StartDate;
            Data = LocaolStartDateTime.Date;
            Time = LocaolStartDateTime.TimeOfDay;
            if (response.EndDate.HasValue)
            {
                this.IsEndDateEnabled = true;
                EndDatePickerVisibility = true;
                var data = response.EndDate.Value.Date;
                EndDateValue = data;
            }
            else
            {
                EndDatePickerVisibility = false;
            }
            await GetVitalSignsTaggedIn();
        }
    }
    /// <summary>
    /// The local async function contains no await, so it finishes before OnNavigatedFrom returns.
    /// Its only role is to catch and log exceptions from adding "ClassName" and from the base call.
    /// </summary>
    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        async void DelayedExecution()
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception exception)
            {
                AppCenterHelper.TrackCrashes(exception, nameof(EditHealthReminderViewModel), nameof(this.OnNavigatedFrom));
            }
        }

        DelayedExecution();
    }
}
