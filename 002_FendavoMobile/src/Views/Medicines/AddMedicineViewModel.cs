/*
 * Backs the screen that creates or edits one medicine for the selected profile. On arrival it
 * fills the frequency choices and the name suggestions, then reads the navigation parameters for
 * treatment plan, stage, name, vital sign code and reminder times. Submit builds a Medicine from
 * the bound properties and creates it while MedicineId is empty, or updates it otherwise. After a
 * create with a vital sign code it records graph references through SaveTagging, and after an
 * update with a changed name or end date it rewrites the linked reminder through SetAlarms. The
 * save paths read the medicine name from the autocomplete control handed over in OnAppearing, so
 * that call must come first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.IVFServices;
using Fendavo.Mobile.Services.MedicinesServices;
using Fendavo.Mobile.Services.ObjectReferencesServices;
using Fendavo.Mobile.Services.RemindersServices;
using Fendavo.Mobile.Services.VitalSignsSettings;
using Fendavo.Mobile.ViewModels;
using Newtonsoft.Json;
using Prism.Navigation;
using Syncfusion.Maui.Inputs;
using Tag = Fendavo.Mobile.Services.MedicinesServices.Tag;

namespace Fendavo.Mobile.Views.Medicines;

/// <summary>
/// Raises its own PropertyChanged event. Every property setter compares the old and new values
/// first and returns early when they are equal, so bindings are notified only on a real change.
/// </summary>
public class AddMedicineViewModel : ViewModelBase, INotifyPropertyChanged
{
	/// <summary>
	/// Supplies the localized labels for the image action sheet in UploadMedeicineImage.
	/// </summary>
	private readonly ITranslator translator1;
	/// <summary>
	/// Cleared while Submit or SetReminder runs, and set back when they finish or fail, so the
	/// buttons bound to it stay disabled during a save.
	/// </summary>
	private bool userCanAct = true;
	private ObservableCollection<string> medicineFrequencySource = new ObservableCollection<string>();
	public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
	/// <summary>
	/// Read only in SaveTagging, to fetch the account email stored on the user vertex.
	/// </summary>
	public readonly IAuthService _authService;

	private ObservableCollection<MedicineListArray> medicineList =
		new ObservableCollection<MedicineListArray>();

	private readonly IFilePickerService _imagePickerService;

	/// <summary>
	/// Name as of the last save done through SetReminder. Submit's update path compares it with
	/// NewMedicineName to decide whether the reminder must be rewritten. Until SetReminder has
	/// saved once it stays null, so any non-null name counts as changed.
	/// </summary>
	public string EditedMedicineName;
	/// <summary>
	/// Zero-based index into MedicineFrequencySource. It is sent to the server as index + 1, and a
	/// negative index (nothing picked) is sent as 0. For example, the third entry (index 2) is
	/// stored as 3.
	/// </summary>
	private int medicineFrequencySelected;
	private long dosage;
	private string medicineImage;
	/// <summary>
	/// Comma-joined reminder times built in OnNavigatedTo. A non-empty value is what makes the
	/// update paths attach the MedicineReminder tag.
	/// </summary>
	private string reminders;
	private bool isReminderEdited;
	/// <summary>
	/// Empty until the medicine exists on the server. Submit and SetReminder choose between create
	/// and update on this value.
	/// </summary>
	private string medicineId = string.Empty;
	private string currentAccountId;
	private bool isTooggleEnabled;
	private Microsoft.Maui.Controls.ImageSource image;
	private string newMedicineName;
	private bool isImageUploaded;
	private string unitOfMeasurement;
	/// <summary>
	/// Defaults to the moment the view model is built. SaveTagging casts it and SetTaggedIn reads
	/// .Value, so a null here throws. SaveTagging's catch logs that error, while SetTaggedIn has no
	/// catch of its own.
	/// </summary>
	private DateTime? startDate = DateTime.Now;
	private DateTime? endDate;
	private bool isEndDateVisible;
	private string endDateInput;
	private DateTime? _oldEndDate = null;
	/// <summary>
	/// End date as of the last save through SetReminder, compared with EndDate in Submit to decide
	/// whether SetAlarms runs.
	/// </summary>
	private DateTime? _editedEndDate = null;
	private bool loading;
	private bool isEditableMode = true;
	private bool phaseVisible = false;
	private string vitalSignsAdded = string.Empty;
	private bool medicineNameSuggestionVisibility = false;
	private string vitalSignCode = string.Empty;
	public string ReminderIdForMedicine;
	public bool IsReminder;
	string name;
	private string treatmentPlanID = string.Empty;
	/// <summary>
	/// Starts at -1. GetMedicineFrequency copies it into MedicineFrequencySelected, so on a first
	/// visit nothing is selected and the saved frequency is 0.
	/// </summary>
	private int mf = -1;
	/// <summary>
	/// Stage or step id received as "StageId". When it is non-empty it takes precedence as the
	/// StageId tag in Submit, and the phase picker is locked.
	/// </summary>
	string selectedstageID = string.Empty;
	private Stage selectedMedicineObject;
	/// <summary>
	/// Raw picker item. Its setter mirrors it into SelectedMedicineObject only when the item is a
	/// Stage.
	/// </summary>
	private object _selectedMedicineItem;
	private TreatmentPlan treatmentPlanLocalObject;

	private ObservableCollection<Stage> phase;
	/// <summary>
	/// Autocomplete control from the page. Its Text becomes NewMedicineName right before each save.
	/// </summary>
	private SfAutocomplete autocompleteView;

	public event PropertyChangedEventHandler PropertyChanged;

	public AddMedicineViewModel(
		INavigationService navigation,
		IAuthService authService,
		IFilePickerService filePicker,
		ITranslator translator
	) : base(navigation)
	{
		_authService = authService;
		translator1 = translator;

		CurrentAccountId = CacheStorageHelper.SelectedProfileId();
		_imagePickerService = filePicker;

		bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
	}

	/// <summary>
	/// Passes the caller's member name as the property name unless one is given.
	/// </summary>
	protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
	{
		this.PropertyChanged?.Invoke((object)this, new PropertyChangedEventArgs((string)propertyName));
	}

	/// <summary>
	/// Returns false and raises nothing when the stored and new values are equal by object.Equals;
	/// otherwise it stores the value and notifies.
	/// </summary>
	bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
	{
		if (object.Equals((object)storage, (object)value))
			return false;
		storage = value;
		this.OnPropertyChanged(propertyName);
		return true;
	}

	public bool UserCanAct
	{
		get => this.userCanAct;
		set
		{
			if (this.userCanAct == value)
				return;
			this.userCanAct = value;
			this.OnPropertyChanged("UserCanAct");
		}
	}

	public ObservableCollection<string> MedicineFrequencySource
	{
		get => this.medicineFrequencySource;
		set
		{
			if (object.Equals((object)this.medicineFrequencySource, (object)value))
				return;
			this.medicineFrequencySource = value;
			this.OnPropertyChanged(nameof(MedicineFrequencySource));
		}
	}

	public ObservableCollection<MedicineListArray> MedicineList
	{
		get => this.medicineList;
		set
		{
			if (object.Equals((object)this.medicineList, (object)value))
				return;
			this.medicineList = value;
			this.OnPropertyChanged(nameof(MedicineList));
		}
	}

	public int MedicineFrequencySelected
	{
		get => this.medicineFrequencySelected;
		set
		{
			if (this.medicineFrequencySelected == value)
				return;
			this.medicineFrequencySelected = value;
			this.OnPropertyChanged(nameof(MedicineFrequencySelected));
		}
	}

	public long Dosage
	{
		get => this.dosage;
		set
		{
			if (this.dosage == value)
				return;
			this.dosage = value;
			this.OnPropertyChanged(nameof(Dosage));
		}
	}

	public string MedicineImage
	{
		get => this.medicineImage;
		set
		{
			if (string.Equals(this.medicineImage, value, StringComparison.Ordinal))
				return;
			this.medicineImage = value;
			this.OnPropertyChanged(nameof(MedicineImage));
		}
	}

	public string Reminders
	{
		get => this.reminders;
		set
		{
			if (string.Equals(this.reminders, value, StringComparison.Ordinal))
				return;
			this.reminders = value;
			this.OnPropertyChanged(nameof(Reminders));
		}
	}

	public bool IsReminderEdited
	{
		get => this.isReminderEdited;
		set
		{
			if (this.isReminderEdited == value)
				return;
			this.isReminderEdited = value;
			this.OnPropertyChanged(nameof(IsReminderEdited));
		}
	}
	public string MedicineId
	{
		get => this.medicineId;
		set
		{
			if (string.Equals(this.medicineId, value, StringComparison.Ordinal))
				return;
			this.medicineId = value;
			this.OnPropertyChanged(nameof(MedicineId));
		}
	}

	public string CurrentAccountId
	{
		get => this.currentAccountId;
		set
		{
			if (string.Equals(this.currentAccountId, value, StringComparison.Ordinal))
				return;
			this.currentAccountId = value;
			this.OnPropertyChanged(nameof(CurrentAccountId));
		}
	}

	/// <summary>
	/// Also raises a change for EndDateToggleCommand, so bindings re-read that property, which
	/// builds a new Command on each read.
	/// </summary>
	public bool IsTooggleEnabled
	{
		get => this.isTooggleEnabled;
		set
		{
			if (this.isTooggleEnabled == value)
				return;
			this.isTooggleEnabled = value;
			this.OnPropertyChanged("EndDateToggleCommand");
			this.OnPropertyChanged(nameof(IsTooggleEnabled));
		}
	}

	public Microsoft.Maui.Controls.ImageSource Image
	{
		get => this.image;
		set
		{
			if (object.Equals((object)this.image, (object)value))
				return;
			this.image = value;
			this.OnPropertyChanged(nameof(Image));
		}
	}

	public string NewMedicineName
	{
		get => this.newMedicineName;
		set
		{
			if (string.Equals(this.newMedicineName, value, StringComparison.Ordinal))
				return;
			this.newMedicineName = value;
			this.OnPropertyChanged(nameof(NewMedicineName));
		}
	}

	public bool IsImageUploaded
	{
		get => this.isImageUploaded;
		set
		{
			if (this.isImageUploaded == value)
				return;
			this.isImageUploaded = value;
			this.OnPropertyChanged(nameof(IsImageUploaded));
		}
	}

	public string UnitOfMeasurement
	{
		get => this.unitOfMeasurement;
		set
		{
			if (string.Equals(this.unitOfMeasurement, value, StringComparison.Ordinal))
				return;
			this.unitOfMeasurement = value;
			this.OnPropertyChanged(nameof(UnitOfMeasurement));
		}
	}

	public DateTime? StartDate
	{
		get => this.startDate;
		set
		{
			if (Nullable.Equals(this.startDate, value))
				return;
			this.startDate = value;
			this.OnPropertyChanged(nameof(StartDate));
		}
	}

	public DateTime? EndDate
	{
		get => this.endDate;
		set
		{
			if (Nullable.Equals(this.endDate, value))
				return;
			this.endDate = value;
			this.OnPropertyChanged(nameof(EndDate));
		}
	}

	public bool IsEndDateVisible
	{
		get => this.isEndDateVisible;
		set
		{
			if (this.isEndDateVisible == value)
				return;
			this.isEndDateVisible = value;
			this.OnPropertyChanged(nameof(IsEndDateVisible));
		}
	}

	public string EndDateInput
	{
		get => this.endDateInput;
		set
		{
			if (string.Equals(this.endDateInput, value, StringComparison.Ordinal))
				return;
			this.endDateInput = value;
			this.OnPropertyChanged(nameof(EndDateInput));
		}
	}

	public bool Loading
	{
		get => this.loading;
		set
		{
			if (this.loading == value)
				return;
			this.loading = value;
			this.OnPropertyChanged(nameof(Loading));
		}
	}

	public bool IsEditableMode
	{
		get => this.isEditableMode;
		set
		{
			if (this.isEditableMode == value)
				return;
			this.isEditableMode = value;
			this.OnPropertyChanged(nameof(IsEditableMode));
		}
	}

	/// <summary>
	/// Set to true as soon as a TreatmentPlanID parameter arrives, which shows the phase choice.
	/// </summary>
	public bool isPhaseVisible
	{
		get => this.phaseVisible;
		set
		{
			if (this.phaseVisible == value)
				return;
			this.phaseVisible = value;
			this.OnPropertyChanged(nameof(isPhaseVisible));
		}
	}

	public string VitalSignsAdded
	{
		get => this.vitalSignsAdded;
		set
		{
			if (string.Equals(this.vitalSignsAdded, value, StringComparison.Ordinal))
				return;
			this.vitalSignsAdded = value;
			this.OnPropertyChanged(nameof(VitalSignsAdded));
		}
	}

	public bool MedicineNameSuggestionVisibility
	{
		get => this.medicineNameSuggestionVisibility;
		set
		{
			if (this.medicineNameSuggestionVisibility == value)
				return;
			this.medicineNameSuggestionVisibility = value;
			this.OnPropertyChanged(nameof(MedicineNameSuggestionVisibility));
		}
	}

	public string VitalSignCode
	{
		get => this.vitalSignCode;
		set
		{
			if (string.Equals(this.vitalSignCode, value, StringComparison.Ordinal))
				return;
			this.vitalSignCode = value;
			this.OnPropertyChanged(nameof(VitalSignCode));
		}
	}

	public string Name
	{
		get => this.name;
		set
		{
			if (string.Equals(this.name, value, StringComparison.Ordinal))
				return;
			this.name = value;
			this.OnPropertyChanged(nameof(Name));
		}
	}

	public string TreatmentPlanID
	{
		get => this.treatmentPlanID;
		set
		{
			if (string.Equals(this.treatmentPlanID, value, StringComparison.Ordinal))
				return;
			this.treatmentPlanID = value;
			this.OnPropertyChanged(nameof(TreatmentPlanID));
		}
	}
	public int MedicineFrequency
	{
		get => this.mf;
		set
		{
			if (this.mf == value)
				return;
			this.mf = value;
			this.OnPropertyChanged(nameof(MedicineFrequency));
		}
	}

	private Stage SelectedMedicineObject
	{
		get => this.selectedMedicineObject;
		set
		{
			if (object.Equals((object)this.selectedMedicineObject, (object)value))
				return;
			this.selectedMedicineObject = value;
			this.OnPropertyChanged(nameof(SelectedMedicineObject));
		}
	}

	/// <summary>
	/// A value that is not a Stage leaves SelectedMedicineObject null, and Submit treats that as no
	/// phase chosen when a treatment plan is set.
	/// </summary>
	public object SelectedMedicineItem
	{
		get
		{
			return this._selectedMedicineItem;
		}

		set
		{
			if (object.Equals((object)this._selectedMedicineItem, value))
				return;
			this.SetProperty(ref _selectedMedicineItem, value);
			SelectedMedicineObject = _selectedMedicineItem as Stage;

		}
	}



	public TreatmentPlan TreatmentPlanLocalObject
	{
		get => this.treatmentPlanLocalObject;
		set
		{
			if (object.Equals((object)this.treatmentPlanLocalObject, (object)value))
				return;
			this.treatmentPlanLocalObject = value;
			this.OnPropertyChanged(nameof(TreatmentPlanLocalObject));
		}
	}

	public ObservableCollection<Stage> Phase
	{
		get => this.phase;
		set
		{
			if (object.Equals((object)this.phase, (object)value))
				return;
			this.phase = value;
			this.OnPropertyChanged(nameof(Phase));
		}
	}

	public SfAutocomplete views1
	{
		get => this.autocompleteView;
		set
		{
			if (object.Equals((object)this.autocompleteView, (object)value))
				return;
			this.autocompleteView = value;
			this.OnPropertyChanged("views1");
		}
	}

	/// <summary>
	/// Must run before Submit, SetReminder or SetAlarms, because those read views1.Text whenever
	/// NewMedicineName is not the empty string, and that includes a null name.
	/// </summary>
	public void OnAppearing(SfAutocomplete views)
	{
		this.views1 = views;
	}

	/// <summary>
	/// Runs in a fixed order: it loads the frequencies and name suggestions first, then applies
	/// each known parameter. Any exception is logged and stops the rest of the parameters from
	/// being read.
	/// </summary>
	public override async void OnNavigatedTo(INavigationParameters parameters)
	{
		try
		{
			this.GetMedicineFrequency();
			await GetMedicineNames();
			// StageId is read before the treatment plan so that the plan block below can choose
			// between listing every stage and locking one.
			if (parameters != null && parameters.ContainsKey("StageId"))
			{
				var medication = parameters["StageId"] as string;
				if (medication != null)
				{
					this.selectedstageID = medication;
				}
			}
			if (parameters != null && parameters.ContainsKey("TreatmentPlanID"))
			{
				var treatmentPlanID = parameters["TreatmentPlanID"] as string;
				if (treatmentPlanID != null)
				{
					this.TreatmentPlanID = treatmentPlanID;
					this.isPhaseVisible = true;
					var lstTreatment = await ServiceManager.Instance.IVFService.GetTreatmentsPlans();
					if (lstTreatment != null)
					{
						try
						{
							ObservableCollection<TreatmentPlan> list = new ObservableCollection<TreatmentPlan>(lstTreatment);
							// Matches the plan by comparing the Id's string form with the
							// parameter. If no plan matches, the Stages access below throws, the
							// empty catch ends the plan setup, and the later parameters are still
							// read.
							this.TreatmentPlanLocalObject = list.Where(otr => otr.Id.ToString() == treatmentPlanID).FirstOrDefault();
							if (this.selectedstageID == string.Empty)
							{
								// No stage came in, so the picker is offered all stages of the
								// plan.
								this.Phase = new ObservableCollection<Stage>(this.TreatmentPlanLocalObject.Stages);
							}
							else if (this.selectedstageID != string.Empty)
							{
								// The id is first looked up among the stages. If no stage matches,
								// the steps inside each stage's folder are scanned and the name of
								// the step with that stepId is used.
								this.SelectedMedicineObject = this.TreatmentPlanLocalObject.Stages.Where(otr => otr.Id.ToString() == this.selectedstageID).FirstOrDefault();
								if (this.SelectedMedicineObject == null)
								{
									Array.ForEach(this.TreatmentPlanLocalObject.Stages, p =>
									{
										p.stepsFolder.steps.ForEach(o =>
										{
											if (o.stepId == this.selectedstageID)
											{
												this.Name = o.Name;
											}
										});
									});
								}
								else
								{
									this._selectedMedicineItem = this.SelectedMedicineObject;
									this.SelectedMedicineItem = this._selectedMedicineItem;
									this.Name = this.SelectedMedicineObject.Name;
								}

								// A stage or step passed by navigation cannot be changed on this
								// screen.
								this.IsEditableMode = false;
							}
						}

						catch (Exception) { }
					}
				}
			}

			if (parameters != null && parameters.ContainsKey("MedicineName"))
			{
				var medication = parameters["MedicineName"] as string;
				if (medication != null)
				{
					// Sets Name, not NewMedicineName. The saved name still comes from the
					// autocomplete text.
					Name = medication;
				}
			}

			if (parameters != null && parameters.ContainsKey("VitalSignsAdded"))
			{
				var medication = parameters["VitalSignsAdded"] as string;
				if (medication != null)
				{
					// Cleared first because the setter ignores equal values; this way a repeated
					// code still raises two change events.
					this.VitalSignsAdded = string.Empty;
					this.VitalSignsAdded = medication;
				}
			}

			if (parameters != null && parameters.ContainsKey("HasSetNewAlarams"))
			{
				// Rebuilds Reminders from the returned times, joined with commas and no trailing
				// comma. For example, times 08/00 and 20/30 give "08:00,20:30". An empty list
				// leaves Reminders empty and IsReminder unchanged.
				var medication = parameters["HasSetNewAlarams"] as ReminderModelNew;
				if (medication != null)
				{
					this.Reminders = string.Empty;
					var count = 0;
					string reminderTime = string.Empty;
					foreach (var times in medication.ReminderTimesLocal)
					{
						IsReminderEdited = true;
						count++;
						var timee = times.Hh + ":" + times.Mm;
						if (count == medication.ReminderTimesLocal.ToList().Count)
						{
							reminderTime = timee;
						}
						else
						{
							reminderTime = timee + ",";
						}
						this.Reminders += reminderTime;
						IsReminder = true;
					}
					// ReminderId is taken only together with a reminder model. Later updates tag
					// the medicine with it.
					if (parameters != null && parameters.ContainsKey("ReminderId"))
					{
						var reminderId = parameters["ReminderId"] as string;
						if (reminderId != null)
						{
							ReminderIdForMedicine = reminderId;
						}
					}
				}
			}

			if (parameters != null && parameters.ContainsKey("VitalSignCode"))
			{
				var medication = parameters["VitalSignCode"] as string;
				if (medication != null)
				{
					VitalSignCode = medication;
					// The same code is shown as added and kept for tagging. A non-empty
					// VitalSignCode makes the create path call SaveTagging.
					VitalSignsAdded = medication;
				}
			}
			// When the flag is absent the frequencies are reloaded, which reselects
			// MedicineFrequency. SetReminder stores the picked index there before navigating away,
			// so the choice survives the round trip.
			if (parameters != null && parameters.ContainsKey("IsMedicineListVisible") && parameters["IsMedicineListVisible"] is bool isVisible)
			{
				MedicineNameSuggestionVisibility = isVisible;
			}
			else
			{
				this.GetMedicineFrequency();
			}
			// Hands this instance to the base class under "ClassName" before the base navigation
			// logic runs.
			parameters.Add("ClassName", this);
			base.OnNavigatedTo(parameters);
		}
		catch (Exception es)
		{
			AppCenterHelper.TrackCrashes(es, "AddMedicineViewModel", "OnNavigatedTo");
		}
	}

	public override async void OnNavigatedFrom(INavigationParameters parameters)
	{
		try
		{
			parameters.Add("ClassName", this);
			// Tells the page being returned to that the user came back from the medication screen.
			parameters.Add("ReturnFromMedication", true);
			base.OnNavigatedFrom(parameters);
		}
		catch (Exception e)
		{
			AppCenterHelper.TrackCrashes(e, "AddMedicineViewModel", "OnNavigatedFrom");
		}
	}

	/// <summary>
	/// Each command property builds a new Command on every read.
	/// </summary>
	public ICommand EndDateToggleCommand => new Microsoft.Maui.Controls.Command(() => this.EndDateToggle());

	public ICommand SubmitCommand => new Microsoft.Maui.Controls.Command((async () => await this.Submit()));

	public ICommand SetMedicineReminderCommand => new Microsoft.Maui.Controls.Command((async () => await this.SetReminder()));

	public ICommand GetMedicineNameCommand => new Microsoft.Maui.Controls.Command((async () => await this.GetMedicineName()));
	public ICommand SetTaggedInCommand => new Microsoft.Maui.Controls.Command((async () => await this.SetTaggedIn()));
	/// <summary>
	/// Validates the end date and phase, then creates or updates the medicine and goes back with
	/// reload flags. The early return for a missing phase resets Loading and UserCanAct itself,
	/// because it skips the reset at the end.
	/// </summary>
	public async Task Submit()
	{
		try
		{
			this.UserCanAct = false;
			// Takes the current autocomplete text as the name to save. A null NewMedicineName also
			// passes this check.
			if (NewMedicineName != string.Empty)
			{
				NewMedicineName = views1.Text.ToString();
			}
			this.Loading = true;
			// The notification refresh flag and the track event are set before validation, so they
			// are also set when the alert below stops the save.
			CacheStorageHelper.RefreshMedicineNotification = true;
			AppCenterHelper.AddTrackEvent("Successfully Added a Medicine");
			// An enabled end-date toggle with no EndDateInput blocks the save. UserCanAct is
			// restored after the if/else.
			if (this.IsTooggleEnabled == true && EndDateInput == null)
			{
				this.Loading = false;
				await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("Fendavo", "to proceed you have to choose EndDate", "Ok");
			}
			else
			{
				List<Tag> localTag = new List<Tag>();
				// Builds the TreatmentId and StageId tags. The stage id is taken from navigation
				// first, then from the picked phase; with neither, the user is asked to choose a
				// phase.
				if (TreatmentPlanID != string.Empty)
				{
					string stageID = string.Empty;
					if (selectedstageID != string.Empty)
						stageID = selectedstageID;
					else if (SelectedMedicineObject != null)
						stageID = SelectedMedicineObject.Id.ToString();
					else
					{
						this.Loading = false;
						UserCanAct = true;
						await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayAlert("Fendavo", "to proceed you have to choose a phase", "Ok");
						return;
					}
					localTag = new List<Tag>
					{
						new Tag { Name ="TreatmentId",  Value=TreatmentPlanID},
						new Tag { Name ="StageId", Value = stageID  }
					};
				}
				if (string.IsNullOrEmpty(this.MedicineId))
				{
					Medicine localMedicine = new Medicine
					{
						Dosage = Dosage,
						MedicineFrequency = MedicineFrequencySelected > -1 ? MedicineFrequencySelected + 1 : 0,
						UnitOfMeasurement = UnitOfMeasurement,
						ImageUri = MedicineImage,
						Name = NewMedicineName,
						StartDate = StartDate
					};
					if (EndDate != null)
					{
						// Only the create path converts EndDate to local time; the update path
						// sends EndDate unchanged.
						localMedicine.EndDate = EndDate?.ToLocalTime();
					}
					if (this.TreatmentPlanID != string.Empty)
					{
						localMedicine.Tags = localTag.ToArray();
					}
					var medicine = await ServiceManager.Instance.MedicineService.CreateMedicineMultipartByAccountId(localMedicine, this.CurrentAccountId);
					if (medicine != null)
					{
						// The new id is stored before SaveTagging, which uses it for the medicine
						// vertex and its connections.
						this.MedicineId = medicine.Id.ToString();
						if (!string.IsNullOrEmpty(this.VitalSignCode))
						{
							await SaveTagging();
						}

						this.Loading = false;
						// Goes back only when the create call returned a medicine; a null result
						// leaves the user on this screen.
						await this._navigationService.GoBackAsync((INavigationParameters)new NavigationParameters
					{
						{
							"LoadData", true
						},
							{
							"OverViewReload", true
						}
					});
					}
				}
				else
				{
					// The MedicineReminder tag is appended to any treatment tags built above. The
					// whole list is attached only when Reminders is non-empty.
					localTag.Add(new Tag { Name = "MedicineReminder", Value = this.ReminderIdForMedicine });
					Medicine localMedicine = new Medicine
					{
						Id = Guid.Parse(MedicineId),
						Dosage = Dosage,
						MedicineFrequency = MedicineFrequencySelected > -1 ? MedicineFrequencySelected + 1 : 0,
						UnitOfMeasurement = UnitOfMeasurement,
						ImageUri = MedicineImage,
						Name = NewMedicineName,
						StartDate = StartDate,
						EndDate = EndDate
					};
					if (!string.IsNullOrEmpty(this.Reminders))
					{
						localMedicine.Tags = localTag.ToArray();
					}
					var medicineUpdated = await ServiceManager.Instance.MedicineService.UpdateMedicineByAccountIdAndMedicineId(localMedicine, this.CurrentAccountId, this.MedicineId);

					if (medicineUpdated)
					{
						// A changed name or end date since the last SetReminder save means the
						// linked reminder is rewritten with the new values.
						if (EditedMedicineName != NewMedicineName || _editedEndDate != EndDate)
						{
							await this.SetAlarms(new Guid?(Guid.Parse(this.MedicineId)));
						}

						await this._navigationService.GoBackAsync((INavigationParameters)new NavigationParameters
						{
							{
								"LoadData", true
							},
								{
								"OverViewReload", true
							}
						});
					}
				}
			}
			this.Loading = false;
			UserCanAct = true;
		}
		catch (Exception ex)
		{
			this.Loading = false;
			UserCanAct = true;
			AppCenterHelper.TrackCrashes(ex, "AddMedicineViewModel", "Submit");
		}
	}

	/// <summary>
	/// Replaces the suggestion list only when the service returns at least one item. A null or
	/// empty result keeps the previous list, and any error is ignored.
	/// </summary>
	private async Task GetMedicineNames()
	{
		try
		{
			var medicineListNames = await ServiceManager.Instance.MedicineService.GetMedicineList();
			if (medicineListNames != null && medicineListNames.Count > 0)
			{
				this.MedicineList.Clear();
				foreach (var medicineItem in medicineListNames)
				{
					this.MedicineList.Add(new MedicineListArray { Name = medicineItem.name });
				}
			}
		}
		catch (Exception) { }
	}

	/// <summary>
	/// Sends three vertices and then, if that call reports success, three connections. The vertices
	/// are the user (profile id plus email), the medicine (MedicineId, StartDate, current time) and
	/// a vital sign under a freshly generated id. The connections are profile to vital sign, vital
	/// sign to medicine, and profile to medicine. MedicineId and VitalSignCode must be set
	/// beforehand.
	/// </summary>
	private async Task SaveTagging()
	{
		try
		{
			var resultSessions = await this._authService.GetCurrentAccountBasicsAsync();
			Loading = true;
			ObjectReferencesServiceModel objectReferencesModel = new ObjectReferencesServiceModel();
			var vertex = new List<Vertex>();
			// One property list is reused for all vertices. It is cleared between them, and
			// ToArray copies its current contents, so each vertex keeps only its own properties.
			var objectproperty = new List<Objectproperty>();

			Objectproperty obj = new Objectproperty();
			Vertex ver = new Vertex();
			ver.vertexId = CacheStorageHelper.SelectedProfileId();
			ver.vertexType = "User";
			ver.createdOn = DateTime.Now;
			obj.propertyKey = "Email";
			obj.propertyValue = resultSessions.EmailAddress;
			objectproperty.Add(obj);
			ver.objectProperties = objectproperty.ToArray();
			vertex.Add(ver);


			ver = new Vertex();
			ver.vertexId = MedicineId;
			ver.vertexType = "Medicine";
			// Casting a null StartDate throws here, and the catch below logs it.
			ver.createdOn = (DateTime)this.StartDate;
			objectproperty.Clear();
			obj = new Objectproperty();
			obj.propertyKey = "Time";
			obj.propertyValue = DateTime.Now.ToString();
			objectproperty.Add(obj);
			ver.objectProperties = objectproperty.ToArray();
			vertex.Add(ver);


			Dictionary<string, string> _vitalSigns = new Dictionary<string, string>();
			// A new id is generated on every call, so each tagging creates a separate vital sign
			// vertex.
			var vitalSignID = Guid.NewGuid();
			_vitalSigns.Add(VitalSignCode, vitalSignID.ToString());
			ver = new Vertex();
			ver.vertexId = vitalSignID.ToString();
			ver.vertexType = VitalSignCode;
			ver.createdOn = (DateTime)this.StartDate;
			objectproperty.Clear();

			obj = new Objectproperty();
			obj.propertyKey = "VitalSign";
			obj.propertyValue = VitalSignsModel.VitalSignCode(VitalSignCode);
			objectproperty.Add(obj);
			ver.objectProperties = objectproperty.ToArray();
			vertex.Add(ver);
			objectReferencesModel.vertices = vertex.ToArray();
			var testSaving = JsonConvert.SerializeObject(objectReferencesModel);
			var refArray = await ServiceManager.Instance.ObjectReferencesService.CreateObjectsReferences(objectReferencesModel);

			if (refArray)
			{
				ObjectsConnectionsModel objectReferencesModelConnections = new ObjectsConnectionsModel();
				var vertexConnectionObject = new List<Vertexconnectionobject>();
				Vertexconnectionobject vrr = new Vertexconnectionobject();

				// Retrieves the id generated above so the connections point at the same vital sign
				// vertex.
				_vitalSigns.TryGetValue(VitalSignCode, out string vp);
				vrr = new Vertexconnectionobject();
				vrr.vertexId = CacheStorageHelper.SelectedProfileId();
				vrr.connectedVertexId = vp;
				vertexConnectionObject.Add(vrr);

				vrr = new Vertexconnectionobject();
				vrr.vertexId = vp;
				vrr.connectedVertexId = this.MedicineId;
				vertexConnectionObject.Add(vrr);


				vrr = new Vertexconnectionobject();
				vrr.vertexId = CacheStorageHelper.SelectedProfileId();
				vrr.connectedVertexId = this.MedicineId;
				vertexConnectionObject.Add(vrr);

				objectReferencesModelConnections.vertexConnectionObjects = vertexConnectionObject.ToArray();
				var testSavingNeo = JsonConvert.SerializeObject(objectReferencesModelConnections);

				await ServiceManager.Instance.ObjectReferencesService.CreateObjectsConnections(objectReferencesModelConnections);
				
			}

			Loading = false;
		}
		catch (Exception ex)
		{
			Loading = false;
			AppCenterHelper.TrackCrashes(ex, "AddMedicineViewModel", "SaveTagging");
		}
	}

	public ICommand AddMedicineImage => new Microsoft.Maui.Controls.Command(async () => await this.UploadMedeicineImage());
	/// <summary>
	/// Lets the user pick an image or take a photo, uploads it as multipart form data under
	/// "image", and keeps the returned string as MedicineImage. Any choice other than the
	/// translated SelectImage label opens the camera. If the upload returns a blank string,
	/// MedicineImage stays unchanged but the preview is still shown.
	/// </summary>
	private async Task UploadMedeicineImage()
	{
		try
		{
			AppCenterHelper.AddTrackEvent("Upload Medicine Image");

			string action = await Microsoft.Maui.Controls.Application.Current.MainPage.DisplayActionSheet("", this.translator1.GetTranslation("Cancel"), null, this.translator1.GetTranslation("SelectImage"), this.translator1.GetTranslation("TakePhoto"));
			// A dismissed sheet returns null or empty, which ends the method before anything is
			// uploaded.
			if (!string.IsNullOrEmpty(action) && !action.Equals(TranslationResources.Translations.Cancel))
			{
				FilePickerService.TypeEnum type = action == this.translator1.GetTranslation("SelectImage") ? FilePickerService.TypeEnum.Image : FilePickerService.TypeEnum.Camera;
				FileDetails image = await _imagePickerService.SelectPhoto(type);
				if (image != null)
				{
					Loading = true;
					var streamContent = new StreamContent(image.FileStream);
					streamContent.Headers.ContentDisposition = new System.Net.Http.Headers.ContentDispositionHeaderValue("form-data")
					{
						Name = "image",
						FileName = image.FileName
					};
					streamContent.Headers.ContentType = new MediaTypeHeaderValue("application/octet-stream");
					var content = new MultipartFormDataContent { { streamContent, "image" } };
					var response = await ServiceManager.Instance.PregnancyLocator.JournalsService.UploadPostCoverImage(content);
					if (!string.IsNullOrWhiteSpace(response))
					{
						this.MedicineImage = response;
					}
					// The upload has read the stream, so it is rewound before the same stream
					// feeds the preview image.
					image.FileStream.Seek(0L, SeekOrigin.Begin);
					this.Image = Microsoft.Maui.Controls.ImageSource.FromStream(() =>
					{
						return image.FileStream;
					});
					this.IsImageUploaded = true;
					Loading = false;
				}
			}
		}
		catch (Exception)
		{
			Loading = false;
		}
	}
	/// <summary>
	/// Lists the frequency enum values in declaration order and shows each one's resource string
	/// for the current UI culture. The list position is the index that is later saved as index + 1.
	/// A value with no resource entry adds a null item. It then reselects MedicineFrequency.
	/// </summary>
	private void GetMedicineFrequency()
	{
		try
		{
			var list = Enum.GetValues(typeof(IO.Swagger.Model.FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum)).Cast<IO.Swagger.Model.FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest.MedicineFrequencyEnum>().ToList();
			var culture = System.Threading.Thread.CurrentThread.CurrentUICulture;
			var resourceManager = new System.Resources.ResourceManager(typeof(TranslationResources.Translations));
			this.MedicineFrequencySource.Clear();
			foreach (var item in list)
			{
				this.MedicineFrequencySource.Add(resourceManager.GetString(item.ToString(), culture));
			}
			this.MedicineFrequencySelected = this.MedicineFrequency;
		}
		catch (Exception ex)
		{
			AppCenterHelper.TrackCrashes(ex, "AddMedicineViewModel", "GetMedicineFrequency");
		}
	}

	/// <summary>
	/// Saves the medicine first, creating it if needed, so a medicine id exists before the reminder
	/// page opens. With isSave false it only saves, which SetTaggedIn relies on. After a successful
	/// save it records the name and end date, so a later Submit calls SetAlarms only if they change
	/// again.
	/// </summary>
	private async Task SetReminder(bool isSave = true)
	{
		try
		{
			this.UserCanAct = false;
			AppCenterHelper.AddTrackEvent("Start To Set a Reminder Under Medicine");
			// Stores the picked index so that GetMedicineFrequency restores it when the user
			// returns from the reminder page.
			this.MedicineFrequency = this.MedicineFrequencySelected;
			if (NewMedicineName != string.Empty)
			{
				NewMedicineName = views1.Text.ToString();
			}
			if (string.IsNullOrEmpty(this.MedicineId))
			{
				// The create path sets AccountId and sends no tags, unlike the update path below.
				Medicine medicine1 = new Medicine()
				{
					AccountId = Guid.Parse(this.CurrentAccountId),
					Dosage = new long?(this.Dosage),
					MedicineFrequency = new long?(this.MedicineFrequencySelected > -1 ? this.MedicineFrequencySelected + 1 : 0),
					UnitOfMeasurement = this.UnitOfMeasurement,
					ImageUri = this.MedicineImage,
					Name = this.NewMedicineName,
					StartDate = this.StartDate,
					EndDate = this.EndDate
				};
				var updatedMedcine = await ServiceManager.Instance.MedicineService.CreateMedicineMultipartByAccountId(medicine1, this.CurrentAccountId);
				if (updatedMedcine != null)
				{
					this.EditedMedicineName = this.NewMedicineName;
					this._editedEndDate = this.EndDate;
					this.MedicineId = updatedMedcine.Id.ToString();

					// The non-short-circuit & evaluates both operands. MedicineId was just set
					// from the returned id, so isSave decides whether navigation happens.
					if (this.MedicineId != null & isSave)
					{
						if (!string.IsNullOrEmpty(this.VitalSignCode))
						{
							await SaveTagging();
							// Cleared after tagging so a later Submit does not tag the same
							// medicine again.
							this.VitalSignCode = string.Empty;
						}

						var response = await this._navigationService.NavigateAsync("SetMedicineReminder", new NavigationParameters()
					{
						{
							"medicineId",
							Guid.Parse(this.MedicineId).ToString()
						},
						{
							"Title",
							this.NewMedicineName
						},
						{
							"Category",
							"Medicine"
						},
						{
							"EndDate",
							this.EndDate
						}
					});
					}

				}
			}
			else
			{
				// Only the MedicineReminder tag is sent here; treatment plan tags are not rebuilt
				// on this path.
				List<Tag> localTag = new List<Tag>()
				{
					new Tag { Name = "MedicineReminder", Value = this.ReminderIdForMedicine }
				};
				Medicine obj = new Medicine()
				{
					Id = Guid.Parse(this.MedicineId),
					Dosage = new long?(this.Dosage),
					MedicineFrequency = new long?(this.MedicineFrequencySelected > -1 ? this.MedicineFrequencySelected + 1 : 0),
					UnitOfMeasurement = this.UnitOfMeasurement,
					ImageUri = this.MedicineImage,
					Name = this.NewMedicineName,
					StartDate = this.StartDate,
					EndDate = this.EndDate
				};
				if (!string.IsNullOrEmpty(this.Reminders))
				{
					obj.Tags = localTag.ToArray();
				}
				if (await ServiceManager.Instance.MedicineService.UpdateMedicineByAccountIdAndMedicineId(obj, this.CurrentAccountId, this.MedicineId.ToString()))
				{
					this._oldEndDate = this.EndDate;
					this.EditedMedicineName = this.NewMedicineName;
					this._editedEndDate = this.EndDate;
					if (this.MedicineId != null & isSave)
					{
						var response = await this._navigationService.NavigateAsync("SetMedicineReminder", new NavigationParameters()
					{
						{
							"medicineId",
							Guid.Parse(this.MedicineId).ToString()
						},
						{
							"Title",
							this.NewMedicineName
						},
						{
							"Category",
							"Medicine"
						},
						{
							"EndDate",
							this.EndDate
						}
					});
					}
				}
			}
			UserCanAct = true;
		}
		catch (Exception ex)
		{
			UserCanAct = true;
			AppCenterHelper.TrackCrashes(ex, "AddMedicineViewModel", "SetReminder");
		}
	}

	private async Task GetMedicineName()
	{
		AppCenterHelper.AddTrackEvent("Clicked Get Medicine List");
		var NavigationParam = new NavigationParameters();
		NavigationParam.Add("VitalSignCode", VitalSignCode);
		// Opens the medicine list page and passes the current vital sign code along.
		var response = await this._navigationService.NavigateAsync("GetMedicineList", NavigationParam);
	}

	/// <summary>
	/// Saves the medicine without navigating so that MedicineId is filled, then opens the vital
	/// sign tags page. CreatedOn is StartDate cut to whole minutes and then converted to local
	/// time; for example, 14:35:52 becomes 14:35:00. If the save fails, it still navigates with
	/// whatever MedicineId holds.
	/// </summary>
	private async Task SetTaggedIn()
	{
		AppCenterHelper.AddTrackEvent("Setting tags button clicked in Add Medicine");
		await SetReminder(false);
		var NavigationParam = new NavigationParameters();
		NavigationParam.Add("VSType", "Medicine");
		NavigationParam.Add("VSTypeId", MedicineId);
		NavigationParam.Add("CreatedOn", new DateTime(StartDate.Value.Year, StartDate.Value.Month, StartDate.Value.Day, StartDate.Value.Hour, StartDate.Value.Minute, 0).ToLocalTime());
		NavigationParam.Add("DefaultVitalSign", VitalSignCode);
		var response = await this._navigationService.NavigateAsync("VitalSignTags", NavigationParam);
	}
	/// <summary>
	/// Shows the end date input exactly when the toggle is on.
	/// </summary>
	public void EndDateToggle()
	{
		AppCenterHelper.AddTrackEvent("End Date Toggle Button Clicked in Add Medicine ");
		if (this.IsTooggleEnabled)
		{
			this.IsEndDateVisible = true;
		}
		else
		{
			this.IsEndDateVisible = false;
		}
	}

	/// <summary>
	/// Wraps one suggested name for the autocomplete's item source.
	/// </summary>
	public class MedicineListArray
	{
		public string Name { get; set; }
	}



	/// <summary>
	/// Finds the first Medicine-category reminder that has a tag whose value equals MedicineId. It
	/// resends that reminder with the current name as title and message and the current EndDate,
	/// keeping its times, repeat, start and tags. If there is no match, nothing is sent.
	/// </summary>
	private async Task SetAlarms(Guid? medicineId)
	{
		try
		{
			if (NewMedicineName != string.Empty)
			{
				// Refreshes the name from the autocomplete so the reminder gets the text that is
				// on screen.
				NewMedicineName = views1.Text.ToString();
			}
			var categoryReministers = await ServiceManager.Instance.ReminderService.GetReminderByAccountIdByCategoryNew(this.CurrentAccountId, "Medicine");
			if (categoryReministers != null)
			{
				var medicineReminder = categoryReministers.ToList().FirstOrDefault(s => s.Tags.Any(p => p.Value == this.MedicineId.ToString()));
				if (medicineReminder != null)
				{
					ReminderModelNew reminders = new ReminderModelNew
					{
						Id = medicineReminder.Id,
						Name = this.NewMedicineName,
						AccountId = Guid.Parse(this.CurrentAccountId),
						Category = medicineReminder.Category,
						ReminderTimesLocal = medicineReminder.ReminderTimesLocal,
						RepeatFrequency = medicineReminder.RepeatFrequency,
						StartDate = medicineReminder.StartDate,
						Tags = medicineReminder.Tags,
						EndDate = this.EndDate,
						NotificationTitle = "Fendavo Medicine Reminder",
						NotificationMessage = this.NewMedicineName
					};
					await ServiceManager.Instance.ReminderService.UpdateReminderByReminderIdNew(reminders);
				}
			}
		}
		catch (Exception ex)
		{
			AppCenterHelper.TrackCrashes(ex, "AddMedicineViewModel", "SetAlarms");
		}
	}
}
