/*
 * Edits the weekday-and-time schedule of one reminder tied to a medicine and sends it to the
 * reminder service. OnNavigatedTo first reads the medicine, stage and treatment IDs, the title,
 * the category and the time format from the navigation parameters. GetReminders then fetches the
 * account's reminders for that category, picks the one tagged with the medicine ID, and fills the
 * seven day flags and the Reminders time list. The user toggles days and adds or removes times
 * through the commands. Save turns those flags and times into a ReminderModelNew, then creates,
 * updates or deletes the stored reminder and navigates back. UserCanAct is lowered while a load or
 * a save is in flight.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.RemindersServices;
using Microsoft.Maui.Controls;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.Medicines
{
    /// <summary>
    /// Raises its own PropertyChanged event through OnPropertyChanged. Every setter below compares
    /// against the stored value first and returns early when they are equal, so assigning the same
    /// value fires no notification.
    /// </summary>
    public class SetMedicineReminderViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Looks up the localized alert title, message and button text that Save shows when no day
        /// or no time is chosen.
        /// </summary>
        private readonly ITranslator translator1;
        private readonly IAuthService _authService;
        private readonly IAlarmService _alarmService;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When propertyName is omitted, CallerMemberName fills it with the calling member's name.
        /// The setters here pass names explicitly, and the day and list setters also raise a change
        /// for a command property alongside their own.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Stores the value and raises PropertyChanged only when Equals reports a difference from
        /// the current storage, and returns whether a change happened. For example, setting 5 over
        /// 5 returns false and notifies nothing.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value)) return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Hands the navigation service to the base class, where Save later reaches it as
        /// _navigationService to go back.
        /// </summary>
        public SetMedicineReminderViewModel(INavigationService navigation,
            IAuthService authService,
            IAlarmService alarmService,
            ITranslator translator) : base(navigation)
        {
            this._authService = authService;
            this.translator1 = translator;
            this._alarmService = alarmService;
            // The account is read once from the cached selected profile. Save later parses it with
            // Guid.Parse, so a value that is not a GUID throws there and ends in Save's catch
            // block.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        }


        /// <summary>
        /// Starts true. GetReminders and Save set it false while they await the service, and set it
        /// back to true when they finish or fail.
        /// </summary>
        private bool _userCanAct = true;
        public bool UserCanAct
        {
            get => _userCanAct;
            set
            {
                if (_userCanAct == value)
                    return;

                _userCanAct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the reminder times shown for editing, each carrying a TimeOfDay and the display
        /// format string. GetReminders clears and refills it in place, AddAnotherTime appends to
        /// it, DeleteReminder removes from it, and Save reads every entry into the times it sends.
        /// </summary>
        private ObservableCollection<Reminder> _Reminders = new ObservableCollection<Reminder>();
        public ObservableCollection<Reminder> Reminders
        {
            get => _Reminders;
            set
            {
                if (Equals(_Reminders, value)) return;

                _Reminders = value;
                OnPropertyChanged(nameof(DeleteReminderCommand));
                OnPropertyChanged(nameof(Reminders));
            }
        }

        /// <summary>
        /// This is one of seven day flags, one per weekday, and each setter also raises a change
        /// for its matching Select...Command property. GetReminders sets the flags from the stored
        /// schedule, and Save maps each true flag to a RepeatWeekDay.
        /// </summary>
        private bool _isMondaySelected;

        public bool IsMondaySelected
        {
            get => _isMondaySelected;
            set
            {
                if (_isMondaySelected == value) return;

                _isMondaySelected = value;
                OnPropertyChanged(nameof(SelectMondayCommand));
                OnPropertyChanged(nameof(IsMondaySelected));
            }
        }

        private bool _isTuesdaySelected;
        public bool IsTuesdaySelected
        {
            get => _isTuesdaySelected;
            set
            {
                if (_isTuesdaySelected == value) return;

                _isTuesdaySelected = value;
                OnPropertyChanged(nameof(SelectTuesdayCommand));
                OnPropertyChanged(nameof(IsTuesdaySelected));
            }
        }

        private bool _isWednesdaySelected;
        public bool IsWednesdaySelected
        {
            get => _isWednesdaySelected;
            set
            {
                if (_isWednesdaySelected == value) return;

                _isWednesdaySelected = value;
                OnPropertyChanged(nameof(SelectWednesdayCommand));
                OnPropertyChanged(nameof(IsWednesdaySelected));
            }
        }

        private bool _isThursdaySelected;
        public bool IsThursdaySelected
        {
            get => _isThursdaySelected;
            set
            {
                if (_isThursdaySelected == value) return;

                _isThursdaySelected = value;
                OnPropertyChanged(nameof(SelectThursdayCommand));
                OnPropertyChanged(nameof(IsThursdaySelected));
            }
        }

        private bool _isFridaySelected;
        public bool IsFridaySelected
        {
            get => _isFridaySelected;
            set
            {
                if (_isFridaySelected == value) return;

                _isFridaySelected = value;
                OnPropertyChanged(nameof(SelectFridayCommand));
                OnPropertyChanged(nameof(IsFridaySelected));
            }
        }

        private bool _isSaturdaySelected;
        public bool IsSaturdaySelected
        {
            get => _isSaturdaySelected;
            set
            {
                if (_isSaturdaySelected == value) return;

                _isSaturdaySelected = value;
                OnPropertyChanged(nameof(SelectSaturdayCommand));
                OnPropertyChanged(nameof(IsSaturdaySelected));
            }
        }

        private bool _isSundaySelected;
        public bool IsSundaySelected
        {
            get => _isSundaySelected;
            set
            {
                if (_isSundaySelected == value) return;

                _isSundaySelected = value;
                OnPropertyChanged(nameof(SelectSundayCommand));
                OnPropertyChanged(nameof(IsSundaySelected));
            }
        }

        /// <summary>
        /// Id of the stored reminder matched to this medicine. It is set by GetReminders or after a
        /// create in Save, used for update and delete, and passed back on navigation.
        /// </summary>
        private Guid _reminderId;
        public Guid ReminderId
        {
            get => _reminderId;
            set
            {
                if (_reminderId == value) return;

                _reminderId = value;
                OnPropertyChanged(nameof(ReminderId));
            }
        }

        private Guid _medicineId;

        public Guid MedicineId
        {
            get => _medicineId;
            set
            {
                if (_medicineId == value) return;

                _medicineId = value;
                OnPropertyChanged(nameof(MedicineId));
            }
        }

        private Guid _treatmentID;
        public Guid TreatmentID
        {
            get => _treatmentID;
            set
            {
                if (_treatmentID == value) return;

                _treatmentID = value;
                OnPropertyChanged(nameof(TreatmentID));
            }
        }

        private Guid _stageID;

        public Guid StageID
        {
            get => _stageID;
            set
            {
                if (_stageID == value) return;

                _stageID = value;
                OnPropertyChanged(nameof(StageID));
            }
        }

        private string _title;

        public string Title
        {
            get => _title;
            set
            {
                if (_title == value) return;

                _title = value;
                OnPropertyChanged(nameof(Title));
            }
        }

        /// <summary>
        /// Format string copied into each new Reminder entry. It defaults to 24-hour "HH:mm" and
        /// switches to 12-hour "hh:mm tt" when the incoming reminders parameter contains AM or PM.
        /// </summary>
        private string _timeFormat = "HH:mm";

        public string TimeFormat
        {
            get => _timeFormat;
            set
            {
                if (_timeFormat == value) return;

                _timeFormat = value;
                OnPropertyChanged(nameof(TimeFormat));
            }
        }

        /// <summary>
        /// Becomes true once GetReminders finds a reminder tagged with this medicine. Save then
        /// updates or deletes that reminder instead of creating a new one.
        /// </summary>
        public bool IsMedicineReminderAvailable;

        /// <summary>
        /// Sent to the service both to filter reminders and as the category of the saved model. The
        /// value "Medicine" also selects the tag name and notification title used in Save.
        /// </summary>
        private string Category;

        /// <summary>
        /// Passed as the saved reminder's end date. When it is null, the model is sent without an
        /// end date.
        /// </summary>
        public DateTime? EndDate;

        private string _currentAccountId;
        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (_currentAccountId == value) return;

                _currentAccountId = value;
                OnPropertyChanged(nameof(CurrentAccountId));
            }
        }
        /// <summary>
        /// Each getter builds a new Command, so every read returns a different instance. Each day
        /// command only flips its own flag.
        /// </summary>
        public ICommand SelectSundayCommand => new Command(() => { IsSundaySelected = !IsSundaySelected; });
        public ICommand SelectMondayCommand => new Command(() => { IsMondaySelected = !IsMondaySelected; });
        public ICommand SelectTuesdayCommand => new Command(() => { IsTuesdaySelected = !IsTuesdaySelected; });
        public ICommand SelectWednesdayCommand => new Command(() => { IsWednesdaySelected = !IsWednesdaySelected; });
        public ICommand SelectThursdayCommand => new Command(() => { IsThursdaySelected = !IsThursdaySelected; });
        public ICommand SelectFridayCommand => new Command(() => { IsFridaySelected = !IsFridaySelected; });
        public ICommand SelectSaturdayCommand => new Command(() => { IsSaturdaySelected = !IsSaturdaySelected; });
        /// <summary>
        /// Appends one more editable time entry through AddAnotherTime.
        /// </summary>
        public ICommand AddAnotherTimeCommand => new Command(() => { AddAnotherTime(); });
        /// <summary>
        /// Receives the Reminder entry to remove as the command parameter.
        /// </summary>
        public ICommand DeleteReminderCommand => new Command<Reminder>(DeleteReminder);
        /// <summary>
        /// Runs Save inside an async lambda. Save catches its own exceptions, so none reach the
        /// command.
        /// </summary>
        public ICommand SubmitCommand => new Command(async () => { await Save(); });

        /// <summary>
        /// Loads the stored schedule for this medicine. It depends on CurrentAccountId, Category
        /// and MedicineId being set first, which OnNavigatedTo does before calling it.
        /// </summary>
        private async Task GetReminders()
        {
            try
            {
                // UserCanAct is set back to true at the end of the try block, or after a failure.
                UserCanAct = false;

                // Fetches every reminder for the account and category. The match to this medicine
                // is made locally below.
                var reminders = await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByCategoryNew(this.CurrentAccountId,
                    this.Category);
                // When the service returns null, the list and the day flags are left as they were.
                if (reminders != null)
                {
                    // Matches on any tag whose value equals the medicine ID, whatever the tag's
                    // name. This finds both the "MedicineId" tag and the category-named tag that
                    // Save writes. If several reminders carry the ID, the first one wins.
                    var medicineReminder = reminders.ToList().FirstOrDefault(s => s.Tags.Any(p => p.Value == this.MedicineId.ToString()));
                    // The list is cleared only after a non-null fetch, so the entries are replaced
                    // rather than appended to.
                    this.Reminders.Clear();
                    if (medicineReminder != null)
                    {
                        ReminderId = medicineReminder.Id;
                        IsMedicineReminderAvailable = true;
                        var repeatfre = medicineReminder.RepeatFrequency.RepeatWeekDays;
                        // An empty weekday array leaves all day flags at their current values
                        // instead of clearing them.
                        if (repeatfre.Length != 0)
                        {
                            IsMondaySelected = repeatfre.Any(str => str.Name == "Monday");
                            IsTuesdaySelected = repeatfre.Any(str => str.Name == "Tuesday");
                            IsWednesdaySelected = repeatfre.Any(str => str.Name == "Wednesday");
                            IsThursdaySelected = repeatfre.Any(str => str.Name == "Thursday");
                            IsFridaySelected = repeatfre.Any(str => str.Name == "Friday");
                            IsSaturdaySelected = repeatfre.Any(str => str.Name == "Saturday");
                            IsSundaySelected = repeatfre.Any(str => str.Name == "Sunday");
                        }

                        // Each stored time becomes one entry. The hour and minute strings are
                        // parsed as integers, so Hh "08" and Mm "30" give 08:30:00. A non-numeric
                        // string throws into the catch below.
                        foreach (var remind in medicineReminder.ReminderTimesLocal.ToList())
                        {
                            this.Reminders.Add(new Reminder
                            {
                                Id = medicineReminder.Id,
                                TimeOfDay = new TimeSpan(int.Parse(remind.Hh), int.Parse(remind.Mm), 0),
                                ReminderTime = TimeFormat
                            });
                        }
                    }
                    else
                    {
                        // No reminder exists yet for this medicine, so a single entry at the
                        // current time of day is offered as a starting point.
                        this.Reminders.Add(new Reminder
                        {
                            TimeOfDay = DateTime.Now.TimeOfDay,
                            ReminderTime = TimeFormat
                        });
                    }
                }
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(SetMedicineReminderViewModel), "GetReminders");
                UserCanAct = true;
            }
        }

        /// <summary>
        /// Reads the parameters in a fixed order: the IDs, time format, title and category must be
        /// set before GetReminders runs, because the fetch and the new entries depend on them. The
        /// method is declared async void, so callers cannot await the load.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                if (parameters != null)
                {
                    if (parameters.ContainsKey("medicineId"))
                    {
                        var medicineId = parameters["medicineId"] as string;
                        // IDs arrive as strings. If an ID is missing, is not a string or is not a
                        // valid GUID, that ID is left unchanged, which is Guid.Empty on a fresh
                        // instance.
                        if (medicineId != null && Guid.TryParse(medicineId, out var Id))
                        {
                            this.MedicineId = Id;
                        }
                    }

                    if (parameters.ContainsKey("stageID"))
                    {
                        var stageId = parameters["stageID"] as string;
                        if (stageId != null && Guid.TryParse(stageId, out var Id))
                        {
                            this.StageID = Id;
                        }
                    }

                    if (parameters.ContainsKey("treatmentID"))
                    {
                        var treatmentId = parameters["treatmentID"] as string;
                        if (treatmentId != null && Guid.TryParse(treatmentId, out var Id))
                        {
                            this.TreatmentID = Id;
                        }
                    }

                    // Only the presence of "AM" or "PM" in the parameter's string form is checked,
                    // to choose the 12-hour format. It is set before GetReminders so the new
                    // entries pick it up.
                    if (parameters.ContainsKey("reminders"))
                    {
                        if (parameters["reminders"].ToString().Contains("AM") ||
                            parameters["reminders"].ToString().Contains("PM"))
                        {
                            TimeFormat = "hh:mm tt";
                        }
                    }

                    if (parameters.ContainsKey("Title"))
                    {
                        // The cast throws InvalidCastException if the value is not a string. The
                        // catch below then logs it, and the remaining setup, including the load,
                        // is skipped.
                        this.Title = (string)parameters["Title"];
                    }

                    if (parameters.ContainsKey("Category"))
                    {
                        this.Category = (string)parameters["Category"];
                    }

                    if (parameters.ContainsKey("EndDate") && this.EndDate.HasValue)
                    {
                        this.EndDate = (DateTime?)parameters["EndDate"];
                    }

                    await GetReminders();
                }

                // Adds this view model under "ClassName" before handing the parameters to the base
                // class.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "SetMedicineReminder", "OnNavigatedTo");
            }
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Leaving the page also passes this view model under "ClassName" to the base
                // class; failures are only logged.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(SetMedicineReminderViewModel), "OnNavigatedFrom");
            }
        }

        /// <summary>
        /// Appends a new entry at the current time of day in the current format. Any error is
        /// ignored.
        /// </summary>
        private async void AddAnotherTime()
        {
            try
            {
                this.Reminders.Add(new Reminder
                {
                    TimeOfDay = DateTime.Now.TimeOfDay,
                    ReminderTime = this.TimeFormat
                });
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Logs a tracking event, then removes the given entry from the list. A failure is logged
        /// rather than thrown.
        /// </summary>
        private void DeleteReminder(Reminder reminder)
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Remove a Reminder Under Medecine");
                this.Reminders.Remove(reminder);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(SetMedicineReminderViewModel), "DeleteReminder");
            }
        }

        /// <summary>
        /// Builds a ReminderModelNew from the current selections. It then creates, updates or
        /// deletes the reminder, or shows an alert, depending on how many days and times are chosen
        /// and whether a reminder already exists.
        /// </summary>
        private async Task Save()
        {
            try
            {
                UserCanAct = false;
                AppCenterHelper.AddTrackEvent("Successfully Add a Reminder Under Medicine");
                var title = string.Empty;
                var fireTime = string.Empty;
                var tag = new List<Tag>();

                // For the Medicine category, the tag holding the medicine ID is named
                // "MedicineId". For any other category, the tag is named after the category itself
                // and the notification title differs. In both cases the message is the page title.
                if (this.Category == "Medicine")
                {
                    tag = new List<Tag>()
                    {
                        new Tag() { Name = "MedicineId", Value = this.MedicineId.ToString() },
                        new Tag() { Name = "StageId", Value = this.StageID.ToString() },
                        new Tag() { Name = "TreatmentId", Value = this.TreatmentID.ToString() }
                    };
                    title = "Fendavo Medicine Reminder";
                    fireTime = this.Title;
                }
                else
                {
                    tag = new List<Tag>()
                    {
                        new Tag() { Name = Category, Value = this.MedicineId.ToString() },
                        new Tag() { Name = "StageId", Value = this.StageID.ToString() },
                        new Tag() { Name = "TreatmentId", Value = this.TreatmentID.ToString() }
                    };
                    title = "Fendavo IVF Reminder";
                    fireTime = this.Title;
                }

                // Weekday numbers run from Sunday as 1 to Saturday as 7. Days are added in
                // Monday-to-Sunday order, so choosing Monday, Friday and Sunday gives [Monday 2,
                // Friday 6, Sunday 1].
                var repeatFrequency = new List<RepeatWeekDay>();

                if (IsMondaySelected)
                {
                    repeatFrequency.Add(new RepeatWeekDay() { Name = "Monday", Number = 2 });
                }

                if (IsTuesdaySelected)
                {
                    repeatFrequency.Add(new RepeatWeekDay() { Name = "Tuesday", Number = 3 });
                }

                if (IsWednesdaySelected)
                {
                    repeatFrequency.Add(new RepeatWeekDay() { Name = "Wednesday", Number = 4 });
                }

                if (IsThursdaySelected)
                {
                    repeatFrequency.Add(new RepeatWeekDay() { Name = "Thursday", Number = 5 });
                }

                if (IsFridaySelected)
                {
                    repeatFrequency.Add(new RepeatWeekDay() { Name = "Friday", Number = 6 });
                }

                if (IsSaturdaySelected)
                {
                    repeatFrequency.Add(new RepeatWeekDay() { Name = "Saturday", Number = 7 });
                }

                if (IsSundaySelected)
                {
                    repeatFrequency.Add(new RepeatWeekDay() { Name = "Sunday", Number = 1 });
                }

                // Hours and minutes are written without zero padding and seconds are dropped. For
                // example, 08:05 becomes Hh "8" and Mm "5".
                List<ReminderTimesLocal> reminderTimesLocals = new List<ReminderTimesLocal>();
                foreach (var ime in this.Reminders)
                {
                    reminderTimesLocals.Add(new ReminderTimesLocal()
                    {
                        Hh = ime.TimeOfDay.Hours.ToString(),
                        Mm = ime.TimeOfDay.Minutes.ToString()
                    });
                }

                RepeatFrequencyNew repeatFrequencyEW = null;
                repeatFrequencyEW = new RepeatFrequencyNew()
                {
                    RepeatWeekDays = repeatFrequency.ToArray(),
                };


                // The page title serves as both the reminder name and the notification message,
                // and the start date is the current time.
                var creationModel = new ReminderModelNew()
                {
                    AccountId = System.Guid.Parse(this.CurrentAccountId),
                    Category = this.Category,
                    Name = this.Title,
                    ReminderTimesLocal = reminderTimesLocals.ToArray(),
                    RepeatFrequency = repeatFrequencyEW,
                    StartDate = DateTime.Now.ToLocalTime(),
                    Tags = tag.ToArray(),
                    EndDate = EndDate,
                    NotificationTitle = title,
                    NotificationMessage = fireTime
                };

                // A create or update happens only when at least one day and at least one time are
                // chosen.
                if (repeatFrequency.Count > 0 && reminderTimesLocals.Count > 0)
                {
                    var response = false;
                    // With no matched reminder, a new one is created. The list is then fetched
                    // again to learn the new reminder's Id, matched the same way as in
                    // GetReminders.
                    if (!IsMedicineReminderAvailable)
                    {
                        response = await ServiceManager.Instance.ReminderService.CreateReminderNew(creationModel);
                        if (response)
                        {
                            var reminders =
                                await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByCategoryNew(
                                    this.CurrentAccountId, this.Category);
                            if (reminders != null)
                            {
                                var medicineReminder = reminders.ToList()
                                    .FirstOrDefault(s => s.Tags.Any(p => p.Value == this.MedicineId.ToString()));
                                ReminderId = medicineReminder.Id;
                            }
                        }
                    }
                    else
                    {
                        // An existing reminder is updated in place under its known Id.
                        creationModel.Id = ReminderId;
                        response =
                            await ServiceManager.Instance.ReminderService.UpdateReminderByReminderIdNew(
                                creationModel);
                    }

                    // On success, navigates back with the saved model and the reminder Id. On a
                    // false response, the page stays open.
                    if (response)
                    {
                        await _navigationService.GoBackAsync(new NavigationParameters()
                        {
                            { "HasSetNewAlarams", creationModel },
                            { "ReminderId", ReminderId.ToString() },
                        });
                    }
                }
                else if (repeatFrequency.Count == 0 && reminderTimesLocals.Count > 0)
                {
                    // Reached when at least one time exists but no day is chosen.
                    await Application.Current.MainPage.DisplayAlert(this.translator1.GetTranslation("Oops"),
                        this.translator1.GetTranslation("SelectAtLeastOneDay"),
                        this.translator1.GetTranslation("Ok"));
                }
                else if (reminderTimesLocals.Count == 0 && repeatFrequency.Count > 0)
                {
                    // Reached when days are chosen but every time entry has been removed.
                    await Application.Current.MainPage.DisplayAlert(this.translator1.GetTranslation("Oops"),
                        this.translator1.GetTranslation("SelectTimeText"),
                        this.translator1.GetTranslation("Ok"));
                }
                else if (IsMedicineReminderAvailable)
                {
                    // Reached when both lists are empty and a stored reminder exists: clearing
                    // everything deletes it, then navigates back with an empty ReminderId. When
                    // both are empty and no reminder is stored, nothing is sent.
                    var isDeleted = await ServiceManager.Instance.ReminderService.DeleteReminderByReminderIdNew(this.CurrentAccountId, ReminderId.ToString());
                    if (isDeleted)
                    {
                        await _navigationService.GoBackAsync(new NavigationParameters()
                        {
                            { "HasNoSetNewAlarams", true },
                            { "ReminderId", string.Empty },
                        });
                    }
                }

                // Re-enabled on every path that does not throw, including the alerts and a false
                // service response.
                UserCanAct = true;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(SetMedicineReminderViewModel), "Save");
                UserCanAct = true;
            }
        }
    }
}
