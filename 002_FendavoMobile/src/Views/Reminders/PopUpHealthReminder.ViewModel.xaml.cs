/*
 * Backs a popup where the user picks a reminder frequency from two picker columns: a count from 1
 * to 30 and a unit of week, month or year. The constructor fills the Numbers and Unit collections
 * and nests both inside Area, which is the collection a multi-column picker binds to. SelectedArea
 * and LabelText notify through SetProperty from ViewModelBase, while the collection properties
 * notify through this class's own OnPropertyChanged. Both button commands log an event, clear
 * UserCanAct while the popup navigation service goes back, and then set it again.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.TranslationResources;
using IO.Swagger.Model;
using Mopups.PreBuilt;
using Mopups.Services;
using Prism.Navigation;
using Syncfusion.DataSource.Extensions;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;

namespace Fendavo.Mobile.Views.Reminders;

/// <summary>
/// Declares its own PropertyChanged event, and OnPropertyChanged raises only that event.
/// </summary>
public class PopUpHealthReminderViewModel : ViewModelBase, INotifyPropertyChanged
{
    #region Prep&&Constructor

	public readonly Fendavo.Mobile.IServices.IPopupPageNavigation popupNavigation;
	public event PropertyChangedEventHandler? PropertyChanged;

	protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	//Adding popupnavigation to the constructor
	public PopUpHealthReminderViewModel(INavigationService navigation, Fendavo.Mobile.IServices.IPopupPageNavigation navigation1) : base(navigation)
	{       
		popupNavigation = navigation1;
		// Area, Numbers and Unit must each be created before the loop and Add calls below fill
		// them.
		this.Area = new ObservableCollection<object>();
		

		this.Numbers = new ObservableCollection<object>();
		

		this.Unit = new ObservableCollection<object>();
		

		//Filling up the Numbers Picker with values from 1-30
		for (int i = 1; i < 31; i++)
		{
			// The bound i < 31 yields exactly 30 entries, 1 through 30, boxed as int because the
			// column collection holds objects.
			this.Numbers.Add(i);
        }
        //Filling up the Unit picker with a custom class, to distinguish the different frequency options from each other
        Unit.Add(new PopUpHealthReminder.FrequencyUnit { FrequencyLabel = Translations.ReminderActiveRemindersSortingCategories1, Unit = FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request.FrequencyUnitEnum.Week, FrequencyId = 1 });
		// Each entry pairs a translated label with an API frequency enum and an id; ids run 1, 2,
		// 3 for week, month and year.
		Unit.Add(new PopUpHealthReminder.FrequencyUnit { FrequencyLabel = Translations.ReminderActiveRemindersSortingCategories2, Unit = FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request.FrequencyUnitEnum.Month, FrequencyId = 2 });
        Unit.Add(new PopUpHealthReminder.FrequencyUnit { FrequencyLabel = Translations.ReminderActiveRemindersSortingCategories3, Unit = FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request.FrequencyUnitEnum.Year, FrequencyId = 3 });

		//Filling the Area with 2 pickers, the Numbers and the Unit picker
		Area.Add(this.Numbers);
		// Insertion order sets column order, so column 0 holds the counts and column 1 the units.
		Area.Add(this.Unit);
	}

	public override async void OnNavigatedFrom(INavigationParameters parameters)
	{
		try
		{

			// Puts this instance into the parameters under "ClassName" before the base handler
			// runs, so the base handler receives it; any exception is reported to crash tracking
			// rather than rethrown.
			parameters.Add("ClassName", this);
			base.OnNavigatedFrom(parameters);
		}
		catch (Exception ex)
		{
			AppCenterHelper.TrackCrashes(ex, nameof(PopUpHealthReminderViewModel), nameof(OnNavigatedFrom));
		}
	}

	public override async void OnNavigatedTo(INavigationParameters parameters)
	{
		try
		{
			// Same pattern as OnNavigatedFrom: this instance is added under "ClassName", then the
			// base handler runs, and failures are logged rather than thrown.
			parameters.Add("ClassName", this);
			base.OnNavigatedTo(parameters);
		}
		catch (Exception ex)
		{
			AppCenterHelper.TrackCrashes(ex, nameof(PopUpHealthReminderViewModel), nameof(OnNavigatedTo));
		}
	}
	#endregion

	#region Bindables

	private ObservableCollection<object> _Area;
    public ObservableCollection<object> Area
    {
        get => _Area;
        set
        {
            // Assigning the instance already held returns early, so no change notification is
            // raised.
            if (object.Equals(_Area, value))
            {
                return;
            }

            _Area = value;
            OnPropertyChanged(nameof(Area));
        }
    }

    //ObservableCollection for the Numbers
    private ObservableCollection<object> _Numbers;
    private ObservableCollection<object> Numbers
    {
        get => _Numbers;
        set
        {
            // Numbers is private, but its setter still raises a notification under its own name.
            if (object.Equals(_Numbers, value))
            {
                return;
            }

            _Numbers = value;
            OnPropertyChanged(nameof(Numbers));
        }
    }


    //ObservableCollection for the Unit
    private ObservableCollection<object> _Unit;
    private ObservableCollection<object> Unit
    {
        get => _Unit;
        set
        {
            if (object.Equals(_Unit, value))
            {
                return;
            }

            _Unit = value;
            OnPropertyChanged(nameof(Unit));
        }
    }

    private ObservableCollection<string> _Header;
    public ObservableCollection<string> Header
    {
        get => _Header;
        set
        {
            if (object.Equals(_Header, value))
            {
                return;
            }

            _Header = value;
            OnPropertyChanged(nameof(Header));
        }
    }

    private object _selectedarea;

    public object SelectedArea
    {
        get { return _selectedarea; }
        set { 
            // SetProperty from ViewModelBase stores the picker's selection in the field and
            // notifies bindings.
            SetProperty(ref _selectedarea, value); }
    }

   

    private string _labelText;

    public string LabelText
    {
        get { return _labelText; }
        set { SetProperty(ref _labelText, value); }
    }


    //Right Button, closes the popup
    public ICommand OkPressed => new Command(async () => await Open());

    //Left Button, closes the popup
    public ICommand CancelPressed => new Command(async () => await Close());

    #endregion Bindables

    #region BindableMethods

    //Cancel Button Method
    private async Task Close()
    {
        AppCenterHelper.AddTrackEvent("Back button pressed from Health Reminder Popup");

        // UserCanAct stays false until GoBackAsync completes and is then set back to true.
        this.UserCanAct = false;
        await popupNavigation.GoBackAsync();
        this.UserCanAct = true;
    }

    //OK Button Method
    private async Task Open()
    {
        AppCenterHelper.AddTrackEvent("Open button pressed from Health Reminder Popup");

        // Runs the same sequence as Close; only the tracked event text differs.
        this.UserCanAct = false;
        await popupNavigation.GoBackAsync();
        this.UserCanAct = true;
    }

	#endregion
}
