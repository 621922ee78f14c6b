/*
 * Backs a popup form for adding a family member to the signed-in account. It holds the name,
 * e-mail, date of birth and gender bound from the view, along with one error flag for each field.
 * The e-mail flag is recomputed on every change to the e-mail, while the other flags are set only
 * when Next finds a field empty. On Next, valid input becomes a PersonModel that is sent to the
 * person service. A returned id closes the popup and hands the model back to the caller, and a
 * returned status is shown in an alert. Both navigation hooks add the view model under "ClassName"
 * before calling the base.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services.PersonsServices;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;

namespace Fendavo.Mobile.Views.MyFamily
{
    public class AddFamilyMemberAndProfileViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        private readonly Prism.Services.IPageDialogService _pageDialogService;
        private readonly Helper.IServiceHelper _serviceHelper;
        private readonly IPopupPageNavigation popupNavigation;
        private readonly ITranslator translator1;

        /// <summary>
        /// Error flags for the view; each raises PropertyChanged only when its value actually
        /// changes.
        /// </summary>
        bool _isNameHasError; public bool IsNameHasError
        {
            get { return _isNameHasError; }
            set { if (_isNameHasError == value) return; _isNameHasError = value; OnPropertyChanged(nameof(IsNameHasError)); }
        }
        bool _isEmailHasError; public bool IsEmailHasError
        {
            get { return _isEmailHasError; }
            set { if (_isEmailHasError == value) return; _isEmailHasError = value; OnPropertyChanged(nameof(IsEmailHasError)); }
        }
        bool _isDOBHasError; public bool IsDOBHasError
        {
            get { return _isDOBHasError; }
            set { if (_isDOBHasError == value) return; _isDOBHasError = value; OnPropertyChanged(nameof(IsDOBHasError)); }
        }
        bool _isGenderHasError; public bool IsGenderHasError
        {
            get { return _isGenderHasError; }
            set { if (_isGenderHasError == value) return; _isGenderHasError = value; OnPropertyChanged(nameof(IsGenderHasError)); }
        }

        /// <summary>
        /// Filled from the cache in the constructor and passed as the account id when the family
        /// member is created.
        /// </summary>
        string _loggedInAccountId; public string LoggedInAccountId
        {
            get { return _loggedInAccountId; }
            set { if (string.Equals(_loggedInAccountId, value, StringComparison.Ordinal)) return; _loggedInAccountId = value; OnPropertyChanged(nameof(LoggedInAccountId)); }
        }

        string _fullname; public string FullName
        {
            get { return _fullname; }
            set { if (string.Equals(_fullname, value, StringComparison.Ordinal)) return; SetProperty(ref _fullname, value); }
        }
        string _emailofmember; public string EmailIdofMember
        {
            get { return _emailofmember; }
            // After storing the value, the setter recomputes the e-mail error flag: "abc" makes
            // MailAddress throw FormatException, so the flag becomes true, while an empty value
            // clears it.
            set { if (string.Equals(_emailofmember, value, StringComparison.Ordinal)) return; SetProperty(ref _emailofmember, value); if (IsEamilValid(value)) { IsEmailHasError = false; } else { IsEmailHasError = true; } }
        }
        DateTime? _dateofbirth; public DateTime? DateOfBirth
        {
            get { return _dateofbirth; }
            set { if (value == _dateofbirth) return; SetProperty(ref _dateofbirth, value); }
        }

        /// <summary>
        /// Starts as true until something sets it otherwise.
        /// </summary>
        bool _ismemberselected = true; public bool IsMemberSelected
        {
            get { return _ismemberselected; }
            set { if (_ismemberselected == value) return; _ismemberselected = value; OnPropertyChanged(nameof(IsMemberSelected)); }
        }
        string _gendertext = String.Empty; public string GenderText
        {
            get { return _gendertext; }
            set { if (string.Equals(_gendertext, value, StringComparison.Ordinal)) return; _gendertext = value; OnPropertyChanged(nameof(GenderText)); }
        }

        #region Command
        /// <summary>
        /// Each read of these properties builds a new Command. Command runs the async method
        /// without awaiting it, so NextCommandClicked catches and logs its own exceptions.
        /// </summary>
        public System.Windows.Input.ICommand CloseCommand { get => new Microsoft.Maui.Controls.Command(async () => { await Close(); }); }
        public System.Windows.Input.ICommand NextCommand { get => new Microsoft.Maui.Controls.Command(async () => { await NextCommandClicked(); }); }
        #endregion
        /// <summary>
        /// Plain field with no change notification; it is written only by OnNavigatedTo.
        /// </summary>
        public string FamilyManagerId;

        bool _loading; public bool Loading
        {
            get { return _loading; }
            set { if (_loading == value) return; SetProperty(ref _loading, value); }
        }

        /// <summary>
        /// Captured once when the view model is built and never refreshed by this class.
        /// </summary>
        DateTime _maxdate = DateTime.Now;
        public DateTime MaxDate
        {
            get { return _maxdate; }
            set
            {
                if (DateTime.Equals(_maxdate, value))
                    return;
                _maxdate = value;
                OnPropertyChanged(nameof(MaxDate));
            }
        }
        /// <summary>
        /// Declared here, so this class's OnPropertyChanged and SetProperty raise this event for
        /// the bound view.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when object.Equals finds the values equal. The setters
        /// above also compare before calling this, so an unchanged value never reaches it.
        /// </summary>
        private bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] String propertyName = null)
        {
            if (object.Equals(storage, value))
                return false;
            storage = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        public ObservableCollection<GenderList> gender;
        public ObservableCollection<GenderList> Gender
        {
            get
            {
                return gender;
            }

            set
            {
                if (Equals(gender, value))
                    return;
                gender = value;
                OnPropertyChanged(nameof(Gender));
            }
        }
        public AddFamilyMemberAndProfileViewModel(INavigationService navigation, IPopupPageNavigation navigation1, ITranslator translator) : base(navigation)
        {
            // Read once at construction, so a later change to the cached account is not picked up
            // by this instance.
            LoggedInAccountId = CacheStorageHelper.SignedInInAccountId();
            translator1 = translator;
            popupNavigation = navigation1;

            // The labels are translated once when the view model is built, Female before Male.
            // Setting the field directly raises no notification.
            gender = new ObservableCollection<GenderList>();            
            gender.Add(new GenderList { Type = translator1.GetTranslation("Female") });
            gender.Add(new GenderList { Type = translator1.GetTranslation("Male") });
        }

        /// <summary>
        /// Only the year parts are compared, ignoring month and day, so someone born in December of
        /// year Y counts as adult from January of year Y+21.
        /// </summary>
        public bool IsAdult(DateTime dateOfBirth)
        {
            var year = dateOfBirth.Year;
            var nowYear = DateTime.Now.Year;

            if ((nowYear - year) >= 21)
            {
                return true;
            }
            return false;
        }
        private async System.Threading.Tasks.Task Close()
        {
            AppCenterHelper.AddTrackEvent("Close button pressed from Add Family Member");
            // Closes the popup without parameters, so the caller gets no "Next" entry.
            await popupNavigation.GoBackAsync();
        }
        private async System.Threading.Tasks.Task NextCommandClicked()
        {
            try
            {
                AppCenterHelper.AddTrackEvent("Next button Clicked In Add Family Member");
                Loading = true;
                // The e-mail is checked through its error flag rather than for emptiness, so a
                // blank e-mail passes. The other three fields must be present.
                if (!string.IsNullOrEmpty(FullName) && !IsEmailHasError && DateOfBirth != null && !string.IsNullOrEmpty(GenderText))
                                {
                                    // Clears all four flags before the service call, so errors
                                    // from an earlier attempt disappear.
                                    IsDOBHasError = false;
                                    IsGenderHasError = false;
                                    IsNameHasError = false;
                                    IsEmailHasError = false;

                            // DateOfBirth was already checked above, so the throw is a guard. The
                            // relation is always the fixed text "FamilyMember".
                            PersonModel oData = new PersonModel
                            {
                                firstName = FullName,
                                email = EmailIdofMember,
                                dateOfBirth = DateOfBirth != null ? (DateTime)DateOfBirth : throw new Exception("DateOfBirth can't be null"),
                                relation = "FamilyMember",
                                gender = GenderText,
                            };
                            // Goes through the ServiceManager singleton rather than an injected
                            // service.
                            GetUserId RESULT = await Services.ServiceManager.Instance.PersonService.CreateFamilyMemberInMyFamilyV2(LoggedInAccountId, oData);
                            // A non-null id counts as success. The caller receives "Next" as true
                            // and the same PersonModel that was sent. If RESULT is null, nothing
                            // is shown to the user.
                            if (RESULT != null && RESULT.id != null)
                            {
                                await popupNavigation.GoBackAsync(new NavigationParameters { { "Next", true }, { "PersonModel", oData } });
                            }
                            else if (RESULT != null && RESULT.status != null)
                            {
                                // Shows the service's status text as the message, with the app
                                // name as the title and a translated OK button.
                                await App.Current.MainPage.DisplayAlert("Fendavo", RESULT.status, translator1.GetTranslation("Ok"));
                            }
                        }
                else
                {
                    // Sets only the flags of missing fields and clears none. The e-mail flag keeps
                    // whatever the setter last gave it.
                    if (DateOfBirth == null)
                    {
                        IsDOBHasError = true;
                    }
                    if (string.IsNullOrEmpty(GenderText))
                    {
                        IsGenderHasError = true;
                    }
                    if (string.IsNullOrEmpty(FullName))
                    {
                        IsNameHasError = true;
                    }
                        }

                // Loading is reset on both the success and validation paths; the catch below
                // resets it when a call throws.
                Loading = false;
            }
            catch (Exception ex)
            {

                Loading = false;
                // The exception is logged and swallowed, so the user gets no alert for a failed
                // request.
                AppCenterHelper.TrackCrashes(ex, "AddFamilyMemberAndProfileViewModel", "NextCommandClicked");
            }
        }
        /// <summary>
        /// Maps 1 to "Male" and 2 to "Female"; 3, any other number and null all give "Other". The
        /// returned names are not translated.
        /// </summary>
        public string GetGenderName(int? value)
        {
            if (value != null)
            {
                switch ((int)value)
                {
                    case 1:
                        return "Male";
                    case 2:
                        return "Female";
                    case 3:
                        return "Other";

                    default:
                        return "Other";
                }
            }
            return "Other";
        }

        /// <summary>
        /// Item type for the gender list; Type holds the translated label.
        /// </summary>
        public class GenderList
        {
            public string Type { get; set; }
        }
        private void ItemTapped(object item)
        {
            if (((item as string) == "Profile"))
                IsMemberSelected = false;
            else
                IsMemberSelected = true;
        }
        /// <summary>
        /// An empty address is valid, as the e-mail is optional. Only FormatException is turned
        /// into false; the parsed address is discarded.
        /// </summary>
        public bool IsEamilValid(string emailaddress)
        {
            if (string.IsNullOrEmpty(emailaddress))
            {
                return true;
            }
            try
            {
                var m = new System.Net.Mail.MailAddress(emailaddress);

                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                // FamilyManagerId is replaced only when the key is present and holds a string;
                // otherwise the earlier value stays.
                if (parameters != null && parameters.ContainsKey("FamilyManagerId"))
                {
                    var val = parameters["FamilyManagerId"] as string;
                    if (val != null)
                    {
                        FamilyManagerId = val;
                    }
                }
                // This call is outside the null check, so null parameters throw here. The
                // exception is then logged, and base.OnNavigatedTo is skipped.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "AddFamilyMemberAndProfileViewModel", "OnNavigatedTo");
            }
        }
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Adds the view model before calling the base, as OnNavigatedTo does. An exception
                // is logged instead of being thrown to the caller.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "AddFamilyMemberAndProfileViewModel", "OnNavigatedFrom");
            }
        }
        /// <summary>
        /// Converts the adult flag into the enum's integer: true gives Adult (0), false gives Child
        /// (1).
        /// </summary>
        public int FamilyMemberTypeSubscription(bool isAdult)
        {
            if (isAdult)
            {
                return (int)FamilyMemberType.Adult;
            }
            return (int)FamilyMemberType.Child;
        }
        /// <summary>
        /// The values are implicit, so Adult is 0 and Child is 1, and reordering them changes what
        /// FamilyMemberTypeSubscription returns.
        /// </summary>
        public enum FamilyMemberType { Adult, Child };
    }
}
