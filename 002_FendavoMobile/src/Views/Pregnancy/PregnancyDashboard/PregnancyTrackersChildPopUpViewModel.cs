/*
 * View model for a two-step popup that first asks for a due date, then for an optional child name
 * and gender, and then creates a pregnancy profile. OnNavigatedTo loads the step-one texts and the
 * translated gender options. NextCommand moves to step two only once a due date has been picked,
 * and PreviousCommand goes back. DoneCommand builds a PregnancyCreationModel from the account id
 * read at construction and sends it to the pregnancy service, closing the popup when the call
 * succeeds. The IsViewOneVisible and IsViewTwoVisible flags are the shared state the view switches
 * on, and both commands always set them as a pair.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services.PregnancyServices.PregnancyService;
using Fendavo.Mobile.Services;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Devices;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

/// <summary>
/// Raises its own PropertyChanged event, and every setter compares the old and new values first, so
/// bindings are notified only on a real change.
/// </summary>
public class PregnancyTrackersChildPopUpViewModel : ViewModelBase, INotifyPropertyChanged
{
    private readonly ITranslator translator1;
    private readonly IPopupPageNavigation popupNavigation;
    private string _currentAccountId;
    /// <summary>
    /// Step one is showing when the popup opens; step two stays hidden until NextCommand succeeds.
    /// </summary>
    private bool _isViewOneVisible = true;
    private bool _isViewTwoVisible;
    private DateTime _dueDate;
    public ObservableCollection<GenderList> gender;
    private GenderList selectedItem;
    private bool _hasDueDateError;
    /// <summary>
    /// Holds the time at which the view model was built and is not refreshed on later navigations.
    /// </summary>
    private DateTime _minimumDate = DateTime.Now;
    private string _trackerIcon;
    private string _trackerTitle;
    private string _trackerDescription;
    private string _childGender;
    /// <summary>
    /// Starts empty; AddNewProfile also turns the translated "Gender" placeholder back into an
    /// empty string before sending it.
    /// </summary>
    private string _genderText = string.Empty;
    private string _childName = string.Empty;
    private bool _loading = false;

    public event PropertyChangedEventHandler PropertyChanged;
    protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Uses object.Equals, which copes with a null on either side, so assigning null to a null
    /// field raises nothing; it returns whether the value changed.
    /// </summary>
    private bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
    {
        if (Equals(storage, value))
        {
            return false;
        }

        storage = value;
        OnPropertyChanged(propertyName);
        return true;
    }

    public PregnancyTrackersChildPopUpViewModel(Prism.Navigation.INavigationService navigation, IPopupPageNavigation navigation1, ITranslator translator)
       : base(navigation)
    {
        popupNavigation = navigation1;
        translator1 = translator;
        // Read once here; AddNewProfile later runs Guid.Parse on it, so a null or non-GUID id only
        // fails at submit time, inside that method's catch.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
    }

    public override void OnNavigatedTo(Prism.Navigation.INavigationParameters parameters)
    {
        // The tracker icon, title and description are reset to the step-one texts on every
        // arrival.
        FillInitValues();

        // A new collection is built on each navigation, so the Gender setter sees a different
        // reference and notifies the view; the labels come from the translator and so follow the
        // current language.
        Gender = new ObservableCollection<GenderList>();
        Gender.Add(new GenderList() { Type = translator1.GetTranslation("Female") });
        Gender.Add(new GenderList() { Type = translator1.GetTranslation("Male") });
        ChildGender = translator1.GetTranslation("Gender");

        // Puts this instance into the parameters under "ClassName" before handing them to the base
        // class.
        parameters.Add("ClassName", this);
        base.OnNavigatedTo(parameters);
    }

    /// <summary>
    /// Declared async void, so the try/catch is the only thing that stops an exception from the
    /// base call from escaping; it goes to crash tracking instead.
    /// </summary>
    public override async void OnNavigatedFrom(Prism.Navigation.INavigationParameters parameters)
    {
        try
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnancyTrackersChildPopUpViewModel", "OnNavigatedFrom");
        }
    }

    public string CurrentAccountId
    {
        get => _currentAccountId;
        set
        {
            if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
            {
                return;
            }

            _currentAccountId = value;
            OnPropertyChanged(nameof(CurrentAccountId));
        }
    }
    public bool IsViewOneVisible
    {
        get => _isViewOneVisible;
        set
        {
            if (_isViewOneVisible == value) return;
            _isViewOneVisible = value;
            OnPropertyChanged(nameof(IsViewOneVisible));
        }
    }

    public bool IsViewTwoVisible
    {
        get => _isViewTwoVisible;
        set
        {
            if (_isViewTwoVisible == value) return;
            _isViewTwoVisible = value;
            OnPropertyChanged(nameof(IsViewTwoVisible));
        }
    }

    public DateTime DueDate
    {
        get => _dueDate;
        set
        {
            if (_dueDate == value)
            {
                return;
            }

            // Also raises a change for NextCommand, so a binding re-reads that property and
            // receives a freshly created Command.
            SetProperty(ref _dueDate, value);
            OnPropertyChanged(nameof(NextCommand));
        }
    }

    public ObservableCollection<GenderList> Gender
    {
        get => gender;
        set
        {
            // Compares references, so assigning the same collection instance again raises nothing.
            if (Equals(gender, value))
                return;

            SetProperty(ref gender, value);
        }
    }

    public GenderList SelectedItem
    {
        get => selectedItem;
        set
        {
            if (Equals(selectedItem, value))
                return;
            selectedItem = value;
            OnPropertyChanged(nameof(SelectedItem));
        }
    }

    public bool HasDueDateError
    {
        get => _hasDueDateError;
        set
        {
            if (_hasDueDateError == value) return;
            _hasDueDateError = value;
            OnPropertyChanged(nameof(HasDueDateError));
        }
    }

    public DateTime MinimumDate
    {
        get => _minimumDate;
        set
        {
            if (_minimumDate == value) return;
            _minimumDate = value;
            OnPropertyChanged(nameof(MinimumDate));
        }
    }

    public string TrackerIcon
    {
        get => _trackerIcon;
        set
        {
            if (string.Equals(_trackerIcon, value, StringComparison.Ordinal))
                return;
            _trackerIcon = value;
            OnPropertyChanged(nameof(TrackerIcon));
        }
    }

    public string TrackerTitle
    {
        get => _trackerTitle;
        set
        {
            if (string.Equals(_trackerTitle, value, StringComparison.Ordinal))
                return;
            _trackerTitle = value;
            OnPropertyChanged(nameof(TrackerTitle));
        }
    }

    public string TrackerDescription
    {
        get => _trackerDescription;
        set
        {
            if (string.Equals(_trackerDescription, value, StringComparison.Ordinal))
                return;
            _trackerDescription = value;
            OnPropertyChanged(nameof(TrackerDescription));
        }
    }

    public string ChildGender
    {
        get => _childGender;
        set
        {
            if (string.Equals(_childGender, value, StringComparison.Ordinal))
                return;
            _childGender = value;
            OnPropertyChanged(nameof(ChildGender));
        }
    }

    public string GenderText
    {
        get => _genderText;
        set
        {
            if (string.Equals(_genderText, value, StringComparison.Ordinal))
                return;
            _genderText = value;
            OnPropertyChanged(nameof(GenderText));
        }
    }

    public string ChildName
    {
        get => _childName;
        set
        {
            if (string.Equals(_childName, value, StringComparison.Ordinal))
                return;
            _childName = value;
            OnPropertyChanged(nameof(ChildName));
        }
    }

    public bool Loading
    {
        get => _loading;
        set
        {
            if (_loading == value)
                return;

            SetProperty(ref _loading, value);
        }
    }


    /// <summary>
    /// Closes this popup first and only then opens the cancel-flow popup, in that order.
    /// </summary>
    public ICommand CloseCommand => new Command(async () =>
    {
        AppCenterHelper.AddTrackEvent("Close Button pressed in Pregnancy Trackers Child POpup");
        await popupNavigation.GoBackAsync();
        await popupNavigation.NavigateAsync("PregnancyCancelFlowPopUp");
    });


    public ICommand DoneCommand => new Command(async () =>
    {
        // AddNewProfile catches its own exceptions, so this command never throws.
        await AddNewProfile();
    });

    public ICommand NextCommand => new Command(() =>
    {
      // default(DateTime) is DateTime.MinValue, which _dueDate keeps until the user picks a date.
      // Any picked date differs from it, so the check passes and the view switches to step two.
      if (DueDate != default(DateTime)) 
                {
                    IsViewOneVisible = false;
                    IsViewTwoVisible = true;
                    TrackerTitle = translator1.GetTranslation("Littleonetitle");
                    TrackerDescription = string.Empty;

                    // Step two gets its own icon and title and clears the description.
                    TrackerIcon = "https://images.example/mobileimages/pregnancy/babyfeet.png";               
           }
            else
            {
                HasDueDateError = true;
            }
    });

    /// <summary>
    /// Restores the same texts that FillInitValues sets, but leaves DueDate, ChildName and
    /// GenderText as they were, so nothing the user entered is lost.
    /// </summary>
    public ICommand PreviousCommand => new Command(() =>
    {
        IsViewOneVisible = true;
        IsViewTwoVisible = false;
        TrackerIcon = "https://images.example/mobileimages/pregnancy/schedule.png";
        TrackerDescription = translator1.GetTranslation("Enableduedatedescription");
        TrackerTitle = translator1.GetTranslation("Enableduedatetitle");
    });

    private void FillInitValues()
    {
        try
        {
            TrackerIcon = "https://images.example/mobileimages/pregnancy/schedule.png";
            TrackerDescription = translator1.GetTranslation("Enableduedatedescription");
            TrackerTitle = translator1.GetTranslation("Enableduedatetitle");
        }
        catch (Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnancyTrackersChildPopUpViewModel", "FillInitValues");
        }
    }

    private async Task AddNewProfile()
    {
        try
        {
            AppCenterHelper.AddTrackEvent("Add New Profile pressed in Pregnancy Trackers Child Popup");

            // If the placeholder text was never replaced with a real choice, an empty gender is
            // sent.
            if (GenderText == translator1.GetTranslation("Gender"))
            {
                GenderText = string.Empty;
            }

            Loading = true;
            // ExpectedDate adds one day before converting to UTC; ToUniversalTime treats local and
            // unspecified values as local time. For example, a date of 10 March 00:00 at UTC+2
            // becomes 11 March 00:00 local, which is 10 March 22:00 UTC.
            var pregnancyCreationModel = new PregnancyCreationModel()
            {
                AccountId = Guid.Parse(CurrentAccountId),
                ChildGender = GenderText,
                ChildName = ChildName,
                ExpectedDate = DueDate.AddDays(1).ToUniversalTime(),
            };
            // A false result turns off Loading and returns without closing the popup or showing a
            // message.
            var result = await ServiceManager.Instance.PregnancyLocator.PregnanciesService.CreatePregnancyProfile(pregnancyCreationModel);
            if (!result)
            {
                Loading = false;
                return;
            }

            Loading = false;
            await popupNavigation.GoBackAsync();

        }
        catch (Exception ex)
        {
            // Loading is cleared here as well, so a parse or service exception does not leave the
            // busy state on.
            Loading = false;
            AppCenterHelper.TrackCrashes(ex, "PregnancyTrackersChildPopUpViewModel", "AddNewProfile");
        }
    }

    /// <summary>
    /// Wraps one translated gender label in Type for the list the view displays.
    /// </summary>
    public class GenderList
    {
        public string Type { get; set; }
    }
}
