/*
 * Backs a page for creating or editing a health reminder: navigation parameters fill the form
 * (title, note, repeat frequency, end date, vital sign), and Done turns the form into a
 * ReminderModelNew that is created when ReminderId is empty and updated otherwise. The repeat
 * frequency lives in SelectedData as a [count, FrequencyUnit] pair, which OnNavigatedTo writes and
 * Done reads. Each start moment is built from Data's day joined with TimeOfDayChoossen's hours and
 * minutes. After a successful save with a vital sign code, SaveTagging finds the reminder's id and
 * records user, reminder and vital-sign vertices with three connections between them. SetTaggedIn
 * saves without leaving the page, then opens the VitalSignTags page for the same reminder.
 */
using CommunityToolkit.Mvvm.Input;
using Fendavo.Mobile.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Syncfusion.Maui.Picker;
using System.Collections.ObjectModel;
using System.Net.Http;
using Fendavo.Mobile.Services.RemindersServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.ViewModels;
using Fendavo.Mobile.TranslationResources;
using Fendavo.Mobile.Services.VitalSignsSettings;
using IO.Swagger.Model;
using Newtonsoft.Json;
using static Fendavo.Mobile.Views.Reminders.PopUpHealthReminder;
using Microsoft.Maui.ApplicationModel;
using static Microsoft.Maui.ApplicationModel.Permissions;
using Fendavo.Mobile.Services.ObjectReferencesServices;
using Prism.Services;

namespace Fendavo.Mobile.Views.Reminders
{
    public class AddHealthReminderViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IPopupPageNavigation popupNavigation;
        /// <summary>
        /// Profile id the reminder belongs to; Done parses it as a Guid for the reminder's
        /// AccountId and passes it to the reminder lookups.
        /// </summary>
        private string currentAccountId;
        private readonly IAuthService _authService;
        private readonly IAlarmService _alarmService;
        /// <summary>
        /// Created in the constructor with the same Prism navigation service this view model uses.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
        private string titleValue = "";
        private string noteValue = "";
        /// <summary>
        /// Starts as an empty response built with null and default arguments, so bindings have a
        /// non-null object before any fields arrive.
        /// </summary>
        private FendavoMobApiServicesFeaturesHealthRemindersGetFieldsResponse healthReminderFields = new FendavoMobApiServicesFeaturesHealthRemindersGetFieldsResponse(null, default(int?), null, null);
        private bool endDatePickerVisibility;
        private bool showEndDatePicker;
        /// <summary>
        /// Lower bound for date pickers, taken in UTC when the view model is built.
        /// </summary>
        private DateTime minDate = DateTime.UtcNow;
        /// <summary>
        /// Start date of the reminder; only its year, month and day are used, combined with
        /// TimeOfDayChoossen.
        /// </summary>
        private DateTime data = DateTime.Now;
        private DateTime? endDateValue;
        private string endDateInput;
        private HealthRemindersModel healthReminder = new HealthRemindersModel();
        /// <summary>
        /// Local time of day at construction; only Hours and Minutes are read later, seconds are
        /// dropped.
        /// </summary>
        private TimeSpan timeOfDayChoossen = DateTime.UtcNow.ToLocalTime().TimeOfDay;
        private bool freqLayoutVisible = true;
        private bool freqLayoutNotVisible;
        private int healthReminderFrequencySelected;
        private bool isHidden;
        private bool isEndDateEnabled;
        /// <summary>
        /// 24-hour pattern, so 9:05 PM shows as 21:05.
        /// </summary>
        private string timeFormat="HH:mm";
        private string vitalSignsAdded = string.Empty;
        private string vitalSignCode=string.Empty;
        private bool loading;
        private ObservableCollection<string> healthReminderFrequencySource = new ObservableCollection<string>();
        /// <summary>
        /// Frequency pair from the picker: element 0 is the repeat count, element 1 the
        /// FrequencyUnit.
        /// </summary>
        private ObservableCollection<object> _selecteddate;
        /// <summary>
        /// Backing field of FreqencyPickerSelectedValue, the text shown for the chosen frequency,
        /// such as the count and unit label.
        /// </summary>
        private string FreqPickerVal;
        private string freqPickerValue = "";
        /// <summary>
        /// Plain field with no change notification, so setting it does not refresh bindings.
        /// </summary>
        public bool IsTextFocus = true;
        /// <summary>
        /// Assigned in Done only when a count was picked; otherwise it keeps whatever value it held
        /// before.
        /// </summary>
        private RepeatFrequencyNew frequency;
        private List<ReminderTimesLocal> timesLocal;
        /// <summary>
        /// Empty means the next Done creates a reminder; once set from a lookup, Done updates that
        /// reminder instead.
        /// </summary>
        private string reminderId = string.Empty;

        /// <summary>
        /// Raises this class's own PropertyChanged event, which every property here uses except
        /// SelectedData.
        /// </summary>
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The selected profile id is read from cache once here, so a profile change after
        /// construction does not reach this view model.
        /// </summary>
        public AddHealthReminderViewModel(Prism.Navigation.INavigationService navigation, IAuthService authService, IPopupPageNavigation navigation1)
            :base(navigation)
        {
            _authService = authService;
            popupNavigation = navigation1;
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }

        /// <summary>
        /// Adds this view model under "ClassName" before handing the parameters to the base
        /// handler; any exception is logged rather than thrown.
        /// </summary>
        public override async void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex) { AppCenterHelper.TrackCrashes(ex,"AddHealthReminderViewModel","OnNavigatedFrom"); }

        }

        /// <summary>
        /// Reads up to four optional keys in order: Frequency, VitalSignsAdded, VitalSignCode and
        /// helthReminder; later keys can overwrite what earlier ones set.
        /// </summary>
        public override async void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
        {
            try
            {
                if (parameters != null && parameters.ContainsKey("Frequency"))
                {
                    // The popup's result; a collection with fewer than two elements throws at the
                    // index below, the catch logs it, and the remaining keys are skipped.
                    var setting = parameters["Frequency"] as ObservableCollection<object>;
                    if (setting != null)
                    {
                        SelectedData = setting;
                        if (SelectedData != null)
                        {
                            IsEndDateEnabled = true;
                        }
                        // The text joins the count with the unit object's ToString, for example
                        // the count 2 and a month unit's text.
                        FreqencyPickerSelectedValue = SelectedData[0].ToString() + " " + SelectedData[1].ToString();
                    }
                }
                if (parameters != null && parameters.ContainsKey("VitalSignsAdded"))
                {
                    var setting = parameters["VitalSignsAdded"] as string;
                    if (setting != null)
                    {
                        VitalSignsAdded = string.Empty;
                        VitalSignsAdded = setting;
                    }
                }
                // Processed after VitalSignsAdded, so a code also replaces the displayed text with
                // the code string itself.
                if (parameters != null && parameters.ContainsKey("VitalSignCode"))
                {
                    var setting = parameters["VitalSignCode"] as string;
                    if (setting != null)
                    {
                        VitalSignCode = setting;
                        VitalSignsAdded = setting;
                    }
                }

                if (parameters.ContainsKey("helthReminder"))
                {
                    // Pre-fills the form from an existing reminder's name, note, repeat frequency
                    // and end date.
                    var setting = parameters["helthReminder"] as ReminderModelNew;
                    if (setting != null)
                    {
                        TitleValue = setting.Name;
                        NoteValue = setting.Note;

                        // The unit text Week, Month or Year becomes a FrequencyUnit with id 1, 2
                        // or 3, stored with the count as [count, unit]. No repeat frequency counts as no unit.
                        string unit = setting.RepeatFrequency?.FrequencyUnit ?? string.Empty;

                        if (unit.ToString() == "Week")
                        {
                            FrequencyUnit u = new FrequencyUnit()
                            {
                                FrequencyId = 1,
                                FrequencyLabel = Translations.ReminderActiveRemindersSortingCategories1,
                                Unit = FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request.FrequencyUnitEnum.Week
                            };
                            SelectedData = new ObservableCollection<object>() { setting.RepeatFrequency.FrequencyNumber, u };
                            FreqencyPickerSelectedValue = SelectedData[0].ToString() + " " + Translations.ReminderActiveRemindersSortingCategories1;
                        }
                        if (unit.ToString() == "Month")
                        {
                            FrequencyUnit u = new FrequencyUnit()
                            {
                                FrequencyId = 2,
                                FrequencyLabel = Translations.ReminderActiveRemindersSortingCategories2,
                                Unit = FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request.FrequencyUnitEnum.Month
                            };
                            SelectedData = new ObservableCollection<object>() { setting.RepeatFrequency.FrequencyNumber, u };
                            FreqencyPickerSelectedValue = SelectedData[0].ToString() + " " + Translations.ReminderActiveRemindersSortingCategories2;
                        }
                        if (unit.ToString() == "Year")
                        {
                            FrequencyUnit u = new FrequencyUnit()
                            {
                                FrequencyId = 3,
                                FrequencyLabel = Translations.ReminderActiveRemindersSortingCategories3,
                                Unit = FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request.FrequencyUnitEnum.Year
                            };
                            SelectedData = new ObservableCollection<object>() { setting.RepeatFrequency.FrequencyNumber, u };
                            FreqencyPickerSelectedValue = SelectedData[0].ToString() + " " + Translations.ReminderActiveRemindersSortingCategories3;
                        }

                        IsEndDateEnabled = true;
                        // A unit other than the three above leaves SelectedData as it was, and
                        // with none there yet the picker's text stays as it is.
                        if (SelectedData != null)
                            FreqencyPickerSelectedValue = SelectedData[0].ToString() + " " + SelectedData[1].ToString();
                        // Switches from the frequency entry layout to the layout showing the
                        // chosen value, the same swap ShowHideFreqLayout does.
                        FreqLayoutVisible = false;
                        FreqLayoutNotVisible = true;
                        // Adds 30 minutes to the current time value, not to the reminder's stored
                        // time: 09:10 becomes 09:40. TimeSpan keeps counting past midnight, so
                        // 23:50 becomes one day and 00:20, and only Hours 0 and Minutes 20 are
                        // used later.
                        TimeOfDayChoossen = TimeOfDayChoossen.Add(TimeSpan.FromMinutes(30));
                        if (setting.EndDate.HasValue)
                        {
                            IsEndDateEnabled = true;
                            EndDatePickerVisibility = true;
                            // Midnight of the stored end date, shown as received.
                            EndDateValue = setting.EndDate.Value.Date;
                        }
                        else
                        {
                            EndDatePickerVisibility = false;
                        }

                    }
                }
            }
            catch (Exception ex) { AppCenterHelper.TrackCrashes(ex, "AddHealthReminderViewModel", "OnNavigatedTo"); }
            // Runs outside the try, so the base handler gets the parameters even when reading them
            // failed.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }


        /// <summary>
        /// Like each property below, the setter returns early on an equal value so no change event
        /// fires for it.
        /// </summary>
        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }
                currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
        public string TitleValue
        {
            get => titleValue;
            set
            {
                if (string.Equals(titleValue, value, StringComparison.Ordinal))
                {
                    return;
                }
                titleValue = value;
                OnPropertyChanged(nameof(TitleValue));
            }
        }
        public string NoteValue
        {
            get => noteValue;
            set
            {
                if (string.Equals(noteValue, value, StringComparison.Ordinal))
                {
                    return;
                }
                noteValue = value;
                OnPropertyChanged(nameof(NoteValue));
            }
        }
        public FendavoMobApiServicesFeaturesHealthRemindersGetFieldsResponse HealthReminderFields
        {
            get => healthReminderFields;
            set
            {
                if (object.Equals(healthReminderFields, value))
                {
                    return;
                }
                healthReminderFields = value;
                OnPropertyChanged(nameof(HealthReminderFields));
            }
        }
        /// <summary>
        /// Also notifies the ShowHideEndDatePicker name, so any binding to that command re-reads it
        /// and gets a fresh Command.
        /// </summary>
        public bool EndDatePickerVisibility
        {
            get => endDatePickerVisibility;
            set
            {
                if (endDatePickerVisibility == value)
                {
                    return;
                }
                endDatePickerVisibility = value;
                // Notifying ShowHideEndDatePicker makes bindings fetch the command again; the
                // command itself copies this flag into ShowEndDatePicker when run.
                OnPropertyChanged(nameof(ShowHideEndDatePicker));
                OnPropertyChanged(nameof(EndDatePickerVisibility));
            }
        }
        public bool ShowEndDatePicker
        {
            get => showEndDatePicker;
            set
            {
                if (showEndDatePicker == value)
                {
                    return;
                }
                showEndDatePicker = value;
                OnPropertyChanged(nameof(ShowEndDatePicker));
            }
        }
        public DateTime MinDate
        {
            get => minDate;
            set
            {
                if (DateTime.Equals(minDate, value))
                {
                    return;
                }
                minDate = value;
                OnPropertyChanged(nameof(MinDate));
            }
        }
        /// <summary>
        /// Start date: Done, SetTaggedIn and SaveTagging each combine its day with
        /// TimeOfDayChoossen into a local DateTime with zero seconds.
        /// </summary>
        public DateTime Data
        {
            get => data;
            set
            {
                if (DateTime.Equals(data, value))
                {
                    return;
                }
                data = value;
                OnPropertyChanged(nameof(Data));
            }
        }
        /// <summary>
        /// Done sets this to null when the end-date picker is hidden, so a hidden picker means the
        /// reminder has no end date.
        /// </summary>
        public DateTime? EndDateValue
        {
            get => endDateValue;
            set
            {
                if (Nullable.Equals(endDateValue, value))
                {
                    return;
                }
                endDateValue = value;
                OnPropertyChanged(nameof(EndDateValue));
            }
        }
        public string EndDateInput
        {
            get => endDateInput;
            set
            {
                if (string.Equals(endDateInput, value, StringComparison.Ordinal))
                {
                    return;
                }
                endDateInput = value;
                OnPropertyChanged(nameof(EndDateInput));
            }
        }
        public HealthRemindersModel HealthReminder
        {
            get => healthReminder;
            set
            {
                if (object.Equals(healthReminder, value))
                {
                    return;
                }
                healthReminder = value;
                OnPropertyChanged(nameof(HealthReminder));
            }
        }
        public TimeSpan TimeOfDayChoossen
        {
            get => timeOfDayChoossen;
            set
            {
                if (TimeSpan.Equals(timeOfDayChoossen, value))
                {
                    return;
                }
                timeOfDayChoossen = value;
                OnPropertyChanged(nameof(TimeOfDayChoossen));
            }
        }
        public bool FreqLayoutVisible
        {
            get => freqLayoutVisible;
            set
            {
                if (freqLayoutVisible == value)
                {
                    return;
                }
                freqLayoutVisible = value;
                OnPropertyChanged(nameof(FreqLayoutVisible));
            }
        }
        public bool FreqLayoutNotVisible
        {
            get => freqLayoutNotVisible;
            set
            {
                if (freqLayoutNotVisible == value)
                {
                    return;
                }
                freqLayoutNotVisible = value;
                OnPropertyChanged(nameof(FreqLayoutNotVisible));
            }
        }
        public int HealthReminderFrequencySelected
        {
            get => healthReminderFrequencySelected;
            set
            {
                if (healthReminderFrequencySelected == value)
                {
                    return;
                }
                healthReminderFrequencySelected = value;
                OnPropertyChanged(nameof(HealthReminderFrequencySelected));
            }
        }
        public bool IsHidden
        {
            get => isHidden;
            set
            {
                if (isHidden == value)
                {
                    return;
                }
                isHidden = value;
                OnPropertyChanged(nameof(IsHidden));
            }
        }
        /// <summary>
        /// Set true whenever a frequency is chosen or loaded from an existing reminder.
        /// </summary>
        public bool IsEndDateEnabled
        {
            get => isEndDateEnabled;
            set
            {
                if (isEndDateEnabled == value)
                {
                    return;
                }
                isEndDateEnabled = value;
                OnPropertyChanged(nameof(IsEndDateEnabled));
            }
        }
        public string TimeFormat
        {
            get => timeFormat;
            set
            {
                if (string.Equals(timeFormat, value, StringComparison.Ordinal))
                {
                    return;
                }
                timeFormat = value;
                OnPropertyChanged(nameof(TimeFormat));
            }
        }
        public string VitalSignsAdded
        {
            get => vitalSignsAdded;
            set
            {
                if (string.Equals(vitalSignsAdded, value, StringComparison.Ordinal))
                {
                    return;
                }
                vitalSignsAdded = value;
                OnPropertyChanged(nameof(VitalSignsAdded));
            }
        }
        /// <summary>
        /// When non-empty, a successful Done runs SaveTagging, and the code becomes the vital-sign
        /// vertex type and the DefaultVitalSign passed to VitalSignTags.
        /// </summary>
        public string VitalSignCode
        {
            get => vitalSignCode;
            set
            {
                if (string.Equals(vitalSignCode, value, StringComparison.Ordinal))
                {
                    return;
                }
                vitalSignCode = value;
                OnPropertyChanged(nameof(VitalSignCode));
            }
        }
        /// <summary>
        /// Set with UserCanAct around each remote call; Done and SaveTagging clear it on both
        /// success and failure.
        /// </summary>
        public bool Loading
        {
            get => loading;
            set
            {
                if (loading == value)
                {
                    return;
                }
                loading = value;
                OnPropertyChanged(nameof(Loading));
            }
        }

        public ObservableCollection<string> HealthReminderFrequencySource
        {
            get => healthReminderFrequencySource;
            set
            {
                if (object.Equals(healthReminderFrequencySource, value))
                {
                    return;
                }
                healthReminderFrequencySource = value;
                OnPropertyChanged(nameof(HealthReminderFrequencySource));
            }
        }
        
        /// <summary>
        /// The only property stored through the base SetProperty, so its notification comes from
        /// the base class rather than this class's event.
        /// </summary>
        public ObservableCollection<object> SelectedData
        {
            get => _selecteddate;
            set
            {
                // ObservableCollection uses reference equality, so a new collection with the same
                // contents still counts as a change.
                if (object.Equals(SelectedData, value))
                {
                    return;
                }
                SetProperty(ref _selecteddate, value);
            }
        }
        /// <summary>
        /// Also notifies the TextUnfocused name, so bindings fetch that command again after the
        /// frequency text changes.
        /// </summary>
        public string FreqencyPickerSelectedValue
        {
            get => FreqPickerVal;
            set
            {
                if (string.Equals(FreqPickerVal, value, StringComparison.Ordinal))
                {
                    return;
                }
                // This class's own PropertyChanged is the one the page listens to (the base's SetProperty raises the base's).
                FreqPickerVal = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(TextUnfocused));
            }
        }
        public string FreqPickerValue
        {
            get => freqPickerValue;
            set
            {
                if (string.Equals(freqPickerValue, value, StringComparison.Ordinal))
                {
                    return;
                }
                freqPickerValue = value;
                OnPropertyChanged(nameof(FreqPickerValue));
            }
        }
        public string ReminderId
        {
            get => reminderId;
            set
            {
                if (string.Equals(reminderId, value, StringComparison.Ordinal))
                {
                    return;
                }
                reminderId = value;
                OnPropertyChanged(nameof(ReminderId));
            }
        }

        /// <summary>
        /// Each read builds a new Command; running it saves and then goes back to the previous page
        /// on success.
        /// </summary>
        public ICommand DoneHealthReminderCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(async () =>
                 {
                     await Done(true);
                 });
            }
        }
        /// <summary>
        /// The command parameter is ignored; running it copies EndDatePickerVisibility into
        /// ShowEndDatePicker.
        /// </summary>
        public ICommand ShowHideEndDatePicker
        {
            get
            {
                return new Microsoft.Maui.Controls.Command((object item) =>
                {
                    {
                        ShowNHide();
                    }
                });
            }
        }

        public ICommand ShowHideFreqLayoutCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(() =>
                {
                    {
                        ShowHideFreqLayout();
                    }
                });
            }
        }

        /// <summary>
        /// Opens the frequency popup through OpenDone.
        /// </summary>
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

        /// <summary>
        /// Saves if needed, then opens the VitalSignTags page for the reminder.
        /// </summary>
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
        /// With an empty title nothing happens. Without a ReminderId it first runs Done(false),
        /// which creates the reminder but stays on the page; the lookup below then sets ReminderId,
        /// so a later Done updates this reminder instead of creating another one.
        /// </summary>
        private async Task SetTaggedIn()
        {
            if (!string.IsNullOrEmpty(TitleValue))
            {
                if(string.IsNullOrEmpty(ReminderId))
                {
                    await Done(false);
                }

                // CreateReminderNew returns only a bool, so the new reminder's id is found by
                // matching title and note among the reminders this call returns. If several
                // reminders share the same title and note, Find takes the first. A reminder whose
                // id is already known is found by that id.
                var reminders = (await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByNotificationDateNew(CurrentAccountId, 1))
                .ToList()
                .Find(x => string.IsNullOrEmpty(ReminderId) ? x.Name == TitleValue && x.Note==NoteValue : x.Id.ToString() == ReminderId);
                if (reminders!=null)
                {
                    // Keeps the found id, so later saves and tagging use this reminder.
                    ReminderId = reminders.Id.ToString();
                    var combinedDate = new DateTime(Data.Year, Data.Month, Data.Day, TimeOfDayChoossen.Hours, TimeOfDayChoossen.Minutes, 0, DateTimeKind.Local);
                    if (reminders!=null)
                    {
                        // Passes the reminder id, its start moment (Data's day at the chosen hour
                        // and minute, local, zero seconds) and the vital sign code to preselect.
                        await _navigationService.NavigateAsync("VitalSignTags", new Prism.Navigation.NavigationParameters
                    {
                        { "VSType", "HealthReminder" },
                        { "VSTypeId", reminders.Id.ToString() },
                        { "CreatedOn", new DateTime(Data.Year, Data.Month, Data.Day, TimeOfDayChoossen.Hours, TimeOfDayChoossen.Minutes, 0, DateTimeKind.Local) },
                        { "DefaultVitalSign",VitalSignCode }
                    });
                    }
                }
            }
            
        }

        /// <summary>
        /// Sets IsTextFocus from whether frequency text exists; being a plain field, the page sees
        /// the value only when it reads it.
        /// </summary>
        private void Unfocused()
        {
            if(!string.IsNullOrEmpty(FreqencyPickerSelectedValue))
            {
                IsTextFocus = true;
            }
            else
            {
                IsTextFocus = false;
            }
        }
        /// <summary>
        /// async void, so callers continue before the popup finishes opening.
        /// </summary>
        private async void OpenDone()
        {
                IsTextFocus = true;
                await popupNavigation.NavigateAsync("PopUpHealthReminder");
            
        }
        /// <summary>
        /// Copies EndDatePickerVisibility into ShowEndDatePicker.
        /// </summary>
        public void ShowNHide()
        {
            if (EndDatePickerVisibility == false)
            {
                ShowEndDatePicker = false;
            }
            else
            {
                ShowEndDatePicker = true;
            }
        }
        /// <summary>
        /// Shows the chosen-value layout first, then opens the frequency popup.
        /// </summary>
        public void ShowHideFreqLayout()
        {
            FreqLayoutVisible = false;
            FreqLayoutNotVisible = true;
            OpenDone();
        }
        /// <summary>
        /// True while the current UTC time is earlier than Data, false once Data has passed.
        /// </summary>
        private bool OnTimerTick()
        {
             if (DateTime.UtcNow < Data)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// Builds a ReminderModelNew from the form and creates or updates it; with isSave true and
        /// a positive response it also runs SaveTagging when a vital sign code is set and then goes
        /// back with LoadData and OverViewReload flags.
        /// </summary>
        private async Task Done(bool isSave)
        {
            AppCenterHelper.AddTrackEvent("Done button Clicked From Add Health Reminder");
            Loading = true;
            // Blocks further actions while the request runs; both the success path and the catch
            // set it back to true.
            UserCanAct = false;
            // Flags reminder notifications for refresh before the request, whatever its result.
            CacheStorageHelper.RefreshReminderNotification = true;
            // -1 marks that no frequency was picked, so no repeat frequency is built below.
            long num = -1;
            string frequencyUnit = string.Empty;
            // A new FrequencyUnit is the fallback when nothing was picked, leaving frequencyUnit
            // empty because it matches none of the ids below.
            FrequencyUnit unit = new FrequencyUnit();
            if (SelectedData != null)
            {
                // Element 0 is the count; Convert.ToInt32 accepts a number or numeric string, e.g.
                // 2.
                num = Convert.ToInt32(SelectedData[0]);
                unit = SelectedData[1] as FrequencyUnit;
            }

            // Reverse of the mapping in OnNavigatedTo: id 1, 2 and 3 give the unit text Week,
            // Month and Year. Example: [2, month unit] gives a frequency of 2 and "Month".
            if (unit.FrequencyId == 1)
            {
                frequencyUnit = "Week";
            }
            else if (unit.FrequencyId == 2)
            {
                frequencyUnit = "Month";
            }
            else if (unit.FrequencyId == 3)
            {
                frequencyUnit = "Year";
            }


            // Every reminder saved here carries a single tag with name and value HealthReminder.
            List<Tag> tags = new List<Tag>()
                {
                    new Tag()
                    {
                        Name = "HealthReminder",
                        Value = "HealthReminder"
                    }
                };

            // A hidden end-date picker clears both end-date values, so the reminder is saved with
            // no end date.
            if (EndDatePickerVisibility)
            {
                IsEndDateEnabled = true;
            }
            else
            {
                EndDateValue = null;
                EndDateInput = null;
            }
            if (num != -1)
            {
                frequency = new RepeatFrequencyNew() { FrequencyNumber = num, FrequencyUnit = frequencyUnit };
            }

            DateTime? endDate;
            if (EndDateValue != null)
            {
                endDate = EndDateValue;
            }
            else
            {
                endDate = null;
            }
            
                // One daily time with hour and minute as unpadded strings: 09:05 gives Hh "9" and
                // Mm "5".
                timesLocal = new List<ReminderTimesLocal>()
            {
                new ReminderTimesLocal()
                {
                    Hh=TimeOfDayChoossen.Hours.ToString(),
                    Mm=TimeOfDayChoossen.Minutes.ToString(),
                }
            };
            // CurrentAccountId must parse as a Guid; this parse runs before the try below. A blank
            // or whitespace-only note is sent as an empty string, and the title doubles as the
            // notification message.
            var reminder = new ReminderModelNew()
            {
                AccountId = Guid.Parse(CurrentAccountId),
                Name = TitleValue,
                StartDate = new DateTime(Data.Year, Data.Month, Data.Day, TimeOfDayChoossen.Hours, TimeOfDayChoossen.Minutes, 0, DateTimeKind.Local),
                Note = string.IsNullOrWhiteSpace(NoteValue) ? string.Empty : NoteValue,
                Category = "Health",
                RepeatFrequency = frequency,
                Tags = tags.ToArray(),
                EndDate = endDate,
                ReminderTimesLocal = timesLocal.ToArray(),
                 NotificationTitle = "Fendavo Health Reminder",
                 NotificationMessage=TitleValue
            };
            try
            {
                bool response;
                // Only an exactly empty ReminderId creates; any other value must parse as a Guid
                // and selects the reminder to update.
                if (ReminderId == string.Empty)
                {
                    response = await ServiceManager.Instance.ReminderService.CreateReminderNew(reminder);
                }
                else
                {
                    reminder.Id = Guid.Parse(ReminderId);
                    response = await ServiceManager.Instance.ReminderService.UpdateReminderByReminderIdNew(reminder);
                }
                // A false response or isSave false skips tagging and navigation and leaves the
                // page open with loading cleared.
                if (response && isSave)
                {

                    if (!string.IsNullOrEmpty(VitalSignCode))
                    {
                        await SaveTagging();
                    }
                    // The flags ask the previous page to reload its data and overview.
                    await _navigationService.GoBackAsync(new Prism.Navigation.NavigationParameters
                            {
                                {"LoadData",true },
                                {"OverViewReload",true }
                            });
                }
                UserCanAct = true;
                Loading = false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "AddHealthReminderViewModel", "Done");
                Loading = false;
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Records the reminder in the object graph: it finds the reminder's id, creates user,
        /// reminder and vital-sign vertices, and only if that succeeds creates the connections
        /// between them. Any failure is logged and the busy flags are reset.
        /// </summary>
        private async Task SaveTagging()
        {
            try
            {
                // Same lookup as SetTaggedIn, so ReminderId points at the first title-and-note
                // match, or stays on the reminder already known, before the reminder vertex and
                // connections use it.
                var reminders = (await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByNotificationDateNew(CurrentAccountId, 1))
                .ToList()
                .Find(x => string.IsNullOrEmpty(ReminderId) ? x.Name == TitleValue && x.Note == NoteValue : x.Id.ToString() == ReminderId);
                if (reminders != null)
                {
                    ReminderId = reminders.Id.ToString();
                }

                // Account basics supply the email address stored on the user vertex.
                var emailaddress = await _authService.GetCurrentAccountBasicsAsync();
                UserCanAct = false;
                Loading = true;
                ObjectReferencesServiceModel objectReferencesServiceModel = new ObjectReferencesServiceModel();

                List<Vertex> vertexs = new List<Vertex>();
                List<Objectproperty> lo = new List<Objectproperty>();
                Objectproperty op = new Objectproperty();
                Vertex vt = new Vertex();

                //User
                vt.vertexId = CacheStorageHelper.SelectedProfileId();
                vt.vertexType = "User";
                vt.createdOn = DateTime.Now;

                op.propertyKey = "Email";
                op.propertyValue = emailaddress.EmailAddress;
                lo.Add(op);

                vt.objectProperties = lo.ToArray();
                vertexs.Add(vt);

                //HealthReminder
                vt = new Vertex();
                vt.vertexId = ReminderId;
                vt.vertexType = "HealthReminder";
                vt.createdOn = new DateTime(Data.Year, Data.Month, Data.Day, TimeOfDayChoossen.Hours, TimeOfDayChoossen.Minutes, 0, DateTimeKind.Local);

                // Reusing the list is possible because ToArray copied its items into the previous
                // vertex.
                lo.Clear();
                op = new Objectproperty();
                op.propertyKey = "Time";
                op.propertyValue = DateTime.Now.ToString();
                lo.Add(op);

                vt.objectProperties = lo.ToArray();            
                
                vertexs.Add(vt);

                //VitalSign Vertex
                Dictionary<string, string> _vitalSigns = new Dictionary<string, string>();

                // A new Guid each call, so every save creates a separate vital-sign vertex; the
                // dictionary keeps it under the code for the connection step.
                Guid vitalSignId = Guid.NewGuid();
                _vitalSigns.Add(VitalSignCode, vitalSignId.ToString());

                vt = new Vertex();
                vt.vertexId = vitalSignId.ToString();
                // The raw code is the vertex type; the VitalSign property holds what
                // VitalSignsModel.VitalSignCode returns for it.
                vt.vertexType = VitalSignCode;
                vt.createdOn = new DateTime(Data.Year, Data.Month, Data.Day, TimeOfDayChoossen.Hours, TimeOfDayChoossen.Minutes, 0, DateTimeKind.Local); ;

                lo.Clear();
                op = new Objectproperty();
                op.propertyKey = "VitalSign";
                op.propertyValue = VitalSignsModel.VitalSignCode(VitalSignCode);
                lo.Add(op);

                vt.objectProperties = lo.ToArray();
                vertexs.Add(vt);


                objectReferencesServiceModel.vertices = vertexs.ToArray();

var correctjson = JsonConvert.SerializeObject(objectReferencesServiceModel);

                // Connections are built only after the vertices were accepted, since they refer to
                // the ids just sent.
                if (await ServiceManager.Instance.ObjectReferencesService.CreateObjectsReferences(objectReferencesServiceModel))
                {
                    ObjectsConnectionsModel objectsConnectionsModel = new ObjectsConnectionsModel();                    

                    List<Vertexconnectionobject> _v = new List<Vertexconnectionobject>();
                    Vertexconnectionobject _con = new Vertexconnectionobject();
                    // Gets back the Guid generated above for this code.
                    _vitalSigns.TryGetValue(VitalSignCode, out string _vitalsignid);

                    // Links user to vital sign, vital sign to reminder, and user to reminder.
                    _con = new Vertexconnectionobject();
                    _con.vertexId = CacheStorageHelper.SelectedProfileId();
                    _con.connectedVertexId = _vitalsignid;
                    _v.Add(_con);

                    _con = new Vertexconnectionobject();
                    _con.vertexId = _vitalsignid;
                    _con.connectedVertexId = ReminderId;
                    _v.Add(_con);

                    _con = new Vertexconnectionobject();
                    _con.vertexId = CacheStorageHelper.SelectedProfileId();
                    _con.connectedVertexId = ReminderId;
                    _v.Add(_con);

                    objectsConnectionsModel.vertexConnectionObjects = _v.ToArray();


                    var correctjson1 = JsonConvert.SerializeObject(objectsConnectionsModel);
                    await ServiceManager.Instance.ObjectReferencesService.CreateObjectsConnections(objectsConnectionsModel);
                }
                UserCanAct = true;
                Loading = false;
            }
            catch (Exception ex)
            {
                UserCanAct = true;
                Loading = false;
                AppCenterHelper.TrackCrashes(ex, "AddHealthReminderViewModel", "SaveTagging");

            }
        }



        private async Task SetAlarms(Guid id)
        {
           
        }
        
        /// <summary>
        /// Holds a label text with change notification; the internal setter lets only code in this
        /// assembly change it.
        /// </summary>
        public class PickerCascading : INotifyPropertyChanged
        {
            private string labelText;
            public event PropertyChangedEventHandler PropertyChanged;
            /// <summary>
            /// CallerMemberName fills in the calling member's name when no name is passed.
            /// </summary>
            void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = "")
            {
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
                }
            }

            public string LabelText
            {
                get => labelText;
                internal set
                {
                    if (string.Equals(labelText, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    labelText = value;
                    OnPropertyChanged(nameof(LabelText));
                }
            }
        }
    }
}
