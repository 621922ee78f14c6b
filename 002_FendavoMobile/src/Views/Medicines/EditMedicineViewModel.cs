/*
 * Edits one existing medicine. OnNavigatedTo loads it from one of several sources: a pending
 * push-notification request id kept in Preferences, a SignalR result, or an archived or ongoing
 * Medicine passed as a navigation parameter. It copies the medicine into ModelItem and the bound
 * properties, then loads reminder times and tagged vital signs. Submit and SetReminder both go
 * through Save, which builds a fresh Medicine from the bound properties, sends it to the medicine
 * service, and updates the linked reminder when the name or end date changed. The frequency picker
 * works by index: the stored frequency minus one on load, and the index plus one on save.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.MedicinesServices;
using Fendavo.Mobile.Services.RemindersServices;
using Fendavo.Mobile.Services.VitalSignsSettings;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.ViewModel;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.TranslationResources;
using System.Resources;
using System.Threading;
using System.Drawing;
using System.Globalization;
using System.Runtime.CompilerServices;
using Prism.Navigation;
using Color = Microsoft.Maui.Graphics.Color;
using Tag = Fendavo.Mobile.Services.MedicinesServices.Tag;
namespace Fendavo.Mobile.Views.Medicines;
/// <summary>
/// Bound properties notify through their own setters. Each setter returns early on an equal value,
/// so re-assigning the same value raises no PropertyChanged event.
/// </summary>
public class EditMedicineViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Properties

    /// <summary>
    /// Starts true. Submit, Duplicate, Remove and SetReminder set it to false while their awaited
    /// work runs and back to true afterwards.
    /// </summary>
    private bool _userCanAct = true;

    private readonly Fendavo.Mobile.IServices.IAuthService _authService;
    private readonly ITranslator translator1;
    /// <summary>
    /// Holds the loaded medicine with its frequency already shifted to a picker index.
    /// RemoveCommand, DuplicateCommand and HistoryCommand hand this instance to their methods,
    /// which write edits into it.
    /// </summary>
    private Medicine _modelItem = new();
    private bool _isOngoingItem;
    private bool _isArchivedItem;
    private bool _isReminderEdited;
    /// <summary>
    /// Filled once in the constructor by GetMedicineFrequency. A list position is the picker index
    /// that MedicineFrequencySelected refers to.
    /// </summary>
    private List<string> _medicineFrequencySource = new(); 
    /// <summary>
    /// A picker index, where -1 means no frequency. Load code sets it to the stored frequency minus
    /// one, and Save sends it plus one.
    /// </summary>
    private int _medicineFrequencySelected;
    private long? _dosage;
    private IFilePickerService _imagePickerService;
    private ImageSource _imageUri;
    private string _reminders;
    private string _currentAccountId;
    private bool _isTooggleEnabled;
    private string _name;
    private string _unitOfMeasurement;
    private string _medicineImage;
    private bool _isImageUploaded;
    private Guid? _medicineId;
    private DateTime? _startDate;
    private DateTime? _endDate;
    /// <summary>
    /// The end date as first loaded. Save compares EndDate with it to decide whether the linked
    /// reminder must be updated.
    /// </summary>
    private DateTime? _oldEndDate;
    private bool _isEndDateVisible;
    private string _endDateInput;
    private readonly IPopupPageNavigation popupNavigation;
    /// <summary>
    /// The name as first loaded. Save compares it with Name, just as it does with _oldEndDate.
    /// </summary>
    public string EditedMedicineName;
    private bool _loading; 
    private string _vitalSignsAdded = string.Empty;
    /// <summary>
    /// Set to true whenever at least one reminder time is appended to Reminders.
    /// </summary>
    public bool IsReminder;
    /// <summary>
    /// The value of the medicine's "MedicineReminder" tag, or the "ReminderId" navigation
    /// parameter. Save attaches it as that tag only when both it and Reminders are non-empty.
    /// </summary>
    public string ReminderIdForMedicine = string.Empty;
    /// <summary>
    /// Maps each tagged vital-sign label to its id, leaving out the "User" label. It stays null
    /// until GetVitalSignsTaggedIn finds at least one tag, and it is passed on to the tag page and
    /// the delete popup.
    /// </summary>
    private Dictionary<string,string> VitalSignsSelectionList;

    public event PropertyChangedEventHandler PropertyChanged;

    #endregion

    #region Constructor
    /// <summary>
    /// The frequency list is built before anything else, so the picker has its items before any
    /// load sets an index. The selected profile id read here is the account used by every service
    /// call below.
    /// </summary>
    public EditMedicineViewModel(INavigationService navigation,IAuthService authService, IFilePickerService imagePickerService, IPopupPageNavigation navigation1, ITranslator translator)
        : base(navigation)
    {
        _authService = authService;
        translator1 = translator;
        _imagePickerService = imagePickerService;
        popupNavigation = navigation1;
        GetMedicineFrequency();
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
    }

    #endregion
    #region Notification event Handlers
    /// <summary>
    /// CallerMemberName supplies the calling property's name. The ModelItem and IsTooggleEnabled
    /// setters instead pass command names explicitly, so that bindings re-read those commands.
    /// </summary>
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
    private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] String propertyName = null)
    {
        // object.Equals gives value equality for boxed value types and nullables, so an unchanged
        // value raises no event.
        if (object.Equals(storage, value))
            return false;

        storage = value;
        OnPropertyChanged(propertyName);
        return true;
    }
    #endregion

    #region Overrides
    /// <summary>
    /// Prism Navigation Event
    /// </summary>
    /// <param name="parameters">Prism Navigation Parameters</param>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        try
        {
            // A request id left by a push notification is cleared before it is used, so it is
            // handled only once even if loading it fails.
            string pushNotificationRequestId = Preferences.Get("PushNotificationRequestId", "");
            if (pushNotificationRequestId != "")
            {
                Preferences.Set("PushNotificationRequestId", "");
                await GetMedicineIdFromReminderId(pushNotificationRequestId);
            }
            
            // A SignalR result loads the medicine by its account and event ids. It marks the item
            // as ongoing and does not set isHandled, so later parameters can still overwrite the
            // loaded values.
            if (parameters != null && parameters.ContainsKey("SignalRResult"))
            { 
                if (parameters["SignalRResult"] is Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel.SignalRResult signalRResult)
                {
                    await GetMedicineDataForSignalR(signalRResult); 
                }  
            }

            int counter = 0;
            // Once set, isHandled stops the later branches from loading a medicine. A "LoadData"
            // bool claims priority even when it is false.
            bool isHandled = false;

            // Any bool value under this key clears the reminder summary. The value itself is not
            // read.
            if (parameters != null && parameters.ContainsKey("HasNoSetNewAlarams"))
            {
                var result = parameters["HasNoSetNewAlarams"];
                if (result is bool hasNoSetNewAlarams)
                {
                    Reminders = string.Empty;
                }
            }

            if (parameters != null && parameters.ContainsKey("VitalSignsAdded"))
            {
                var result = parameters["VitalSignsAdded"] as string;
                if (result != null)
                {
                    VitalSignsAdded = result;
                }
            }

            // Rebuilds the summary from the times returned by the reminder page. It joins raw Hh
            // and Mm strings with ":" and separates entries with "," and no space. For example,
            // times (08,00) and (20,30) give "08:00,20:30". The last entry has no trailing comma
            // because counter then equals the list count.
            if (parameters != null && parameters.ContainsKey("HasSetNewAlarams"))
            { 
                if (parameters["HasSetNewAlarams"] is ReminderModelNew hasSetNewAlarams)
                {
                    Reminders = string.Empty;
                    counter = 0;
                    string appendItem = string.Empty;
                    if (hasSetNewAlarams != null)
                    {
                        // IsReminderEdited and IsReminder are set only inside the loop, so an
                        // empty time list leaves Reminders empty and both flags unchanged.
                        foreach (var hour in hasSetNewAlarams.ReminderTimesLocal)
                        {
                            IsReminderEdited = true;
                            counter = counter + 1;
                            var addedValue = hour.Hh + ":" + hour.Mm;
                            if (counter == hasSetNewAlarams.ReminderTimesLocal.ToList().Count)
                                appendItem = addedValue;
                            else
                                appendItem = addedValue + ",";
                            Reminders = Reminders + appendItem;
                            IsReminder = true;
                        }
                    }
                } 
            }

            // A reminder id returned by the reminder page replaces the one loaded from the
            // medicine's tags. Save later uses it for the "MedicineReminder" tag.
            if (parameters != null && parameters.ContainsKey("ReminderId"))
            { 
                if (parameters["ReminderId"] is string ReminderId)
                {
                    ReminderIdForMedicine = ReminderId;
                } 
            }

            if (parameters != null && parameters.ContainsKey("LoadData"))
            {
                var result = parameters["LoadData"];
                if (result is bool)
                {
                    isHandled = true;
                    bool isDataLoaded = (bool)result;
                    if (isDataLoaded)
                    {
                        // A successful save on a page further on sends this page straight back.
                        // The load and overview-reload flags are forwarded to the page before it.
                        await _navigationService.GoBackAsync(new NavigationParameters() { { "LoadData", true }, { "OverViewReload", true } });
                    }
                } 
            }

            // An archived medicine puts the page in archived mode. Its values are copied the same
            // way as for an ongoing one, but the 1900 end-date check is left out and vital-sign
            // tags are not loaded.
            if (!isHandled && parameters != null && parameters.ContainsKey("Archivedmedicine"))
            {
                var object1 = parameters["Archivedmedicine"];
                if (object1 is Medicine medicine)
                { 
                    isHandled = true;
                    IsOngoingItem = false;
                    IsArchivedItem = true;
                     
                    // ModelItem is a new instance, so the edits that Remove, Duplicate and
                    // HistoryMedicine write into it do not touch the passed medicine. Its
                    // frequency is stored as picker index, for example 3 becomes 2, and null
                    // becomes -1.
                    ModelItem = new Medicine
                    {
                        Id = medicine.Id,
                        StartDate = medicine.StartDate,
                        EndDate = medicine.EndDate,
                        Dosage = medicine.Dosage,
                        MedicineFrequency = medicine.MedicineFrequency == null ? -1 : medicine.MedicineFrequency - 1,
                        UnitOfMeasurement = medicine.UnitOfMeasurement,
                        Name = medicine.Name,
                        ImageUri = medicine.ImageUri,
                        ImageContent = medicine.ImageContent,
                    };
                    Dosage = medicine.Dosage;
                    // The same shift for the picker: a stored frequency of 1 selects index 0, and
                    // a null frequency selects -1.
                    MedicineFrequencySelected = medicine.MedicineFrequency == null ? -1 : (int)medicine.MedicineFrequency - 1;
                    MedicineId = medicine.Id;
                    Dosage = medicine.Dosage;
                    EndDate = medicine.EndDate;
                    Name = medicine.Name;
                    StartDate = medicine.StartDate;
                    UnitOfMeasurement = medicine.UnitOfMeasurement;
                    MedicineImage = medicine.ImageUri;
                    // The snapshot is taken after EndDate is assigned, so it holds the loaded
                    // value exactly.
                    _oldEndDate = EndDate;
                    EditedMedicineName = medicine.Name;
                    // Any non-null end date turns the toggle on here. This raises change events
                    // for both the toggle and EndDateToggleCommand.
                    if (EndDate != null)
                    {
                        this.IsTooggleEnabled = true;
                    }

                    // Only a tag named "MedicineReminder" counts. If tags exist but none has that
                    // name, Reminders keeps whatever value it already had. With null or empty
                    // tags, it shows the translated "NotDefined".
                    if (medicine.Tags != null && medicine.Tags.Length > 0)
                    {
                        Tag medicineReminder = medicine.Tags.ToList().Find(x => x.Name == "MedicineReminder");  
                        if (medicineReminder != null)
                        {
                            ReminderIdForMedicine = medicineReminder.Value;
                            await GetReminderData(medicineReminder.Value);
                        }
                    }
                    else
                    {
                        Reminders = translator1.GetTranslation("NotDefined");
                    }

                    // Inline ImageContent wins and is decoded as base64. Otherwise ImageUri is
                    // tried first as an absolute Uri, using ImageSource's implicit conversion from
                    // Uri. If the Uri constructor throws, ImageUri is decoded as base64 instead.
                    // If that decoding also fails, the exception ends OnNavigatedTo early and
                    // ImageUri is left unset.
                    ImageSource imageSource = null;
                    if (medicine.ImageContent != null)
                    {
                        byte[] Base64Stream = Convert.FromBase64String(medicine.ImageContent);
                        // The factory opens a new MemoryStream over the same decoded bytes on each
                        // call, so the image can be read again.
                        imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                        IsImageUploaded = true;
                    }
                    else if (medicine.ImageContent == null && medicine.ImageUri != null)
                    {
                        try
                        {
                            imageSource = new Uri(medicine.ImageUri);
                        }
                        catch (Exception ex)
                        {
                            byte[] Base64Stream = Convert.FromBase64String(medicine.ImageUri);
                            imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                        }
                        IsImageUploaded = true;
                    }
                    ImageUri = imageSource;
                }
            }

            // An ongoing medicine. This branch runs only when no earlier branch set isHandled.
            if (!isHandled && parameters != null && parameters.ContainsKey("medicine"))
            {
                var object1 = parameters["medicine"];
                if (object1 is Medicine medicne)
                {
                    IsOngoingItem = true;
                    IsArchivedItem = false;
                     
                    ModelItem = new Medicine
                    {
                        Id = medicne.Id,
                        StartDate = medicne.StartDate,
                        EndDate = medicne.EndDate,
                        Dosage = medicne.Dosage,
                        MedicineFrequency = medicne.MedicineFrequency == null ? -1 : medicne.MedicineFrequency - 1,
                        UnitOfMeasurement = medicne.UnitOfMeasurement,
                        Name = medicne.Name,
                        ImageUri = medicne.ImageUri,
                        ImageContent = medicne.ImageContent,
                    };
                    Dosage = medicne.Dosage;
                    MedicineFrequencySelected = medicne.MedicineFrequency == null ? -1 : (int)medicne.MedicineFrequency - 1;
                    MedicineId = medicne.Id;
                    Dosage = medicne.Dosage;
                    EndDate = medicne.EndDate;
                    Name = medicne.Name;
                    StartDate = medicne.StartDate;
                    UnitOfMeasurement = medicne.UnitOfMeasurement;
                    MedicineImage = medicne.ImageUri;
                    _oldEndDate = EndDate;
                    EditedMedicineName = medicne.Name;
                    // An end date of 1 January 1900 at midnight counts as no end date. The toggle
                    // stays off and EndDate is cleared below. _oldEndDate was set before the
                    // clearing, so it keeps the 1900 value, and Save then sees the end date as
                    // changed.
                    if (EndDate != null && EndDate != DateTime.Parse("1/1/1900 12:00:00AM"))
                    {
                        this.IsTooggleEnabled = true;
                    }


                    if (EndDate != null && EndDate == DateTime.Parse("1/1/1900 12:00:00AM"))
                    {
                        EndDate = null;
                    }


                    if (medicne.Tags != null && medicne.Tags.Length > 0)
                    {
                        Tag medicineReminder = medicne.Tags.ToList().Find(x => x.Name == "MedicineReminder");
                        if (medicineReminder != null)
                        { 
                            ReminderIdForMedicine = medicineReminder.Value;
                            await GetReminderData(medicineReminder.Value);
                        } 
                    }
                    else
                    {
                        Reminders = translator1.GetTranslation("NotDefined");
                    }

                    ImageSource imageSource = null;
                    if (medicne.ImageContent != null)
                    {
                        byte[] Base64Stream = Convert.FromBase64String(medicne.ImageContent);
                        imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                        IsImageUploaded = true;
                    }
                    else if (medicne.ImageContent == null && medicne.ImageUri != null)
                    {
                        try
                        {
                            imageSource = new Uri(medicne.ImageUri); 
                        }
                        catch (Exception ex)
                        {
                            byte[] Base64Stream = Convert.FromBase64String(medicne.ImageUri);
                            imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                        }
                        IsImageUploaded = true;
                    }
                    ImageUri = imageSource;

                    // Vital-sign tags are looked up by MedicineId, so this must come after
                    // MedicineId is assigned.
                    await GetVitalSignsTaggedIn();
                }
            }

            // The view model registers itself under "ClassName" before the base handler runs. If
            // parameters is null, this throws and is caught below.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        catch (Exception ex)
        {
            // Any failure above skips every remaining step. It is only recorded through crash
            // tracking, and the page keeps whatever values were already set.
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "OnNavigatedTo");
        }
    }

    /// <summary>
    /// Get Medicine from Reminder Id
    /// </summary>
    /// <param name="pushNotificationRequestId">Id for the medicine reminders</param>
    private async Task GetMedicineIdFromReminderId(string pushNotificationRequestId)
    {
        try
        {
            //First GetOngoinMedicineDetails
            Medicine[] OngoingmedicineResponses = await ServiceManager.Instance.MedicineService.GetMedicinesByAccountId(CurrentAccountId, 0);
            // The two status values (0 and 1) are fetched one after another with the same account.
            Medicine[] archivedmedicineResponses = await ServiceManager.Instance.MedicineService.GetMedicinesByAccountId(CurrentAccountId, 1);
            var allMedicine = OngoingmedicineResponses.Concat(archivedmedicineResponses).ToList();
            // Medicines from both calls (status 0 and 1) are searched together, and the first with
            // any tag value equal to the request id wins. A medicine with null Tags is skipped.
            Medicine medicne = allMedicine.ToList().Where(s => s.Tags != null && s.Tags.Any(p => p.Value == pushNotificationRequestId)).FirstOrDefault();
            // When no medicine carries the request id, nothing is loaded. Unlike the navigation
            // branches, this path sets neither IsOngoingItem nor IsArchivedItem.
            if (medicne != null)
            {  
                // The same copy-and-shift as in OnNavigatedTo. Here any non-null end date enables
                // the toggle, with no 1900 check.
                ModelItem = new Medicine
                {
                    Id = medicne.Id,
                    StartDate = medicne.StartDate,
                    EndDate = medicne.EndDate,
                    Dosage = medicne.Dosage,
                    MedicineFrequency = medicne.MedicineFrequency == null ? -1 : medicne.MedicineFrequency - 1,
                    UnitOfMeasurement = medicne.UnitOfMeasurement,
                    Name = medicne.Name,
                    ImageUri = medicne.ImageUri,
                    ImageContent = medicne.ImageContent,
                };
                Dosage = medicne.Dosage;
                MedicineFrequencySelected = medicne.MedicineFrequency == null ? -1 : (int)medicne.MedicineFrequency - 1;
                MedicineId = medicne.Id;
                Dosage = medicne.Dosage;
                EndDate = medicne.EndDate;
                Name = medicne.Name;
                StartDate = medicne.StartDate;
                UnitOfMeasurement = medicne.UnitOfMeasurement;
                MedicineImage = medicne.ImageUri;
                _oldEndDate = EndDate;
                EditedMedicineName = medicne.Name;
                if (EndDate != null)
                {
                    this.IsTooggleEnabled = true;
                }

                if (medicne.Tags != null && medicne.Tags.Length > 0)
                {
                    Tag medicineReminder = medicne.Tags.ToList().Find(x => x.Name == "MedicineReminder");
                    if (medicineReminder != null)
                    {
                        ReminderIdForMedicine = medicineReminder.Value;
                        // The request id from the notification can match any tag value, but the
                        // reminder summary is loaded from the "MedicineReminder" tag.
                        await GetReminderData(medicineReminder.Value);
                    } 
                }
                else
                {
                    Reminders = translator1.GetTranslation("NotDefined");
                }

                ImageSource imageSource = null;
                if (medicne.ImageContent != null)
                {
                    byte[] Base64Stream = Convert.FromBase64String(medicne.ImageContent);
                    imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                    IsImageUploaded = true;
                }
                else if (medicne.ImageContent == null && medicne.ImageUri != null)
                {
                    try
                    {
                        imageSource = new Uri(medicne.ImageUri);
                    }
                    catch (Exception ex)
                    {
                        byte[] Base64Stream = Convert.FromBase64String(medicne.ImageUri);
                        imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                    }

                    IsImageUploaded = true;
                }
                ImageUri = imageSource;

                await GetVitalSignsTaggedIn();
            }
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "GetMedicineIdFromReminderId");
        }
    }

    /// <summary>
    /// Navigated From
    /// </summary>
    public override void OnNavigatedFrom(INavigationParameters parameters)
    {
        // The entry is added outside the try, so a null parameters object throws straight to the
        // caller and is not tracked.
        parameters.Add("ClassName", this);

        try
        {

            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "OnNavigatedFrom");
        }
    }
    #endregion

    #region INotifyPropertyChanged Property
    public bool UserCanAct
    {
        get { return _userCanAct; }
        set
        {
            if (_userCanAct == value)
                return;

            _userCanAct = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Besides its own change event, the setter raises change events for the three commands whose
    /// lambdas read ModelItem, so bindings fetch fresh command instances.
    /// </summary>
    public Medicine ModelItem
    {
        get { return _modelItem; }
        set
        {
            if (object.Equals(_modelItem, value))
                return;

            _modelItem = value;
            OnPropertyChanged("RemoveCommand");
            OnPropertyChanged("DuplicateCommand");
            OnPropertyChanged("HistoryCommand");
            OnPropertyChanged();
        }
    }
    public bool IsOngoingItem
    {
        get { return _isOngoingItem; }
        set
        {
            if (_isOngoingItem == value)
                return;

            _isOngoingItem = value;
            OnPropertyChanged();
        }
    }

    public bool IsArchivedItem
    {
        get { return _isArchivedItem; }
        set
        {
            if (_isArchivedItem == value)
                return;

            _isArchivedItem = value;
            OnPropertyChanged();
        }
    }

    public bool IsReminderEdited
    {
        get { return _isReminderEdited; }
        set
        {
            if (_isReminderEdited == value)
                return;

            _isReminderEdited = value;
            OnPropertyChanged();
        }
    }

    public List<string> MedicineFrequencySource
    {
        get { return _medicineFrequencySource; }
        set
        {
            if (object.Equals(_medicineFrequencySource, value))
                return;

            _medicineFrequencySource = value;
            OnPropertyChanged();
        }
    }

    public int MedicineFrequencySelected
    {
        get { return _medicineFrequencySelected; }
        set
        {
            if (_medicineFrequencySelected == value)
                return;

            _medicineFrequencySelected = value;
            OnPropertyChanged();
        }
    }

    public long? Dosage
    {
        get { return _dosage; }
        set
        {
            if (_dosage == value)
                return;

            _dosage = value;
            OnPropertyChanged();
        }
    }

    public ImageSource ImageUri
    {
        get { return _imageUri; }
        set
        {
            if (Equals(_imageUri, value))
                return;

            _imageUri = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Compared ordinally, so a case-only change still counts as a change. Three formats reach it:
    /// the navigation summary joined with ",", GetReminderData's "HH:mm" list joined with ", ", and
    /// the translated "NotDefined".
    /// </summary>
    public string Reminders
    {
        get { return _reminders; }
        set
        {
            if (String.Equals(_reminders, value, StringComparison.Ordinal))
                return;

            _reminders = value;
            OnPropertyChanged();
        }
    }

    public string CurrentAccountId
    {
        get { return _currentAccountId; }
        set
        {
            if (String.Equals(_currentAccountId, value, StringComparison.Ordinal))
                return;

            _currentAccountId = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Changing it also notifies EndDateToggleCommand. EndDateToggle reads this flag to decide
    /// whether to show or clear the end date.
    /// </summary>
    public bool IsTooggleEnabled
    {
        get { return _isTooggleEnabled; }
        set
        {
            if (_isTooggleEnabled == value)
                return;

            _isTooggleEnabled = value;
            OnPropertyChanged("EndDateToggleCommand");
            OnPropertyChanged();
        }
    }

    public string Name
    {
        get { return _name; }
        set
        {
            if (String.Equals(_name, value, StringComparison.Ordinal))
                return;

            _name = value;
            OnPropertyChanged();
        }
    }

    public string UnitOfMeasurement
    {
        get { return _unitOfMeasurement; }
        set
        {
            if (String.Equals(_unitOfMeasurement, value, StringComparison.Ordinal))
                return;

            _unitOfMeasurement = value;
            OnPropertyChanged();
        }
    }

    public string MedicineImage
    {
        get { return _medicineImage; }
        set
        {
            if (String.Equals(_medicineImage, value, StringComparison.Ordinal))
                return;

            _medicineImage = value;
            OnPropertyChanged();
        }
    }

    public bool IsImageUploaded
    {
        get { return _isImageUploaded; }
        set
        {
            if (_isImageUploaded == value)
                return;

            _isImageUploaded = value;
            OnPropertyChanged();
        }
    }

    public Guid? MedicineId
    {
        get { return _medicineId; }
        set
        {
            if (_medicineId == value)
                return;

            _medicineId = value;
            OnPropertyChanged();
        }
    }

    public DateTime? StartDate
    {
        get { return _startDate; }
        set
        {
            if (_startDate == value)
                return;

            _startDate = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Nullable. Save sends it only when it is non-null, and SetAlarms copies it into the reminder
    /// even when it is null.
    /// </summary>
    public DateTime? EndDate
    {
        get { return _endDate; }
        set
        {
            if (_endDate == value)
                return;

            _endDate = value;
            OnPropertyChanged();
        }
    }

    public bool IsEndDateVisible
    {
        get { return _isEndDateVisible; }
        set
        {
            if (_isEndDateVisible == value)
                return;

            _isEndDateVisible = value;
            OnPropertyChanged();
        }
    }

    /// <summary>
    /// Save refuses to proceed while the toggle is on and this is null.
    /// </summary>
    public string EndDateInput
    {
        get { return _endDateInput; }
        set
        {
            if (String.Equals(_endDateInput, value, StringComparison.Ordinal))
                return;

            _endDateInput = value;
            OnPropertyChanged();
        }
    }

    public bool Loading
    {
        get { return _loading; }
        set
        {
            if (_loading == value)
                return;

            _loading = value;
            OnPropertyChanged();
        }
    }

    public string VitalSignsAdded
    {
        get { return _vitalSignsAdded; }
        set
        {
            if (String.Equals(_vitalSignsAdded, value, StringComparison.Ordinal))
                return;

            _vitalSignsAdded = value;
            OnPropertyChanged();
        }
    }
    #endregion

    #region Commands
    /// <summary>
    /// Submit Button Command
    /// </summary>
    public ICommand SubmitCommand => new Command(async () => await Submit());

    /// <summary>
    /// Set Medicine Reminder Command
    /// </summary>
    public ICommand SetMedicineReminderCommand => new Command(async () => await SetReminder());

    /// <summary>
    /// Remove Command
    /// </summary>
    public ICommand RemoveCommand => new Command(() => Remove(ModelItem));

    /// <summary>
    /// Duplicate Command
    /// </summary>
    public ICommand DuplicateCommand => new Command(() => Duplicate(ModelItem));

    /// <summary>
    /// History CommandM
    /// </summary>
    public ICommand HistoryCommand => new Command(() => HistoryMedicine(ModelItem));

    /// <summary>
    /// Toggle Command
    /// </summary>
    public ICommand EndDateToggleCommand => new Command(() => EndDateToggle());

    /// <summary>
    /// Add Medicine Image
    /// </summary>
    public ICommand AddMedicineImage => new Command(async () => await UploadMedeicineImage());

    /// <summary>
    /// Set Taggedin Command
    /// </summary>
    public ICommand SetTaggedInCommand => new Command(async () => await SetTaggedIn());

    /// <summary>
    /// SetTagged in for Medicine Journal
    /// </summary>
    /// <returns>Taggedin List</returns>
    private async Task SetTaggedIn()
    {
        // The tracking event is sent before the start-date check, so it is recorded even when
        // nothing opens.
        AppCenterHelper.AddTrackEvent("Set Tag Clicked in Edit Medicine");
        // CreatedOn drops seconds and converts to local time. Nothing opens when no start date is
        // loaded.
        if (StartDate == null)
            return;
        // MedicineId.ToString() gives an empty string when the id is null. The selection
        // dictionary may be null when no tags were found.
        await this._navigationService.NavigateAsync("VitalSignTags", new NavigationParameters()
            {
                {"VSType", "Medicine"},
                {"VSTypeId", MedicineId.ToString()},
                {"CreatedOn", new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day, StartDate.Value.Hour, StartDate.Value.Minute, 0).ToLocalTime()},
                {"VitalSignsSelected", VitalSignsSelectionList },
            });
    }

    /// <summary>
    /// Gte VitalsignsTaggedin
    /// </summary>
    /// <returns>VitalSigns</returns>
    private async Task GetVitalSignsTaggedIn()
    {
        // Looked up by the medicine id string. When nothing comes back, VitalSignsSelectionList
        // and VitalSignsAdded are left as they were.
        var _vTags = await ServiceManager.Instance.ObjectReferencesService.GetVitalSignsTagged(MedicineId.ToString());
        if (_vTags != null && _vTags.Count > 0)
        {
            VitalSignsSelectionList = new Dictionary<string, string>();
            foreach (var item in _vTags)
            {
                // The "User" label is left out of both the dictionary and the summary text.
                if (item.label != "User")
                {
                    // Dictionary.Add throws on a repeated label, which would end the load in the
                    // caller's catch.
                    VitalSignsSelectionList.Add(item.label, item.id);
                }
            }
            // The summary joins labels with "," and no space, in the dictionary's key order. For
            // example, labels Pulse and Weight give "Pulse,Weight".
            VitalSignsAdded = string.Join(",", VitalSignsSelectionList.Keys);
        }
    }


    /// <summary>
    /// Upload Medicine Image
    /// </summary>
    /// <returns>Uploaded medicine image</returns>
    private async Task UploadMedeicineImage()
    {
        try
        {
            AppCenterHelper.AddTrackEvent("Medicine Image Upload Button Clicked in Edit Medcines Page");
            // The sheet has no destructive button and two options. A null or empty result, such as
            // a dismissed sheet, does nothing.
            string result = await Application.Current.MainPage.DisplayActionSheet(string.Empty, translator1.GetTranslation("Cancel"), null, new string[] { translator1.GetTranslation("SelectImage"), translator1.GetTranslation("TakePhoto") });
            // The result is checked against the Translations.Cancel resource, while the options
            // themselves come from translator1.
            if (!string.IsNullOrEmpty(result) && !result.Equals(Translations.Cancel))
            {
                // Only an exact match with the translated "SelectImage" picks the photo library.
                // Any other non-cancel result opens the camera.
                var typeEnum = result == translator1.GetTranslation("SelectImage") ? FilePickerService.TypeEnum.Photos : FilePickerService.TypeEnum.Camera;
                var image = await _imagePickerService.SelectPhoto(typeEnum);
                if (image != null)
                {
                    Loading = true;
                    // The picked file's stream is wrapped directly as a multipart part named
                    // "image", keeping the file's own name.
                    HttpContent fileStreamContent = new StreamContent(image.FileStream);
                    fileStreamContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
                    {
                        Name = "image",
                        FileName = image.FileName
                    };
                    fileStreamContent.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/octet-stream");
                    var multipartContent = new MultipartFormDataContent
                        {
                            { fileStreamContent, "image" }
                        };
                    // The upload goes through the journals service. A blank result keeps the
                    // previous MedicineImage, so Save sends the old reference.
                    var medicineImageUri = await ServiceManager.Instance.PregnancyLocator.JournalsService.UploadPostCoverImage(multipartContent);
                    
                    if (!string.IsNullOrWhiteSpace(medicineImageUri))
                    {
                        MedicineImage = medicineImageUri;
                    }
                    // The upload has read the stream to its end, so it is rewound before it serves
                    // as the preview source. The preview and IsImageUploaded are set even when the
                    // upload returned no URI.
                    image.FileStream.Seek(0, System.IO.SeekOrigin.Begin);
                    ImageUri = ImageSource.FromStream(() => image.FileStream);
                     IsImageUploaded = true;
                    Loading = false;
                }
            }
        }
        catch (Exception ex)
        {
            // Failures here reset the loading flag but are not sent to crash tracking.
            Loading = false;
        }
    }

    /// <summary>
    /// Medicine Save
    /// </summary>
    /// <returns>Medicine Save status</returns>
    private async Task Submit()
    {
        try
        {
            // Interaction is blocked and the spinner shown for the whole save. The notification
            // refresh flag is raised before Save runs, whatever its result.
            UserCanAct = false;
            AppCenterHelper.AddTrackEvent("Save button Clicked in Edit Medicines");
            Loading = true;
            CacheStorageHelper.RefreshMedicineNotification = true;
            if (await Save())
            {  
                // Goes back only when Save returns true. On false, the page stays open with the
                // user's edits.
                await _navigationService.GoBackAsync(new NavigationParameters() { { "LoadData", true }, { "OverViewReload", true } });
            }
            Loading = false;
            UserCanAct = true;
        }
        catch (Exception ex)
        {
            // The catch resets Loading but not UserCanAct.
            Loading = false;
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "Submit");
        }
    }

    /// <summary>
    /// Duplicate method
    /// </summary> 
    public async void Duplicate(Medicine medicine)
    {
        try
        {
            AppCenterHelper.AddTrackEvent("Duplicate button Clicked In Edit Medicine");
            // A missing end date stays missing (the medicines list hands it on as DateTime.MinValue).
            medicine.EndDate = DateTime.TryParse(medicine.EndDate.ToString(), out DateTime enddate) && enddate != DateTime.MinValue ? enddate : null;
            // Edits go into the instance passed in, which is ModelItem when called from the
            // commands. MedicineFrequency is the picker index + 1, as Save sends it.
            medicine.MedicineFrequency = MedicineFrequencySelected + 1;
            // The name comes from the bound property. Unit and dosage are re-assigned from the
            // medicine's own values, so edits made only to the bound Dosage are not carried over.
            medicine.Name = Name;
            medicine.UnitOfMeasurement = medicine.UnitOfMeasurement;
            medicine.Dosage = medicine.Dosage;
            // UserCanAct stays false until the popup navigation call completes.
            UserCanAct = false;
            await popupNavigation.NavigateAsync("DuplicateConfirmationPopup", new NavigationParameters()
            {
                {"MedicineReminder", medicine},
            });
            UserCanAct = true;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "Duplicate");
        }
    }

    /// <summary>
    ///  History Medicine
    /// </summary> 
    /// <param name="medicine">Medicine</param> 
    public async void HistoryMedicine(Medicine medicine)
    {
        AppCenterHelper.AddTrackEvent("History Button Clicked in Edit Medicine");
        try
        {
            // A null medicine returns after the tracking event has been sent, with no popup.
            if (medicine == null)
            {
                return;
            }

            // The end date is copied as it stands, with no MinValue check as in Duplicate. The
            // frequency becomes the picker index plus one.
            medicine.EndDate = this.EndDate;
            medicine.MedicineFrequency = MedicineFrequencySelected + 1;
            medicine.Name = Name;
            medicine.UnitOfMeasurement = medicine.UnitOfMeasurement;
            medicine.Dosage = medicine.Dosage;
            medicine.StartDate = medicine.StartDate;
            if (medicine != null)
            {
                await popupNavigation.NavigateAsync("ConfirmationPopupHistoryMedicine", 
                    new NavigationParameters() { { "MedicineReminder", medicine } });
            }

        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "HistoryMedicine");
        }
    }

    /// <summary>
    /// Remove Medicine
    /// </summary>
    /// <param name="medicine">Medicine</param> 
    public async void Remove(Medicine medicine)
    {
        try
        {
            AppCenterHelper.AddTrackEvent("Delete Button Clicked In Edit Medicine");
            if (medicine == null)
            {
                return;
            }
            // Current end date, frequency and name go into the instance handed to the delete
            // popup.
            medicine.EndDate = this.EndDate;
            medicine.MedicineFrequency = MedicineFrequencySelected;
            medicine.Name = Name;
            medicine.UnitOfMeasurement = medicine.UnitOfMeasurement;
            medicine.Dosage = medicine.Dosage;
            UserCanAct = false;
            // The delete popup also receives the tagged vital signs and an overview-reload flag.
            await popupNavigation.NavigateAsync("DeleteConfirmationPopUp", 
                new NavigationParameters() { { "MedicineReminder", medicine },{ "VitalSignsSelectionList", VitalSignsSelectionList }, { "OverViewReload", true } });
            UserCanAct = true;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "Remove");
        }
    }


    /// <summary>
    /// Medicine Frequency
    /// </summary>
    private void GetMedicineFrequency()
    {
        try
        {
            // Enum.GetValues returns the values in order of their underlying values, and that
            // order sets the picker indices. Save sends index + 1, so index 0 is the first value.
            var myValues = Enum.GetValues(typeof(IO.Swagger.Model.FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum))
                .Cast<IO.Swagger.Model.FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum>()
                .ToList();

            CultureInfo cu = Thread.CurrentThread.CurrentUICulture;
            // Each enum name is looked up as a resource key in Translations for the current UI
            // culture. A key with no resource adds null to the list.
            ResourceManager rm = new ResourceManager(typeof(Translations));
            foreach (var name in myValues)
            {
                MedicineFrequencySource.Add(rm.GetString(name.ToString(), cu));
            }
            // Defaults to the first entry until a loaded medicine overwrites it.
            MedicineFrequencySelected = 0;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "GetMedicineFrequency");
        }
    }

    /// <summary>
    /// Set Reminder
    /// </summary>
    /// <returns>Navigate to SetMedicineReminderpage</returns>
    private async Task SetReminder()
    {
        try
        {
            UserCanAct = false;
            AppCenterHelper.AddTrackEvent("Set Medicine Reminder Button Clicked In Edit Medicine");
            // The current edits are saved first. The reminder page opens only after a successful
            // save, so it works with the stored medicine.
            if (await Save())
            {
                // StartDate.Value throws when no start date is loaded, and the catch then skips
                // navigation. In that path UserCanAct is not reset.
                await _navigationService.NavigateAsync("SetMedicineReminder", new NavigationParameters()
            {
                { "medicineId",MedicineId.ToString()},
                 { "reminders", StartDate.Value.TimeOfDay },
                { "Title", Name },
                { "Category", "Medicine"},
                 { "EndDate", EndDate},
            }); 
            }

            UserCanAct = true;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "SetReminder");
        }
    }

    private async Task GetReminderData(string reminderId)
    {
        // Set first, so the summary reads "NotDefined" when the service returns no reminder.
        Reminders = translator1.GetTranslation("NotDefined");
        ReminderModelNew reminder = await ServiceManager.Instance.ReminderService.GetReminderByReminderIdNew(reminderId);
        if (reminder != null)
        {
            Reminders = string.Empty;
            int counter = 0;
            string appendItem = string.Empty;
            // Each time is rebuilt on today's date so it can be formatted with "HH:mm". For
            // example, Hh "8" and Mm "5" give "08:05". Entries are joined with ", ", and the last
            // one has no separator.
            foreach (var hour in reminder.ReminderTimesLocal)
            {
                IsReminderEdited = true;
                counter = counter + 1;
                // int.Parse throws on non-numeric parts, and so does DateTime for an out-of-range
                // hour or minute. The exception reaches the caller's catch.
                DateTime time = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day, int.Parse(hour.Hh), int.Parse(hour.Mm), 0);
                string reminderValue = time.ToString("HH:mm");
                if (counter == reminder.ReminderTimesLocal.ToList().Count)
                    appendItem = reminderValue;
                else
                    appendItem = reminderValue + ", ";
                Reminders = Reminders + appendItem;
                IsReminder = true;
            }
        }
    }

    /// <summary>
    /// Save
    /// </summary>
    /// <returns></returns>
    private async Task<bool> Save()
    {
        try
        {
            if (MedicineFrequencySelected > -1)
            {
                MedicineFrequencySelected = MedicineFrequencySelected;
            }

            if (Dosage != null)
            {
                Dosage = Dosage;
            }

            // This check runs before anything is built or sent. Returning false keeps the page
            // open, and callers do not navigate.
            if (IsTooggleEnabled && EndDateInput == null)
            {
                await Application.Current.MainPage.DisplayAlert("Fendavo", "to proceed you have to choose EndDate", translator1.GetTranslation("Ok"));
                return false;
            }

            // Built on every call but attached only under the condition further down.
            List<Tag> modifiedTags = new List<Tag>
            {
                new Tag()
                {
                    Name = "MedicineReminder",
                    Value = ReminderIdForMedicine
                }
            };

            // Null dosage is sent as 0. A frequency index of -1 is sent as 0, and any other index
            // as index + 1, so index 2 sends 3. Guid.Parse throws on a malformed account id, which
            // makes Save return false.
            Medicine medicines = new Medicine
            {
                AccountId = Guid.Parse(CurrentAccountId),
                Dosage = Dosage == null ? 0 : Dosage,
                MedicineFrequency = MedicineFrequencySelected > -1 ? MedicineFrequencySelected + 1 : 0,
                UnitOfMeasurement = UnitOfMeasurement,
                ImageUri = MedicineImage,
                ImageContent = MedicineImage,
                Name = Name,
                StartDate = StartDate
            };

            // Both image fields start as MedicineImage. A .png or .jpg name, or an absolute URI, marks it as a file
            // reference rather than inline content, so ImageContent is emptied. On load, a
            // non-null ImageContent is decoded as base64 before ImageUri is looked at.
            if (!string.IsNullOrEmpty(MedicineImage))
            {
                if (MedicineImage.Contains(".png") || MedicineImage.Contains(".jpg") || Uri.IsWellFormedUriString(MedicineImage, UriKind.Absolute))
                {
                    medicines.ImageContent = string.Empty;
                }
            }

            if (this.EndDate != null)
            {
                // ToLocalTime treats a value of unspecified kind as UTC, so such a date is shifted
                // by the device's offset before it is sent.
                medicines.EndDate = EndDate.Value.ToLocalTime();
            }
            // The translated "NotDefined" text is non-empty too, so the tag is attached whenever a
            // reminder id is known.
            if (!string.IsNullOrEmpty(Reminders) && !string.IsNullOrEmpty(ReminderIdForMedicine))
            {
                medicines.Tags = modifiedTags.ToArray();
            }
            // The update targets ModelItem.Id. The request body carries no Id of its own.
            if (await ServiceManager.Instance.MedicineService.UpdateMedicineByAccountIdAndMedicineId(medicines, CurrentAccountId, this.ModelItem.Id.ToString()))
            {
                // The reminder is updated only when the name or end date differs from the values
                // captured at load time. SetAlarms catches its own errors, so Save still returns
                // true if that update fails.
                if (EditedMedicineName != Name || _oldEndDate != EndDate)
                { 
                    await SetAlarms(MedicineId);
                }

                return true;
            }

            return false;
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "Save");
            return false;
        }
    }


    /// <summary>
    /// Set Alarms
    /// </summary>
    /// <param name="medicineId">MedicineId</param>
    /// <returns>Alarm in Reminder Card</returns>
    private async Task SetAlarms(Guid? medicineId)
    {
        try
        {
            // Fetches every "Medicine" reminder of the account. The one whose tags hold the
            // MedicineId string is used, and the medicineId argument is not read.
            ReminderModelNew[] allReminderResponse = await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByCategoryNew(CurrentAccountId, "Medicine");
            if (allReminderResponse != null)
            {
                ReminderModelNew reminder = (allReminderResponse.ToList().Where(s => s.Tags.Any(p => p.Value == this.MedicineId.ToString()))).FirstOrDefault();
                if (reminder != null)
                {
                    // Times, repeat frequency, start date, category and tags are kept from the
                    // stored reminder. Only the name, end date and notification text are replaced
                    // with current values.
                    ReminderModelNew editReminder = new ReminderModelNew
                    {
                        Id = reminder.Id,
                        Name = Name,
                        AccountId = Guid.Parse(CurrentAccountId),
                        Category = reminder.Category,
                        ReminderTimesLocal = reminder.ReminderTimesLocal,
                        RepeatFrequency = reminder.RepeatFrequency,
                        StartDate = reminder.StartDate,
                        Tags = reminder.Tags,
                        EndDate = EndDate,
                        NotificationTitle = "Fendavo Medicine Reminder",
                        NotificationMessage = Name
                    };
                    await ServiceManager.Instance.ReminderService.UpdateReminderByReminderIdNew(editReminder);
                }
            }
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "EditMedicineViewModel", "SetAlarms");
        }
    }

    /// <summary>
    /// Getting Medicine data for signalR
    /// </summary>
    /// <param name="signalRResult">Result for signalR</param>
    private async Task GetMedicineDataForSignalR(Fendavo.Mobile.Services.VitalSignsSettings.VitalSignsModel.SignalRResult signalRResult)
    {
        // The ongoing flags are set before the fetch, so they hold even when no medicine comes
        // back.
        IsOngoingItem = true;
        IsArchivedItem = false;
        // This method has no catch of its own. Failures here and in the helpers it awaits end
        // OnNavigatedTo in that method's catch.
        Medicine medicne = await ServiceManager.Instance.MedicineService.GetMedicineByAccountIdAndMedicineId(signalRResult.accountId, signalRResult.eventId);
        if (medicne != null)
        {
            // The same copy-and-shift as the other loaders: a stored frequency of 2 becomes index
            // 1, and null becomes -1. Any non-null end date enables the toggle.
            ModelItem = new Medicine
            {
                Id = medicne.Id,
                StartDate = medicne.StartDate,
                EndDate = medicne.EndDate,
                Dosage = medicne.Dosage,
                MedicineFrequency = medicne.MedicineFrequency == null ? -1 : medicne.MedicineFrequency - 1,
                UnitOfMeasurement = medicne.UnitOfMeasurement,
                Name = medicne.Name,
                ImageUri = medicne.ImageUri,
                ImageContent = medicne.ImageContent,
            };
            Dosage = medicne.Dosage;
            MedicineFrequencySelected = medicne.MedicineFrequency == null ? -1 : (int)medicne.MedicineFrequency - 1;
            MedicineId = medicne.Id;
            Dosage = medicne.Dosage;
            EndDate = medicne.EndDate;
            Name = medicne.Name;
            StartDate = medicne.StartDate;
            UnitOfMeasurement = medicne.UnitOfMeasurement;
            MedicineImage = medicne.ImageUri;
            _oldEndDate = EndDate;
            EditedMedicineName = medicne.Name;
            if (EndDate != null)
            {
                this.IsTooggleEnabled = true;
            }

            if (medicne.Tags != null && medicne.Tags.Length > 0)
            {
                Tag medicineReminder = medicne.Tags.ToList().Find(x => x.Name == "MedicineReminder");
                if (medicineReminder != null)
                {
                    ReminderIdForMedicine = medicineReminder.Value;
                    await GetReminderData(medicineReminder.Value);
                }
            }
            else
            {
                Reminders = translator1.GetTranslation("NotDefined");
            }

            ImageSource imageSource = null;
            if (medicne.ImageContent != null)
            {
                byte[] Base64Stream = Convert.FromBase64String(medicne.ImageContent);
                imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                IsImageUploaded = true;
            }
            else if (medicne.ImageContent == null && medicne.ImageUri != null)
            {
                try
                {
                    imageSource = new Uri(medicne.ImageUri);
                }
                catch (Exception ex)
                {
                    byte[] Base64Stream = Convert.FromBase64String(medicne.ImageUri);
                    imageSource = ImageSource.FromStream(() => new MemoryStream(Base64Stream));
                }

                IsImageUploaded = true;
            }
            ImageUri = imageSource;

            // Needs MedicineId, which is assigned above.
            await GetVitalSignsTaggedIn();
        }
    }

    /// <summary>
    /// EndDateToggle Clicked
    /// </summary>
    public void EndDateToggle()
    {
        AppCenterHelper.AddTrackEvent("End Date Toggle Button Clicked In Edit Medicine");
        // Reads the toggle state, which is expected to be updated before the command runs. Turning
        // the toggle off also clears EndDate, so Save sends no end date and SetAlarms writes null
        // into the reminder.
        if (IsTooggleEnabled)
        {
            IsEndDateVisible = true;
        }
        else
        {
            IsEndDateVisible = false;
            EndDate = null;
        }
    }

    #endregion

}
