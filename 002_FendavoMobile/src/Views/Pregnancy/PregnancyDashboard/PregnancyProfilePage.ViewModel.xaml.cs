/*
 * Backs a pregnancy profile screen by holding the child's name, gender and due date, filling them
 * from navigation parameters and saving them through the pregnancy service. On arrival, the fields
 * come from a "DeepLinkLoad" string (which loads the account's first profile) or from a passed
 * "ProfileObject". ProfileObjectLocal then decides what Save does: when it is null a new profile
 * is created, otherwise the existing one is updated. DuDateChk keeps the loaded due date, so Save
 * can tell whether the user moved it. Every bindable property raises PropertyChanged only when its
 * value really changes.
 */
using CommunityToolkit.Mvvm.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Services.PregnancyServices.PregnancyService;
using Fendavo.Mobile.ViewModels;
using Microsoft.Maui;
using Prism.Navigation;
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Application = Microsoft.Maui.Controls.Application;
using DateTime = System.DateTime;
using Command = Microsoft.Maui.Controls.Command;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;

using Fendavo.Mobile.ViewModels;
using banditoth.MAUI.Multilanguage.Interfaces;
using CommunityToolkit.Maui.Views;
using Fendavo.Mobile.Services;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.Linq;

public class PregnancyProfilePageViewModel : Fendavo.Mobile.ViewModelBase, INotifyPropertyChanged
{
    /// <summary>
    /// Wraps one display label so the gender choices can be bound as a list; Type holds the
    /// translated text.
    /// </summary>
    public class GenderList
    {
        public string Type { get; set; }
    }
    

    public PregnancyProfilePageViewModel(INavigationService navigation, ITranslator translator) : base(navigation)
    {
        translator1 = translator;
        // The gender choices are built once here from translated labels, with "Female" first and
        // "Male" second.
        gender = new ObservableCollection<GenderList>();
        gender.Add(new GenderList() { Type = translator1.GetTranslation("Female") });
        gender.Add(new GenderList() { Type = translator1.GetTranslation("Male") });
        // The account id is read from cache storage once, at construction, and is later used to
        // look up profiles for a deep link.
        CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
    }

    /// <summary>
    /// The deep-link load is awaited before the "ProfileObject" check runs, so when both keys are
    /// present the passed profile overwrites the values loaded from the service.
    /// </summary>
    public override async void OnNavigatedTo(INavigationParameters parameters)
    {
        

        if (parameters != null && parameters.ContainsKey("DeepLinkLoad"))
        {
            if (parameters["DeepLinkLoad"] is string deepLink)
            {
                if (deepLink != null)
                {
                    var selectedProfile = await ServiceManager.Instance.PregnancyLocator.PregnanciesService.GetPregnancyProfilesByAccountId(CurrentAccountId);
                    

                    // Only the first profile returned is used; a null or empty result leaves every
                    // field unset, so a later Save takes the create path.
                    if (selectedProfile != null && selectedProfile.Any())
                    {
                        ProfileObjectLocal = selectedProfile.FirstOrDefault();
                        
                        // DuDate and DuDateChk start equal, and Save compares their Date parts to
                        // find out whether the user picked a different day.
                        this.DuDate = ProfileObjectLocal.ExpectedDate.ToUniversalTime();
                        this.DuDateChk = ProfileObjectLocal.ExpectedDate.ToUniversalTime();
                        this.ChildGender = ProfileObjectLocal.ChildGender;
                        this.ChildName = ProfileObjectLocal.ChildName;
                    }
                }
            }
        }


        if (parameters != null && parameters.ContainsKey("ProfileObject"))
        {
            if (parameters["ProfileObject"] is Services.PregnancyServices.PregnancyService.Profile profile)
            {
                if (profile != null)
                {
                    this.ProfileObjectLocal = profile;
                    this.DuDate=profile.ExpectedDate.ToUniversalTime();
                    this.DuDateChk = profile.ExpectedDate.ToUniversalTime();
                    this.ChildGender = profile.ChildGender;
                    this.ChildName = profile.ChildName;
                }
            }
        }

        TrackerIcon = $"https://images.example/mobileimages/pregnancy/schedule.png";
        TrackerBabyIcon = $"https://images.example/mobileimages/pregnancy/babyfeet.png";

        // The view model passes itself to the base class under "ClassName"; OnNavigatedFrom does
        // the same when the page is left.
        parameters.Add("ClassName", this);

        base.OnNavigatedTo(parameters);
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
            // Failures while leaving the page are sent to AppCenterHelper and are not rethrown.
            AppCenterHelper.TrackCrashes(ex, nameof(PregnancyProfilePageViewModel), nameof(OnNavigatedFrom));
        }
    }
    

    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string? propertyName = null)
    {
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// Returns false and raises nothing when the stored value already equals the new one under
    /// object.Equals; Loading and Gender go through this helper.
    /// </summary>
    bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
    {
        if (object.Equals(storage, value))
            return false;

        storage = value;
        this.OnPropertyChanged(propertyName);
        return true;
    }

    readonly ITranslator translator1;

    /// <summary>
    /// DuDateChk holds a copy of the due date as it was loaded, and Save uses it as the reference
    /// point.
    /// </summary>
    public DateTime DuDateChk { get => duDateChk; set { if (System.DateTime.Equals(duDateChk, value)) return; duDateChk = value; OnPropertyChanged(); } }

    DateTime duDateChk;
    public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;
    public DateTime DuDate { get => duDate; set { if (System.DateTime.Equals(duDate, value)) return; duDate = value; OnPropertyChanged(); } }

    DateTime duDate;
    string childGender;
    string childName;
    string trackericon;
    string trackerbabyicon;
    /// <summary>
    /// minimumDate is set to the local time when the instance is created and does not change on its
    /// own afterwards.
    /// </summary>
    DateTime minimumDate = DateTime.Now;
    private bool _loading;
    private Fendavo.Mobile.Services.PregnancyServices.PregnancyService.Profile profileObjectLocal;

    public string ChildGender { get => childGender; set { if (string.Equals(childGender, value, StringComparison.Ordinal)) return; childGender = value; OnPropertyChanged(); } }
    public string ChildName { get => childName; set { if (string.Equals(childName, value, StringComparison.Ordinal)) return; childName = value; OnPropertyChanged(); } }
    public string TrackerIcon { get => trackericon; set { if (string.Equals(trackericon, value, StringComparison.Ordinal)) return; trackericon = value; OnPropertyChanged(); } }
    public string TrackerBabyIcon { get => trackerbabyicon; set { if (string.Equals(trackerbabyicon, value, StringComparison.Ordinal)) return; trackerbabyicon = value; OnPropertyChanged(); } }
    public DateTime MinimumDate { get => minimumDate; set { if (System.DateTime.Equals(minimumDate, value)) return; minimumDate = value; OnPropertyChanged(); } }

    public bool Loading
    {
        get => _loading;
        set
        {
            if (_loading != value)
            {
                SetProperty(ref _loading, value);
            }
        }
    }

    public Fendavo.Mobile.Services.PregnancyServices.PregnancyService.Profile ProfileObjectLocal { get => profileObjectLocal; set { if (object.Equals(profileObjectLocal, value)) return; profileObjectLocal = value; OnPropertyChanged(); } }
    public ObservableCollection<GenderList> gender;

    public ObservableCollection<GenderList> Gender
    {
        get => gender;
        set
        {
            if (object.Equals(gender, value)) return;
            SetProperty(ref gender, value);
        }
    }




    /// <summary>
    /// Save turns this off for the length of its call so repeated taps cannot start a second
    /// request; it starts true.
    /// </summary>
    public bool IsSaveEnabled
    {
        get => isSaveEnabled;
        set { if (isSaveEnabled == value) return; isSaveEnabled = value; OnPropertyChanged(); }
    }

    bool isSaveEnabled = true;


    public string CurrentAccountId
    {
        get => currentCustomerId;
        set { if (string.Equals(currentCustomerId, value, StringComparison.Ordinal)) return; currentCustomerId = value; OnPropertyChanged(); }
    }
    string currentCustomerId;

    /// <summary>
    /// Each read of this property builds a new Command around Save.
    /// </summary>
    public ICommand SaveCommand => new Microsoft.Maui.Controls.Command(async () => await Save());

    async Task Save()
    {
        AppCenterHelper.AddTrackEvent("Save button pressed from Pregnancy Profile");
        try
        {
            IsSaveEnabled = false;
            Loading = true;
            if (ProfileObjectLocal != null)
            {
                // On update, a blank name or gender falls back to the stored value. If the picked
                // date is the same calendar day as DuDateChk, it is sent unchanged in UTC.
                // Otherwise one day is added first: with a loaded date on the 10th and a picked
                // date on the 12th, the 13th is sent after conversion to UTC.
                var updatedProfile = new PregnancyUpdateModel
                {
                    ChildGender = string.IsNullOrWhiteSpace(ChildGender) ? ProfileObjectLocal.ChildGender : ChildGender,
                    ChildName = string.IsNullOrWhiteSpace(ChildName) ? ProfileObjectLocal.ChildName : ChildName,
                    ExpectedDate = DuDate.Date == DuDateChk.Date ? DuDate.ToUniversalTime() : (DuDate.AddDays(1).ToUniversalTime())
                };

                var profileUpdated = await ServiceManager.Instance.PregnancyLocator.PregnanciesService.UpdatePregnancyProfile(updatedProfile, ProfileObjectLocal.Id.ToString());
                // When the service returns false, no alert is shown and the page stays open; the
                // flags below are still reset.
                if (profileUpdated)
                {
                    await Application.Current.MainPage.DisplayAlert("Fendavo", "Profile Updated Successfully", translator1.GetTranslation("Ok"));

                    await _navigationService.GoBackAsync();
                }
            }
            else
            {
                // On create, name and gender are sent as entered with no fallback. The account id
                // is parsed as a Guid from the cached selected profile id, and a value that is not
                // a GUID throws, which the catch below handles.
                var pregnancyProfile = new PregnancyCreationModel
                {
                    AccountId = Guid.Parse(Helper.CacheStorageHelper.SelectedProfileId()),
                    ChildGender = ChildGender,
                    ChildName = ChildName,
                    ExpectedDate = DuDate.Date == DuDateChk.Date ? DuDate.ToUniversalTime() : (DuDate.AddDays(1).ToUniversalTime())
                };

                var profileCreated = await ServiceManager.Instance.PregnancyLocator.PregnanciesService.CreatePregnancyProfile(pregnancyProfile);
                if (profileCreated)
                {
                    // The create path shows the same success text as the update path and then goes
                    // back.
                    await Application.Current.MainPage.DisplayAlert("Fendavo", "Profile Updated Successfully", translator1.GetTranslation("Ok"));
                    await _navigationService.GoBackAsync();
                }
            }
            // Both flags are reset whether the service call succeeds or returns false, so the
            // button and the spinner recover.
            Loading = false;
            IsSaveEnabled = true;
        }
        catch (Exception ex)
        {
            // The catch resets the same flags so the screen does not stay locked after an
            // exception.
            Loading = false;
            IsSaveEnabled = true;
            // Exceptions are only logged through AppCenterHelper; the user sees no error message.
            AppCenterHelper.TrackCrashes(ex, nameof(PregnancyProfilePageViewModel), nameof(Save));
        }
    }
}
