/*
 * Drives a two-tab form for adding either a medicine or an appointment to one stage of an IVF
 * treatment plan. IsMedicineFlag picks the tab that Save acts on, and each tab writes through a
 * different service: medicines through MedicineService and appointments as reminders through
 * ReminderService. OnNavigatedTo must run first. It loads the plan's stages into Phase from the
 * TreatmentPlanID parameter, fills the frequency list, and picks the starting tab from the
 * DeepLinkLoad, Tab and id parameters. StoreMedicine is shared by Save and SetReminder and records
 * the created MedicineId, so later saves update that record instead of creating another. After a
 * successful save, the user either goes back with ReturnFromMedication set or gets a cleared form
 * for another entry.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Prism.Navigation;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using IO.Swagger.Model;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.Globalization;

namespace Fendavo.Mobile.Views.IVF.Medications
{
    /// <summary>
    /// Properties notify through the PropertyChanged event declared here. Most setters compare
    /// first and return early, so assigning an equal value raises nothing.
    /// </summary>
    public class IVFMedicationsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        IFilePickerService _imagePickerService;

        private readonly ITranslator translator1;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CurrentUserId is read once from the cached selected profile. Every medicine and
        /// appointment saved later uses it, so switching profiles needs a new view model.
        /// </summary>
        public IVFMedicationsViewModel(INavigationService navigation, IFilePickerService imagePickerService, ITranslator translator) : base(navigation)
        {
            _imagePickerService = imagePickerService;
            translator1 = translator;
            CurrentUserId = CacheStorageHelper.SelectedProfileId();
        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this with no
        /// argument.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when the value is equal by object.Equals, so bound
        /// views are not refreshed for a no-op assignment.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (object.Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Preview of the picked image. UploadMedeicineImage sets it from the picked file stream
        /// after rewinding it.
        /// </summary>
        private ImageSource _imageSourceStream;

        public ImageSource ImageSourceStream
        {
            get => _imageSourceStream;
            set
            {
                if (Equals(_imageSourceStream, value))
                {
                    return;
                }
                _imageSourceStream = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to true once an image has been picked and previewed. It is reset to false when the
        /// user chooses to add another medicine.
        /// </summary>
        private bool _isImageUploaded;

        public bool IsImageUploaded
        {
            get => _isImageUploaded;
            set
            {
                if (_isImageUploaded == value)
                {
                    return;
                }

                _isImageUploaded = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the server id of the medicine being edited. While it is empty, StoreMedicine
        /// creates a medicine. Once set, StoreMedicine updates that medicine by this id.
        /// </summary>
        private string _medicineId;

        public string MedicineId
        {
            get => _medicineId;
            set
            {
                if (string.Equals(_medicineId, value))
                {
                    return;
                }

                _medicineId = value;
                OnPropertyChanged();
            }
        }

        private bool _showBackButton = true;

        public bool ShowBackButton
        {
            get => _showBackButton;
            set
            {
                if (_showBackButton == value)
                {
                    return;
                }

                _showBackButton = value;
                OnPropertyChanged();
            }
        }

        private bool _loading;

        public bool Loading
        {
            get => _loading;
            set
            {
                if (_loading == value)
                {
                    return;
                }

                _loading = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Typed view of SelectedMedicineItem. Its Id is sent as the StageId tag and as stageID to
        /// the reminder page, so it must be a Stage before StoreMedicine runs.
        /// </summary>
        private Fendavo.Mobile.Services.IVFServices.Stage _selectedMedicineObject;

        private Fendavo.Mobile.Services.IVFServices.Stage SelectedMedicineObject
        {
            get => _selectedMedicineObject;
            set
            {
                if (Equals(_selectedMedicineObject, value))
                {
                    return;
                }

                _selectedMedicineObject = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to true while OnNavigatedTo reads reminder times passed back as HasSetNewAlarams.
        /// </summary>
        private bool _isReminderEdited;

        public bool IsReminderEdited
        {
            get => _isReminderEdited;
            set
            {
                if (_isReminderEdited == value)
                {
                    return;
                }

                _isReminderEdited = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Comma-separated reminder times built in OnNavigatedTo, for example "8:0,20:30".
        /// StoreMedicine checks that it is non-empty before adding the MedicineReminder tag.
        /// </summary>
        private string _reminders;

        public string Reminders
        {
            get => _reminders;
            set
            {
                if (string.Equals(_reminders, value))
                {
                    return;
                }

                _reminders = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Reminder id passed back under the ReminderId key. It becomes the MedicineReminder tag
        /// value when Reminders is also non-empty.
        /// </summary>
        public string ReminderIdForMedicine;

        private object _selectedMedicineItem;
        /// <summary>
        /// Picker binding. The stored object is cast to Stage, so a non-Stage value such as
        /// string.Empty leaves SelectedMedicineObject null.
        /// </summary>
        public object SelectedMedicineItem
        {
            get => _selectedMedicineItem;
            set
            {
                if (Equals(_selectedMedicineItem, value))
                    return;

                SetProperty(ref _selectedMedicineItem, value);
                // "as" gives null instead of throwing when the item is not a Stage.
                SelectedMedicineObject = value as Fendavo.Mobile.Services.IVFServices.Stage;
            }
        }

        private Fendavo.Mobile.Services.IVFServices.Stage _selectedAppointmentObject;

        private Fendavo.Mobile.Services.IVFServices.Stage SelectedAppointmentObject
        {
            get => _selectedAppointmentObject;
            set
            {
                if (Equals(_selectedAppointmentObject, value))
                {
                    return;
                }

                _selectedAppointmentObject = value;
                OnPropertyChanged();
            }
        }

        private object _selectedAppointmentItem;
        /// <summary>
        /// Same pattern as SelectedMedicineItem for the appointment tab. Save reads
        /// SelectedAppointmentObject for the Phases and StageId tags.
        /// </summary>
        public object SelectedAppointmentItem
        {
            get => _selectedAppointmentItem;
            set
            {
                if (Equals(_selectedAppointmentItem, value))
                    return;

                SetProperty(ref _selectedAppointmentItem, value);
                SelectedAppointmentObject = value as Fendavo.Mobile.Services.IVFServices.Stage;
            }
        }

        /// <summary>
        /// The plan whose Id matches the TreatmentPlanID parameter. Its Stages fill Phase.
        /// </summary>
        private Fendavo.Mobile.Services.IVFServices.TreatmentPlan _treatmentPlanLocalObject;

        public Fendavo.Mobile.Services.IVFServices.TreatmentPlan TreatmentPlanLocalObject
        {
            get => _treatmentPlanLocalObject;
            set
            {
                if (Equals(_treatmentPlanLocalObject, value))
                {
                    return;
                }

                _treatmentPlanLocalObject = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Tab highlight for the appointment tab. #43BFB5 marks the active tab and #888888 the
        /// inactive one, and the two colors are swapped whenever the tab changes.
        /// </summary>
        private Color _appoinmentSelected = Color.FromArgb("#888888");
        public Color appoinmentSelected
        {
            get => _appoinmentSelected;
            set
            {
                if (Equals(_appoinmentSelected, value))
                {
                    return;
                }

                _appoinmentSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts with the active color because IsMedicineFlag starts true.
        /// </summary>
        private Color _medicineSelected = Color.FromArgb("#43BFB5");
        public Color medicineSelected
        {
            get => _medicineSelected;
            set
            {
                if (Equals(_medicineSelected, value))
                {
                    return;
                }

                _medicineSelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// OnNavigatedTo sets this at its end to 1 for the appointment tab and 0 for the medicine
        /// tab.
        /// </summary>
        private int _selectedTabViewIndex;

        public int SelectedTabViewIndex
        {
            get => _selectedTabViewIndex;
            set
            {
                if (_selectedTabViewIndex == value)
                {
                    return;
                }

                _selectedTabViewIndex = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Only the date part is used. Save combines it with SelectedAppointmentTime into the
        /// reminder start.
        /// </summary>
        private DateTime _selectedAppointmentDate = DateTime.Now;

        public DateTime SelectedAppointmentDate
        {
            get => _selectedAppointmentDate;
            set
            {
                if (_selectedAppointmentDate.Equals(value))
                {
                    return;
                }

                _selectedAppointmentDate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Profile id string. Save parses it with Guid.Parse, so a value that is not a GUID throws
        /// there and is caught by Save.
        /// </summary>
        public string CurrentUserId;

        /// <summary>
        /// 24-hour hours:minutes pattern for time display.
        /// </summary>
        string _timeFormat = "HH:mm";

        public string TimeFormat

        {
            get => _timeFormat;
            set
            {
                if (_timeFormat == value)
                    return;
                _timeFormat = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Initial value is the time of day when the view model was built. Hours and Minutes feed
        /// both ReminderTimesLocal and the start date. Seconds are dropped.
        /// </summary>
        TimeSpan _selectedAppontmentTime = DateTime.Now.TimeOfDay;

        public TimeSpan SelectedAppointmentTime
        {
            get => _selectedAppontmentTime;
            set
            {
                if (_selectedAppontmentTime.Equals(value))
                {
                    return;
                }

                _selectedAppontmentTime = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Stages of the selected treatment plan, shown in both the medicine and appointment
        /// pickers.
        /// </summary>
        ObservableCollection<Fendavo.Mobile.Services.IVFServices.Stage> _phase;

        public ObservableCollection<Fendavo.Mobile.Services.IVFServices.Stage> Phase
        {
            get => _phase;
            set
            {
                if (Equals(_phase, value))
                {
                    return;
                }

                _phase = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Cleared after an appointment is saved, but it is not included in the reminder model.
        /// </summary>
        private string _emailAddress;

        public string EMailAddress
        {
            get => _emailAddress;
            set
            {
                if (string.Equals(_emailAddress, value))
                {
                    return;
                }

                _emailAddress = value;
                OnPropertyChanged();
            }
        }

        private string _appointmentPhaseSelected;

        public string AppointmentPhaseSelected
        {
            get => _appointmentPhaseSelected;
            set
            {
                if (string.Equals(_appointmentPhaseSelected, value))
                {
                    return;
                }

                _appointmentPhaseSelected = value;
                OnPropertyChanged();
            }
        }

        private string _medicinePhaseSelected;

        public string MedicinePhaseSelected
        {
            get => _medicinePhaseSelected;
            set
            {
                if (string.Equals(_medicinePhaseSelected, value))
                {
                    return;
                }

                _medicinePhaseSelected = value;
                OnPropertyChanged();
            }
        }

        private string _notes;

        public string Notes
        {
            get => _notes;
            set
            {
                if (string.Equals(_notes, value))
                {
                    return;
                }

                _notes = value;
                OnPropertyChanged();
            }
        }

        private string _appointmentTitle;

        public string AppointmentTitle
        {
            get => _appointmentTitle;
            set
            {
                if (string.Equals(_appointmentTitle, value))
                {
                    return;
                }

                _appointmentTitle = value;
                OnPropertyChanged();
            }
        }

        private string _medicineName;

        public string MedicineName
        {
            get => _medicineName;
            set
            {
                if (string.Equals(_medicineName, value))
                {
                    return;
                }

                _medicineName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Display names for each frequency enum value, in enum order. The selected index maps to
        /// the value sent by StoreMedicine.
        /// </summary>
        private ObservableCollection<string> _medicineFrequencySource = new ObservableCollection<string>();

        public ObservableCollection<string> MedicineFrequencySource
        {
            get => _medicineFrequencySource;
            set
            {
                if (Equals(_medicineFrequencySource, value))
                {
                    return;
                }

                _medicineFrequencySource = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// -1 means no frequency is chosen. GetMedicineFrequency and the add-more reset both set it
        /// to -1.
        /// </summary>
        private int _medicineFrequencySelected;

        public int MedicineFrequencySelected
        {
            get => _medicineFrequencySelected;
            set
            {
                if (_medicineFrequencySelected == value)
                {
                    return;
                }

                _medicineFrequencySelected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Starts as "mg", but the add-more reset sets it to an empty string rather than back to
        /// "mg".
        /// </summary>
        private string _unitOfMeasurement = "mg";

        public string UnitOfMeasurement
        {
            get => _unitOfMeasurement;
            set
            {
                if (string.Equals(_unitOfMeasurement, value))
                {
                    return;
                }

                _unitOfMeasurement = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sent unchanged as the medicine's Dosage.
        /// </summary>
        private long _doseValue;

        public long DoseValue
        {
            get => _doseValue;
            set
            {
                if (_doseValue == value)
                {
                    return;
                }

                _doseValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Sent as StartDate. Its time of day is also passed as the initial reminder time to
        /// SetMedicineReminder.
        /// </summary>
        private DateTime _selectedStartDate = DateTime.Now;

        public DateTime SelectedStartDate
        {
            get => _selectedStartDate;
            set
            {
                if (DateTime.Equals(_selectedStartDate, value))
                {
                    return;
                }

                _selectedStartDate = value;
                OnPropertyChanged();
            }
        }

        private DateTime _selectedEndDate = DateTime.Now;

        public DateTime SelectedEndDate
        {
            get => _selectedEndDate;
            set
            {
                if (DateTime.Equals(_selectedEndDate, value))
                {
                    return;
                }

                _selectedEndDate = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Decides which branch Save runs: true saves a medicine and false saves an appointment.
        /// </summary>
        private bool _isMedicineFlag = true;

        public bool IsMedicineFlag
        {
            get => _isMedicineFlag;
            set
            {
                if (_isMedicineFlag == value)
                    return;

                _isMedicineFlag = value;
                OnPropertyChanged();
            }
        }

        private Action<bool> _appointmentTap;

        public Action<bool> AppointmentTap
        {
            get => _appointmentTap;
            set
            {
                if (Equals(_appointmentTap, value))
                {
                    return;
                }

                _appointmentTap = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Marks that the page opened on the appointment side. OnNavigatedTo turns it into
        /// SelectedTabViewIndex 1.
        /// </summary>
        private bool _isDeeplinkAppointmentTap;

        public bool IsDeeplinkAppointmentTap
        {
            get => _isDeeplinkAppointmentTap;
            set
            {
                if (_isDeeplinkAppointmentTap == value)
                {
                    return;
                }

                _isDeeplinkAppointmentTap = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Plan id taken from navigation. It is sent as the TreatmentId tag and parsed as a Guid
        /// for the reminder page.
        /// </summary>
        private string _treatmentPlanID;

        private string TreatmentPlanID
        {
            get => _treatmentPlanID;
            set
            {
                if (string.Equals(_treatmentPlanID, value))
                {
                    return;
                }

                _treatmentPlanID = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read builds a new Command. Running it switches Save to appointments and swaps the
        /// tab colors.
        /// </summary>
        public ICommand IsAppointmentTapped
        {
            get
            {
                return new Command(() =>
                {
                    IsMedicineFlag = false;
                    appoinmentSelected = Color.FromArgb("#43BFB5");
                    medicineSelected = Color.FromArgb("#888888");
                });
            }
        }

        /// <summary>
        /// Reverse of IsAppointmentTapped: selects the medicine side and its highlight.
        /// </summary>
        public ICommand IsMedicineTapped
        {
            get
            {
                return new Command(() =>
                {
                    IsMedicineFlag = true;
                    medicineSelected = Color.FromArgb("#43BFB5");
                    appoinmentSelected = Color.FromArgb("#888888");
                });
            }
        }

        public ICommand SkipCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await Skip();
                });
            }
        }

        /// <summary>
        /// Goes back with ReturnFromMedication set, the same parameter a successful save sends when
        /// the user continues.
        /// </summary>
        async Task Skip()
        {
            var navigationParams = new NavigationParameters();
            navigationParams.Add("ReturnFromMedication", true);
            await _navigationService.GoBackAsync(navigationParams);
        }

        public ICommand SaveCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await Save();
                });
            }
        }

        /// <summary>
        /// Only one kind of entry is saved per call, chosen by IsMedicineFlag. Loading is cleared
        /// on every path, including exceptions, which are reported through AppCenterHelper.
        /// </summary>
        async Task Save()
        {
            // Medicine has been tapped
            if (IsMedicineFlag)
            {
                try
                {
                    Loading = true;
                    // StoreMedicine returns false on a failed create or update. Then no alert is
                    // shown and only Loading is reset.
                    var response = await StoreMedicine();
                    if(response == true)
                    {
                        // DisplayAlert returns true for the accept button (IVFContinue) and false
                        // for AddMore.
                        if (await Application.Current.MainPage.DisplayAlert("Fendavo", "Medication done successfully", translator1.GetTranslation("IVFContinue"), translator1.GetTranslation("AddMore")))
                        {
                            var navigationParams = new NavigationParameters();
                            navigationParams.Add("ReturnFromMedication", true);
                            await _navigationService.GoBackAsync(navigationParams);
                        }
                        else
                        {
                            // Clears the medicine form for another entry. The id reset matters
                            // most, because it makes the next StoreMedicine create a new medicine
                            // instead of overwriting this one.
                            IsImageUploaded = false;
                            // Assigns a new collection holding the same stages. This raises
                            // PropertyChanged for Phase, so pickers bound to it receive a fresh
                            // instance.
                            Phase = new ObservableCollection<Fendavo.Mobile.Services.IVFServices.Stage>(Phase);
                            MedicineName = string.Empty;
                            MedicineId = string.Empty;
                            // String.Empty is not a Stage, so this also sets
                            // SelectedMedicineObject to null. A stage must be chosen again before
                            // the next save.
                            SelectedMedicineItem = string.Empty;
                            // -1 maps to frequency 0 in StoreMedicine.
                            MedicineFrequencySelected = -1;
                            DoseValue = 0;
                            UnitOfMeasurement = string.Empty;
                            SelectedStartDate = DateTime.Now;
                            SelectedEndDate = DateTime.Now;
                        }
                    }


                    Loading = false;
                }
                catch (Exception exception)
                {
                    Loading = false;
                    AppCenterHelper.TrackCrashes(exception, "IVFMedicationsViewModel", "Save");
                }
            }
            else
            {
                //Appointment has been tapped

                try
                {
                    Loading = true;
                    // Tags link the reminder to its phase name, treatment plan and stage. If no
                    // stage is selected, SelectedAppointmentObject is null, the property access
                    // throws, and the catch below handles it.
                    var tagsList = new List<Fendavo.Mobile.Services.RemindersServices.Tag> {
                    new Services.RemindersServices.Tag{ Name = "Phases", Value = SelectedAppointmentObject.Name},
                    new Services.RemindersServices.Tag{ Name= "TreatmentId", Value= TreatmentPlanID },
                    new Services.RemindersServices.Tag{ Name= "StageId", Value=SelectedAppointmentObject.Id.ToString() }
                 };

                    var reminderTimesLocalList = new List<Fendavo.Mobile.Services.RemindersServices.ReminderTimesLocal>();
                    reminderTimesLocalList.Add(new Fendavo.Mobile.Services.RemindersServices.ReminderTimesLocal
                    {
                        Hh = this.SelectedAppointmentTime.Hours.ToString(),
                        Mm = this.SelectedAppointmentTime.Minutes.ToString()
                    });

                    var timetimes = reminderTimesLocalList;
                    // Builds the local wall-clock time from the picked date and time, then
                    // converts it to UTC. For example, 14:30 picked on a device at UTC+2 becomes
                    // 12:30 UTC.
                    var startDate = new DateTime(SelectedAppointmentDate.Year, SelectedAppointmentDate.Month, SelectedAppointmentDate.Day, SelectedAppointmentTime.Hours, SelectedAppointmentTime.Minutes, 0, DateTimeKind.Local).ToUniversalTime();

                    // RepeatFrequency is null and there is one time entry, so the reminder is a
                    // single occurrence. A blank Notes is sent as an empty string.
                    var reminderFunctionalityModelNew = new Fendavo.Mobile.Services.RemindersServices.ReminderModelNew
                    {
                        AccountId = Guid.Parse(CurrentUserId),
                        Name = AppointmentTitle,
                        StartDate = startDate,
                        Note = string.IsNullOrWhiteSpace(Notes) ? string.Empty : Notes,
                        Category = "Health",
                        RepeatFrequency = null,
                        ReminderTimesLocal = timetimes.ToArray(),
                        NotificationTitle = "Fendavo IVF Reminder",
                        NotificationMessage = AppointmentTitle,
                        Tags = tagsList.ToArray()
                    };
                    if (reminderFunctionalityModelNew != null)
                    {
                        // Only a result of exactly true counts as success. Any other result skips
                        // the alert and the reset, and only Loading is cleared.
                        var savedReminder = await ServiceManager.Instance.ReminderService.CreateReminderNew(reminderFunctionalityModelNew);
                        if (savedReminder is true)
                        {
                            // Same continue/add-more choice as the medicine branch, with a
                            // translated success message.
                            if (await Application.Current.MainPage.DisplayAlert("Fendavo", translator1.GetTranslation("AppointmentSuccess"), translator1.GetTranslation("IVFContinue"), translator1.GetTranslation("AddMore")))
                            {
                                var navigationParams = new NavigationParameters();
                                navigationParams.Add("ReturnFromMedication", true);
                                await _navigationService.GoBackAsync(navigationParams);
                            }
                            else
                            {
                                // Clears the appointment form. The new Phase collection is raised
                                // as changed, and SelectedAppointmentItem as an empty string nulls
                                // SelectedAppointmentObject.
                                Phase = new ObservableCollection<Fendavo.Mobile.Services.IVFServices.Stage>(Phase);
                                AppointmentTitle = string.Empty;
                                SelectedAppointmentItem = string.Empty;
                                SelectedAppointmentDate = DateTime.Now;
                                Notes = string.Empty;
                                // A default TimeSpan resets the picker to 00:00.
                                SelectedAppointmentTime = new TimeSpan();
                                EMailAddress = string.Empty;
                            }

                            Loading = false;
                        }

                    }
                    else
                    {
                        Loading = false;
                        await Application.Current.MainPage.DisplayAlert("Fendavo", "Appointment values can't be empty", translator1.GetTranslation("Ok"));
                    }

                    Loading = false;
                }
                catch (Exception exception)
                {
                    Loading = false;
                    AppCenterHelper.TrackCrashes(exception, "IVFMedicationsViewModel", "Save");
                }
            }
        }

        public List<string> ExtractEmails(string emails)
        {
            if (!string.IsNullOrWhiteSpace(emails))
            {
                // The top-level suffix must be 2 to 6 letters. IgnoreCase lets the uppercase
                // classes match lowercase input.
                var rgx = new Regex(@"[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,6}", RegexOptions.IgnoreCase);
                var mathces = rgx.Match(emails);
                var matchEmailsList = new List<string>();
                while (mathces.Success)
                {
                    if (!matchEmailsList.Contains(mathces.Value))
                    {
                        matchEmailsList.Add(mathces.Value);
                    }

                    mathces = mathces.NextMatch();
                }

                return matchEmailsList;
            }

            return new List<string>();
        }

        /// <summary>
        /// Rebuilds MedicineFrequencySource from the frequency enum and resets the selection.
        /// Failures are reported through AppCenterHelper and leave whatever the list already holds.
        /// </summary>
        void GetMedicineFrequency()
        {
            try
            {
                // Enum.GetValues returns values sorted by their underlying number, so list index i
                // is the i-th smallest enum value.
                var medicineFrequencyList = Enum.GetValues(typeof(FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum)).Cast<FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum>().ToList();

                var ci = System.Globalization.CultureInfo.CurrentUICulture;
                // Display names come from the Translations resource for the current UI culture,
                // keyed by each enum member's name.
                var rm = new ResourceManager(typeof(Fendavo.Mobile.TranslationResources.Translations));

                // Cleared first, so repeated navigation to this page does not duplicate entries.
                MedicineFrequencySource.Clear();

                foreach (var medicineF in medicineFrequencyList)
                {
                    // ResourceManager.GetString returns null when a key is missing, and that null
                    // is then added as an entry.
                    MedicineFrequencySource.Add(rm.GetString(medicineF.ToString(), ci));
                }

                MedicineFrequencySelected = -1;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "IVFMedicationsViewModel", "GetMedicineFrequency");
            }
        }

        /// <summary>
        /// Handles navigation parameters in a fixed order, so later blocks win: id overrides
        /// DeepLinkLoad and Tab, and the final tab choice overrides the Tab value. Any exception is
        /// swallowed, and the method still adds ClassName and calls the base.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // Any string under DeepLinkLoad selects the appointment side. The value itself is
                // not read further.
                if(parameters != null && parameters.ContainsKey("DeepLinkLoad"))
                {
                    var _load = parameters["DeepLinkLoad"] as string;
                    if(_load != null && _load is not null)
                    {
                        IsMedicineFlag = false;
                        appoinmentSelected = Color.FromArgb("#43BFB5");
                        medicineSelected = Color.FromArgb("#888888");
                        IsDeeplinkAppointmentTap = true;
                    }
                }

                // Parameter passed back with a reminder model. Its times are rebuilt into
                // Reminders as "h:m" pairs joined by commas.
                if (parameters != null && parameters.ContainsKey("HasSetNewAlarams"))
                {
                    var reminderResponse = parameters["HasSetNewAlarams"] as Fendavo.Mobile.Services.RemindersServices.ReminderModelNew;

                    if(reminderResponse != null)
                    {
                        this.Reminders = string.Empty;

                        var count = 0;

                        var remindersCount = string.Empty;

                        // Reminders is emptied above and then appended once per time, so a second
                        // return replaces rather than extends the list.
                        foreach(var reminder in reminderResponse.ReminderTimesLocal)
                        {
                            this.IsReminderEdited = true;

                            count++;

                            var addedString = reminder.Hh + ":" + reminder.Mm;

                            // Only the last time gets no trailing comma. For example, times 8:0
                            // and 20:30 give "8:0," then "20:30", so Reminders is "8:0,20:30".
                            if (count == reminderResponse.ReminderTimesLocal.ToList().Count)
                            {
                                remindersCount = addedString;
                            }
                            else
                            {
                                remindersCount = addedString + ",";
                            }
                            
                            this.Reminders += remindersCount;
                        }
                    }       
                }

                // Stored for StoreMedicine, which adds it as the MedicineReminder tag when
                // Reminders is also set.
                if (parameters != null && parameters.ContainsKey("ReminderId"))
                {
                    var reminderid = parameters["ReminderId"] as string;

                    if (reminderid != null)
                    {
                        this.ReminderIdForMedicine = reminderid;
                    }
                }

                // Every branch here sets ShowBackButton to true. A false ComingFromSettingsPage
                // value leaves it unchanged, and it starts true.
                if (parameters != null && parameters.ContainsKey("ComingFromSettingsPage"))
                {
                    var value = parameters["ComingFromSettingsPage"];

                    if (value is bool)
                    {
                        var boolValue = (bool)value; 

                        if(boolValue == true)
                        {
                            ShowBackButton = true;
                        }
                    }
                    else
                    {
                        ShowBackButton = true;
                    }
                    
                }
                else
                {
                    ShowBackButton = true;
                }

                // When UserGoingBack is true, the page goes back at once with State set. The
                // remaining parameters are still processed after the await.
                if (parameters != null && parameters.ContainsKey("UserGoingBack"))
                {
                    var value = parameters["UserGoingBack"];
                    if (value is bool)
                    {
                        var boolValue = (bool)value;
                        if (boolValue == true)
                        {
                            var navigationParams = new NavigationParameters();
                            navigationParams.Add("State", true);
                            // This await runs before the plan is loaded, so Phase is still filled
                            // even though the page is leaving.
                            await _navigationService.GoBackAsync(navigationParams);
                        }
                    }
                }


                // The id is stored before loading, so TreatmentPlanID is set even if fetching
                // plans fails.
                if (parameters != null && parameters.ContainsKey("TreatmentPlanID"))
                {
                    var value = parameters["TreatmentPlanID"];

                    var _TreatmentPlanId = value as string;
                    if (_TreatmentPlanId != null)
                    {
                        this.TreatmentPlanID = _TreatmentPlanId;

                        // Fetches all plans and picks the one with the matching id. A null result
                        // leaves Phase unchanged.
                        var treatmentPlans = await ServiceManager.Instance.IVFService.GetTreatmentsPlans();

                        if(treatmentPlans != null)
                        {
                            var respond = new ObservableCollection<Fendavo.Mobile.Services.IVFServices.TreatmentPlan>(treatmentPlans);
                            // The Guid Id is compared through ToString, so the parameter must be
                            // in the default hyphenated lowercase GUID format to match.
                            this.TreatmentPlanLocalObject = respond.Where(otr => otr.Id.ToString() == _TreatmentPlanId).FirstOrDefault();
                            this.Phase = new ObservableCollection<Fendavo.Mobile.Services.IVFServices.Stage>(TreatmentPlanLocalObject.Stages);
                        }
                        
                    }
                }


                // Only an int value counts. For example, Tab 2 sets index 2 here, but the final
                // block resets it to 0 unless a deep-link appointment flag is set.
                if (parameters != null && parameters.ContainsKey("Tab"))
                {
                    var value = parameters["Tab"];
                    if (value is int)
                    {
                        var intTabValue = (int)value;
                        SelectedTabViewIndex = intTabValue;
                        // Tab 1 (the IVF page's Appointments marker) opens the appointment side
                        // as a deep link does, so the tab chosen last stays 1.
                        if (intTabValue == 1)
                        {
                            IsAppointmentTapped.Execute(null);
                            IsDeeplinkAppointmentTap = true;
                        }
                    }
                }

                // Runs after DeepLinkLoad and Tab, so an id overrides them. 1 selects medicine and
                // any other int selects appointment, each with its tab colors and deep-link flag.
                if (parameters != null && parameters.ContainsKey("id"))
                {
                    var value = parameters["id"];
                    if (value is int intValue)
                    {
                        if (intValue == 1)
                        {
                            IsMedicineFlag = true;
                            medicineSelected = Color.FromArgb("#43BFB5");
                            appoinmentSelected = Color.FromArgb("#888888");
                            IsDeeplinkAppointmentTap = false;
                        }
                        else
                        {
                            IsMedicineFlag = false;
                            appoinmentSelected = Color.FromArgb("#43BFB5");
                            medicineSelected = Color.FromArgb("#888888");
                            IsDeeplinkAppointmentTap = true;
                        }
                    }
                }


                // Runs on every navigation to this page, which also clears any chosen frequency.
                GetMedicineFrequency();

                // Opening from a notification or the Appointments marker shows the appointment tab, otherwise the medicine tab
                if (IsDeeplinkAppointmentTap is true)
                {
                    SelectedTabViewIndex = 1;
                }
                else
                {
                    SelectedTabViewIndex = 0;
                }
            }
            catch (Exception)
            {
                // ignored
            }

            // Added outside the try, so it runs even when parameter handling threw.
            parameters.Add("ClassName", this);

            base.OnNavigatedTo(parameters);
        }

        /// <summary>
        /// Tells the next page not to send the user to the dashboard, and passes this view model as
        /// ClassName.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            parameters.Add("UserGoingBackTakeUserToDashBoard", false);
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Get full saved image url
        /// </summary>
        public string MedicineImage
        {
            get => _medicineImage;
            set
            {
                if (string.Equals(_medicineImage, value)) return;
                _medicineImage = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Add an image to a medicine command
        /// </summary>
        public ICommand AddMedicineImage => new Command(async () => await UploadMedeicineImage());

        /// <summary>
        /// Upload image for a medicine
        /// </summary>
        private async Task UploadMedeicineImage()
        {
            // Loading stays true while the action sheet, picker and upload run. The catch clears
            // it without reporting the exception.
            try
            {
                Loading = true;
                // The action sheet offers gallery or camera, with a translated Cancel. A null or
                // empty result skips picking.
                var action = await Application.Current.MainPage.DisplayActionSheet("", translator1.GetTranslation("Cancel"), null,
                    translator1.GetTranslation("SelectImage"), translator1.GetTranslation("TakePhoto"));
                if (!string.IsNullOrEmpty(action) && !action.Equals(Fendavo.Mobile.TranslationResources.Translations.Cancel))
                {
                    // Any choice other than the gallery label selects the camera.
                    var type = action == translator1.GetTranslation("SelectImage")
                        ? FilePickerService.TypeEnum.Gallery
                        : FilePickerService.TypeEnum.Camera;
                    // Null means nothing was picked, and the form is then left unchanged.
                    var imageAttachement = await _imagePickerService.SelectPhoto(type);
                    if (imageAttachement != null)
                    {
                        // The picked stream is sent as an octet-stream form part named "image"
                        // with the original file name.
                        var byteContent = new StreamContent(imageAttachement.FileStream);
                        byteContent.Headers.ContentDisposition = new ContentDispositionHeaderValue("form-data")
                        {
                            Name = "image",
                            FileName = imageAttachement.FileName
                        };
                        byteContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
                        // The multipart body is uploaded through the journal cover-image endpoint.
                        // A non-empty returned string becomes MedicineImage, which StoreMedicine
                        // sends as ImageUri.
                        var content = new MultipartFormDataContent { { byteContent, "image" } };
                        var result = await ServiceManager.Instance.PregnancyLocator.JournalsService.UploadPostCoverImage(content);
                        if (!string.IsNullOrWhiteSpace(result))
                        {
                            MedicineImage = result;
                        }

                        // Rewinds the stream after the upload, so the preview reads the image from
                        // its start.
                        imageAttachement.FileStream.Seek(0, SeekOrigin.Begin);
                        // The preview and IsImageUploaded are set whenever a file was picked, even
                        // if the upload returned an empty string.
                        ImageSourceStream = ImageSource.FromStream(() => imageAttachement.FileStream);
                        IsImageUploaded = true;

                    }
                }

                Loading = true;
            }
            catch (Exception)
            {
                Loading = false;
            }

            Loading = false;
        }


        /// <summary>
        /// Returns true after a successful create or update and false otherwise. A missing
        /// SelectedMedicineObject or a failing service call throws to the caller, which Save and
        /// SetReminder each catch.
        /// </summary>
        async Task<bool> StoreMedicine()
        {
            // Every medicine is tagged with its plan and stage, which ties it to one stage of the
            // IVF plan.
            List<Fendavo.Mobile.Services.MedicinesServices.Tag> tags = new List<Services.MedicinesServices.Tag>
            {
                new Services.MedicinesServices.Tag{Name= "TreatmentId", Value= this.TreatmentPlanID},
                new Services.MedicinesServices.Tag{Name= "StageId", Value= this.SelectedMedicineObject.Id.ToString()}
              };
            // A reminder link is added only after the user has set reminder times and a reminder
            // id has been passed back.
            if (!string.IsNullOrEmpty(this.Reminders) && !string.IsNullOrEmpty(this.ReminderIdForMedicine))
            {
                tags.Add(new Services.MedicinesServices.Tag
                {
                    Name = "MedicineReminder",
                    Value = this.ReminderIdForMedicine
                });
            }

            // Frequency index i is sent as i + 1, and no selection (-1) is sent as 0. For example,
            // picking the third entry (index 2) sends 3.
            var medicine = new Fendavo.Mobile.Services.MedicinesServices.Medicine
            {
                Dosage = DoseValue,
                EndDate = SelectedEndDate,
                MedicineFrequency = MedicineFrequencySelected > -1 ? MedicineFrequencySelected + 1 : 0,
                UnitOfMeasurement = UnitOfMeasurement,
                StartDate = SelectedStartDate,
                Name = MedicineName,
                Tags = tags.ToArray(),
                ImageUri = MedicineImage
            };

            if (medicine != null)
            {
                // An empty MedicineId means this medicine has not been stored yet.
                if (string.IsNullOrEmpty(MedicineId))
                {
                    var savedMedicine = await ServiceManager.Instance.MedicineService.CreateMedicineMultipartByAccountId(medicine, CurrentUserId);
                    if (savedMedicine != null)
                    {
                        // Keeping the new id makes later calls, such as Save after SetReminder,
                        // update this record instead of creating a duplicate.
                        MedicineId = savedMedicine.Id.ToString();

                        Loading = false;

                        return true;
                    }

                    return false;
                }

                // Only a result of exactly true counts as a successful update.
                var isSuccess2 = await ServiceManager.Instance.MedicineService.UpdateMedicineByAccountIdAndMedicineId(medicine, CurrentUserId, MedicineId);

                if (isSuccess2 is true)
                {
                    Loading = false;

                    return true;
                }

                return false;
            }

            Loading = false;

            await Application.Current.MainPage.DisplayAlert("Fendavo",  "Medicine values can't be empty" ,translator1.GetTranslation("Ok"));

            return false;
        }

        /// <summary>
        /// Stores the medicine first so that a MedicineId exists, then opens SetMedicineReminder.
        /// OnNavigatedTo reads the HasSetNewAlarams and ReminderId parameters when this page is
        /// shown again. Exceptions are swallowed.
        /// </summary>
        public ICommand SetReminder
        {
            get
            {
                return new Command(async () =>
                {
                    try
                    {
                        // Creates or updates the medicine. On false, nothing navigates.
                        var isSuccess = await this.StoreMedicine();
                        if (isSuccess is true)
                        {
                            var navigationRoute = "SetMedicineReminder";
                            var parameters = new NavigationParameters();
                            // Guid.Parse throws a FormatException for non-GUID ids. The empty
                            // catch below absorbs it and navigation is skipped.
                            parameters.Add("medicineId", Guid.Parse(MedicineId));
                            parameters.Add("reminders", SelectedStartDate.TimeOfDay);
                            parameters.Add("Title", MedicineName);
                            parameters.Add("Category", "Medicine");
                            parameters.Add("stageID", Guid.Parse(SelectedMedicineObject.Id.ToString()));
                            parameters.Add("treatmentID", Guid.Parse(TreatmentPlanID));
                            // Passes the start time of day as the initial reminder time, with the
                            // medicine name as the title and the Medicine category.
                            await this._navigationService.NavigateAsync(navigationRoute, parameters);
                        }

                    }
                    catch (Exception)
                    {

                    }
                });
            }
        }

        /// <summary>
        /// Backing field for MedicineImage, the URL returned by the image upload.
        /// </summary>
        private string _medicineImage;
    }
}
