/*
 * Drives the pregnancy dashboard. Each visit rebuilds four care-entry tiles, loads the first
 * pregnancy profile for the cached account id and all journey records, then fills two six-cell
 * week strips around the profile's current week: Weeks for the baby view and MotherCareWeeks for
 * the mother view. Tapping a cell finds that week's Journey in UserJourneys and copies its texts
 * and images into bound properties. Previous and next commands page a strip using boundary fields
 * set by the two ChangeWeeksViewPosition methods. Journeys must be loaded before selection or
 * paging shows anything, while tab commands and deep links only swap color properties.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.PregnancyServices;
using Fendavo.Mobile.ViewModels;
using Mopups.Services;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Input;
using banditoth.MAUI.Multilanguage;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Plugin.LocalNotification;

namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard
{
    /// <summary>
    /// Implements INotifyPropertyChanged itself. Every property setter in this class compares the
    /// new value with the stored one first and raises this class's PropertyChanged only on a real
    /// change. Assigning an equal value, such as the same string under ordinal comparison,
    /// therefore causes no UI refresh.
    /// </summary>
    public class PregnancyDashboardLandingPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly ITranslator translator1;

        int countOfClicking;
        /// <summary>
        /// Built once in the constructor from the same navigation service this view model receives.
        /// The reference does not change after construction.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

        /// <summary>
        /// Used only to open the welcome popup when the profile lookup returns null.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;
        public bool _IsDataLoaded;
        private bool _loading;

        /// <summary>
        /// Paging bounds for the baby strip. PreviousTappedCommand asks for _pChildPrevious - 1 and
        /// NextTappedCommand asks for _pChildNext + 1. ChangeWeeksViewPositionToUserCurrentWeek
        /// overwrites both for the strip being shown, so the initial values matter only if a paging
        /// command runs before any strip exists. With _pChildNext at 5, Next then asks for week 6
        /// and builds the 1 to 6 strip.
        /// </summary>
        private int _pChildPrevious;
        /// <summary>
        /// Matching paging bounds for the mother strip. They are kept apart from the baby bounds so
        /// the two strips can show different blocks of weeks, and
        /// ChangeWeeksViewPositionToUserMotherCurrentWeek updates them.
        /// </summary>
        private int _pMPrevious;
        private int _pChildNext = 5;
        private int _pMNext = 5;
        /// <summary>
        /// Set to true once the welcome popup has been opened and not reset anywhere in this class.
        /// The popup therefore opens at most once per view model instance, even if later visits
        /// still get no profiles.
        /// </summary>
        private bool IsWelcomePageOpen;
        private int MotherIndexValue;

        private static CareEntriesItems JournalPageRoot = new CareEntriesItems();
        private static string JournalPageRoot1 = string.Empty;

        /// <summary>
        /// Stores the injected popup navigation and translator, reads the selected profile id from
        /// the cache, and builds the bottom bar view model. CurrentAccountId is read only here, so
        /// every later visit queries profiles for this same id.
        /// </summary>
        public PregnancyDashboardLandingPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1, ITranslator translator) : base(navigation)
        {
            this.popupNavigation = navigation1;
            this.translator1 = translator;
            // For Selecting of profile
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
        }

        // Collection of CareEntries in home page
        private ObservableCollection<CareEntriesItems> contentDetailsList = new ObservableCollection<CareEntriesItems>();
        /// <summary>
        /// Bound list of care-entry tiles. InitializeCareEntries clears and refills this same
        /// instance, so the setter runs only when another collection object is assigned.
        /// </summary>
        public ObservableCollection<CareEntriesItems> ContentDetailsList
        {
            get { return contentDetailsList; }
            set
            {
                if (Equals(contentDetailsList, value))
                    return;
                contentDetailsList = value;
                OnPropertyChanged();
            }
        }

        // Page Navigation initilaize oparations
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // IsDataLoaded is false from here until both profile loads below have finished, then
            // true. It becomes true even if those loads failed, because GetPregnancyProfiles and
            // LoadPregnancyProfiles catch and log their own exceptions.
            IsDataLoaded = false;
            // Tiles are rebuilt on every visit, so their labels follow the translator's current
            // language.
            InitializeCareEntries();
            // A string under DeepLinkLoad replaces DeeplinkValue. Nothing in this method clears
            // DeeplinkValue, so a value from an earlier visit keeps driving the tab colors below
            // on visits that lack the parameter.
            if (parameters?.ContainsKey("DeepLinkLoad") == true)
            {
                if (parameters["DeepLinkLoad"] as string is string DeepLinkLoadValue && DeepLinkLoadValue != null)
                    DeeplinkValue = DeepLinkLoadValue;
            }
            // When ContinueLater is true, both strips are first built at week 1 from the journeys.
            // The profile load that follows then rebuilds them at the profile's current week, if a
            // profile is found.
            if (parameters?.ContainsKey("ContinueLater") == true)
            {
                if (parameters["ContinueLater"] is bool isConitnue)
                {
                    if (isConitnue == true)
                    {
                        // Week 1 selects the first block, cells 1 to 6, with cell 1 highlighted in
                        // both strips.
                        await LoadPregnancyProfiles(1);
                    }
                }
            }
            // Runs after the ContinueLater branch has completed, so when a profile exists its week
            // decides the strips that remain on screen.
            await GetPregnancyProfiles();
            // Both selected dates are reset to the current UTC time on every visit to this page.
            CacheStorageHelper.MoodsSelectedDateTime = DateTime.Now.ToUniversalTime();
            CacheStorageHelper.SymptomsSelectedDateTime = DateTime.Now.ToUniversalTime();
            IsDataLoaded = true;
            // A non-empty deep link first calls DeeplinkTapAction with true, if one is assigned,
            // and then applies the same six colors as a tab command. Child matches IsBabyTapped,
            // Mother matches IsMotherTapped, and any other non-empty value matches
            // IsCareEntriesTapped.
            if (DeeplinkValue != null && DeeplinkValue != "")
            {
                DeeplinkTapAction?.Invoke(true);
                if (DeeplinkValue == "Child")
                {
                    BabySelected = Color.FromArgb("#ffffff");
                    MotherSelected = Color.FromArgb("#43BFB5");
                    CareEntriesSelected = Color.FromArgb("#43BFB5");

                    MotherBC = Color.FromArgb("#ffffff");
                    BabyBC = Color.FromArgb("#43BFB5");
                    CareEntriesBC = Color.FromArgb("#ffffff");
                }
                else if (DeeplinkValue == "Mother")
                {
                    BabySelected = Color.FromArgb("#43BFB5");
                    MotherSelected = Color.FromArgb("#ffffff");
                    CareEntriesSelected = Color.FromArgb("#43BFB5");

                    MotherBC = Color.FromArgb("#43BFB5");
                    BabyBC = Color.FromArgb("#ffffff");
                    CareEntriesBC = Color.FromArgb("#ffffff");
                }
                else
                {
                    BabySelected = Color.FromArgb("#43BFB5");
                    MotherSelected = Color.FromArgb("#43BFB5");
                    CareEntriesSelected = Color.FromArgb("#ffffff");

                    MotherBC = Color.FromArgb("#ffffff");
                    BabyBC = Color.FromArgb("#ffffff");
                    CareEntriesBC = Color.FromArgb("#43BFB5");
                }
            }
            // This instance is added under ClassName before the parameters reach the base handler.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        //Page Navigation Destroy oparations
        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Adds this instance and a NaviagateBacktoDash flag of true before the base
                // handler runs. Exceptions are logged instead of rethrown, because an async void
                // override has no caller that could observe them.
                parameters.Add("ClassName", this);
                parameters.Add("NaviagateBacktoDash", true);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "OnNavigatedFrom");
            }
        }

        #region Scrollview content
        //page content fields 
        private bool _IsFruitVisible = true;
        /// <summary>
        /// Default mother image. The mother selection methods fall back to this same file name
        /// whenever a journey's Image is blank.
        /// </summary>
        private string _MotherImage = "pregancyimage.png";

        // Second and third Trimester Methods fields
        private string _SecondTrimesterBaby;
        /// <summary>
        /// Trimester labels shown beside the baby strip. ChangeWeeksViewPositionToUserCurrentWeek
        /// sets the second label only while the 13 to 18 block is shown and the third only while
        /// the 25 to 30 block is shown. It clears both labels for every other block.
        /// </summary>
        private string _ThirdTrimesterBaby;
        private string _ThirdTrimesterMother;
        private string _SecondTrimesterMother;

        //Growth and Measurement tracking fields
        private string _MainDescription;
        /// <summary>
        /// Growth texts for the selected baby week, copied from the matching Journey. InchesValue
        /// and OunchesValue take its Height and Weight strings unchanged, and WeightValueText holds
        /// the unit word chosen from the week number.
        /// </summary>
        private string _MeasurementsDescription;
        private string _InchesValue;
        private string _OunchesValue;
        private string _WeightValueText;

        //Mother content fields
        private string _MotherTitle;
        /// <summary>
        /// Filled from the Title and Description of the Journey for the selected mother week.
        /// </summary>
        private string _MotherDescription;

        /// <summary>
        /// Notify property change
        /// </summary>
        public string SecondTrimesterBaby
        {
            get => _SecondTrimesterBaby;
            set
            {
                // Ordinal comparison: a change in letter case alone counts as a new value and
                // raises a notification.
                if (String.Equals(_SecondTrimesterBaby, value, StringComparison.Ordinal))
                    return;
                _SecondTrimesterBaby = value;
                OnPropertyChanged();
            }
        }
        public string ThirdTrimesterBaby
        {
            get => _ThirdTrimesterBaby;
            set
            {
                if (String.Equals(_ThirdTrimesterBaby, value, StringComparison.Ordinal))
                    return;
                _ThirdTrimesterBaby = value;
                OnPropertyChanged();
            }
        }
        public string ThirdTrimesterMother
        {
            get => _ThirdTrimesterMother;
            set
            {
                if (String.Equals(_ThirdTrimesterMother, value, StringComparison.Ordinal))
                    return;
                _ThirdTrimesterMother = value;
                OnPropertyChanged();
            }
        }
        public string SecondTrimesterMother
        {
            get => _SecondTrimesterMother;
            set
            {
                if (String.Equals(_SecondTrimesterMother, value, StringComparison.Ordinal))
                    return;
                _SecondTrimesterMother = value;
                OnPropertyChanged();
            }
        }
        public string MainDescription
        {
            get => _MainDescription;
            set
            {
                if (string.Equals(_MainDescription, value, StringComparison.Ordinal))
                    return;
                _MainDescription = value;
                OnPropertyChanged();
            }
        }
        public string MeasurementsDescription
        {
            get => _MeasurementsDescription;
            set
            {
                if (string.Equals(_MeasurementsDescription, value, StringComparison.Ordinal))
                    return;
                _MeasurementsDescription = value;
                OnPropertyChanged();
            }
        }
        public string InchesValue
        {
            get => _InchesValue;
            set
            {
                if (string.Equals(_InchesValue, value, StringComparison.Ordinal))
                    return;
                _InchesValue = value;
                OnPropertyChanged();
            }
        }
        public string OunchesValue
        {
            get => _OunchesValue;
            set
            {
                if (string.Equals(_OunchesValue, value, StringComparison.Ordinal))
                    return;
                _OunchesValue = value;
                OnPropertyChanged();
            }
        }
        public string WeightValueText
        {
            get => _WeightValueText;
            set
            {
                if (string.Equals(_WeightValueText, value, StringComparison.Ordinal))
                    return;
                _WeightValueText = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// Selecting a week in the baby strip sets this to false for weeks 1, 2 and 3 and to true
        /// for every other week.
        /// </summary>
        public bool IsFruitVisible
        {
            get => _IsFruitVisible;
            set
            {
                if (_IsFruitVisible == value) return;
                _IsFruitVisible = value;
                OnPropertyChanged();
            }
        }
        public string MotherImage
        {
            get => _MotherImage;
            set
            {
                if (string.Equals(_MotherImage, value, StringComparison.Ordinal))
                    return;
                _MotherImage = value;
                OnPropertyChanged();
            }
        }
        public string MotherTitle
        {
            get => _MotherTitle;
            set
            {
                if (string.Equals(_MotherTitle, value, StringComparison.Ordinal))
                    return;
                _MotherTitle = value;
                OnPropertyChanged();
            }
        }
        public string MotherDescription
        {
            get => _MotherDescription;
            set
            {
                if (string.Equals(_MotherDescription, value, StringComparison.Ordinal))
                    return;
                _MotherDescription = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region Journey Fields

        private Services.PregnancyServices.PregnancyService.Profile currentProfileObject;
        /// <summary>
        /// First profile returned for the account. Its CurrentPregnancyWeek picks the initial
        /// strips, and ProfileTap passes the whole object on. A null service result leaves this
        /// property unchanged.
        /// </summary>
        public Services.PregnancyServices.PregnancyService.Profile CurrentProfileObject
        {
            get { return currentProfileObject; }
            set
            {
                if (Equals(currentProfileObject, value))
                    return;
                currentProfileObject = value;
                OnPropertyChanged();
            }
        }

        private string currentAccountId;
        /// <summary>
        /// Account id passed to the profile lookup. It is assigned once, in the constructor.
        /// </summary>
        public string CurrentAccountId
        {
            get { return currentAccountId; }
            set
            {
                if (String.Equals(currentAccountId, value, StringComparison.Ordinal))
                    return;
                currentAccountId = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<Services.PregnancyServices.PregnancyService.Journey> userJourneys;
        /// <summary>
        /// Journey list shared by both strips. Baby cells read the growth and measurement fields,
        /// and mother cells read Image, Description and Title. The selection code looks entries up
        /// with Single on WeekNumber, so it needs exactly one entry per week. A week with no entry
        /// or with two entries throws into that method's catch, and the displayed texts stay as
        /// they were. The setter also raises change for the six command names, so bindings read
        /// those properties again.
        /// </summary>
        public ObservableCollection<Services.PregnancyServices.PregnancyService.Journey> UserJourneys
        {
            get { return userJourneys; }
            set
            {
                if (Equals(userJourneys, value))
                    return;
                userJourneys = value;
                OnPropertyChanged("DaySelectionCommand");
                OnPropertyChanged("PreviousTappedCommand");
                OnPropertyChanged("NextTappedCommand");
                OnPropertyChanged("MotherDaySelectionCommand");
                OnPropertyChanged("MotherPreviousTappedCommand");
                OnPropertyChanged("MotherNextTappedCommand");
                OnPropertyChanged();
            }
        }

        private Color _BabySelected = Color.FromArgb("#ffffff");
        /// <summary>
        /// Each tab has two colors: a *Selected property and a *BC property. Every tab command and
        /// deep-link branch assigns all six at once, giving the chosen tab one pairing and the
        /// other two tabs the reverse pairing.
        /// </summary>
        public Color BabySelected
        {
            get { return _BabySelected; }
            set
            {
                if (Equals(_BabySelected, value))
                    return;
                _BabySelected = value;
                OnPropertyChanged();
            }
        }

        private Color _MotherSelected = Color.FromArgb("#42BFB5");
        public Color MotherSelected
        {
            get { return _MotherSelected; }
            set
            {
                if (Equals(_MotherSelected, value))
                    return;
                _MotherSelected = value;
                OnPropertyChanged();
            }
        }

        private Color _CareEntriesSelected = Color.FromArgb("#42BFB5");
        public Color CareEntriesSelected
        {
            get { return _CareEntriesSelected; }
            set
            {
                if (Equals(_CareEntriesSelected, value))
                    return;
                _CareEntriesSelected = value;
                OnPropertyChanged();
            }
        }

        private Color _BabyBC = Color.FromArgb("#42BFB5");
        public Color BabyBC
        {
            get { return _BabyBC; }
            set
            {
                if (Equals(_BabyBC, value))
                    return;
                _BabyBC = value;
                OnPropertyChanged();
            }
        }

        private Color _MotherBC = Color.FromArgb("#ffffff");
        public Color MotherBC
        {
            get { return _MotherBC; }
            set
            {
                if (Equals(_MotherBC, value))
                    return;
                _MotherBC = value;
                OnPropertyChanged();
            }
        }

        private Color _CareEntriesBC = Color.FromArgb("#ffffff");
        public Color CareEntriesBC
        {
            get { return _CareEntriesBC; }
            set
            {
                if (Equals(_CareEntriesBC, value))
                    return;
                _CareEntriesBC = value;
                OnPropertyChanged();
            }
        }

        private CareEntriesItems _careEntriesItem;
        /// <summary>
        /// Holds the tapped tile. CollectionViewItemSelection reads its PageRoot and then sets this
        /// back to null.
        /// </summary>
        public CareEntriesItems careEntriesItem
        {
            get { return _careEntriesItem; }
            set
            {
                if (Equals(_careEntriesItem, value))
                    return;
                _careEntriesItem = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// // to handle number of weeks in this trim
        /// </summary>
        public class DaysInWeek : BindableBase
        {
            /// <summary>
            /// One cell of a six-cell week strip. DayInWeek holds the week number as text, or an
            /// empty string for the padding cells after week 40. The selection methods convert it
            /// back into a number with long.Parse.
            /// </summary>
            string _dayInWeek;
            bool _IsChildTrimesterDotVisible;
            /// <summary>
            /// The selection methods set these colors directly on the cell when it is selected or
            /// deselected, and BindableBase raises the change.
            /// </summary>
            public Color _outerShadeFrameColor;
            public Color _innerShadeFrameColor;

            public Color OuterShadeFrameColor
            {
                get => _outerShadeFrameColor;
                set
                {
                    if (Equals(_outerShadeFrameColor, value))
                        return;
                    SetProperty(ref _outerShadeFrameColor, value);
                }
            }
            public Color InnerShadeFrameColor
            {
                get => _innerShadeFrameColor;
                set
                {
                    if (Equals(_innerShadeFrameColor, value))
                        return;
                    SetProperty(ref _innerShadeFrameColor, value);
                }
            }

            public string DayInWeek
            {
                get => _dayInWeek;
                set
                {
                    if (string.Equals(_dayInWeek, value, StringComparison.Ordinal))
                        return;
                    _dayInWeek = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Set to true only for the week 14 and week 27 cells, in every strip builder for both
            /// strips.
            /// </summary>
            public bool IsChildTrimesterDotVisible
            {
                get => _IsChildTrimesterDotVisible;
                set
                {
                    if (_IsChildTrimesterDotVisible == value)
                        return;
                    _IsChildTrimesterDotVisible = value;
                    RaisePropertyChanged();
                }
            }

            ICommand _weeksSelection;
            /// <summary>
            /// Command run when the cell is tapped. The selection commands expect the cell itself
            /// as the parameter. Padding cells get no command, so they cannot be selected.
            /// </summary>
            public ICommand WeeksSelection
            {
                get => _weeksSelection;
                set
                {
                    if (Equals(_weeksSelection, value))
                        return;
                    _weeksSelection = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// One care-entry tile: an image file, a translated label, and the page name that
        /// CollectionViewItemSelection navigates to.
        /// </summary>
        public class CareEntriesItems : BindableBase
        {
            string _image;
            string _careEntriesLabels;
            string _pageRoot;

            public string Image
            {
                get => _image;
                set
                {
                    if (string.Equals(_image, value, StringComparison.Ordinal))
                        return;
                    _image = value;
                    RaisePropertyChanged();
                }
            }

            public string CareEntriesLabels
            {
                get => _careEntriesLabels;
                set
                {
                    if (string.Equals(_careEntriesLabels, value, StringComparison.Ordinal))
                        return;
                    _careEntriesLabels = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Passed unchanged to NavigateAsync, so it must be a page name registered with Prism
            /// navigation.
            /// </summary>
            public string PageRoot
            {
                get => _pageRoot;
                set
                {
                    if (string.Equals(_pageRoot, value, StringComparison.Ordinal))
                        return;
                    _pageRoot = value;
                    RaisePropertyChanged();
                }
            }
        }

        private ObservableCollection<DaysInWeek> _weeks = new ObservableCollection<DaysInWeek>();
        /// <summary>
        /// Baby strip. The strip methods clear and refill this instance instead of assigning a new
        /// one, so the setter's extra notifications fire only when another collection is assigned
        /// from outside.
        /// </summary>
        public ObservableCollection<DaysInWeek> Weeks
        {
            get { return _weeks; }
            set
            {
                if (Equals(_weeks, value))
                    return;
                _weeks = value;
                OnPropertyChanged("DaySelectionCommand");
                OnPropertyChanged("PreviousTappedCommand");
                OnPropertyChanged("NextTappedCommand");
                OnPropertyChanged();
            }
        }

        public ObservableCollection<DaysInWeek> _motherCareWeeks = new ObservableCollection<DaysInWeek>();
        /// <summary>
        /// Mother strip. The methods below reach it both through this property and through the
        /// _motherCareWeeks field, and both refer to the same collection.
        /// </summary>
        public ObservableCollection<DaysInWeek> MotherCareWeeks
        {
            get { return _motherCareWeeks; }
            set
            {
                if (Equals(_motherCareWeeks, value))
                    return;
                // Uses this class's SetProperty, which notifies under the MotherCareWeeks name
                // before the three mother command names are raised.
                SetProperty(ref _motherCareWeeks, value);
                OnPropertyChanged("MotherDaySelectionCommand");
                OnPropertyChanged("MotherPreviousTappedCommand");
                OnPropertyChanged("MotherNextTappedCommand");
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Raised by the setters in this class through OnPropertyChanged. CallerMemberName supplies
        /// the property name when none is given.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Returns false and raises nothing when the stored value already equals the new one by
        /// object.Equals. Otherwise it stores the value, notifies under the caller's name and
        /// returns true.
        /// </summary>
        bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
                return false;
            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }
        #endregion

        /// <summary>
        /// False while OnNavigatedTo loads data and true once that load has finished.
        /// </summary>
        public bool IsDataLoaded
        {
            get => _IsDataLoaded;
            set
            {
                if (_IsDataLoaded == value)
                    return;
                SetProperty(ref _IsDataLoaded, value);
            }
        }

        /// <summary>
        /// True only while GetPregnancyProfiles runs. It is reset after the try block, so it
        /// returns to false whether the call succeeded or threw.
        /// </summary>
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
        /// Each read of this property builds a new Command, and the same holds for every
        /// expression-bodied command here. Raising change for a command name makes a binding read
        /// the property again and receive a fresh Command.
        /// </summary>
        public ICommand CollectionViewItemSelectionCommand => new Command(async () => await CollectionViewItemSelection());
        /// <summary>
        /// Navigates to the selected tile's PageRoot, then clears the selection so the same tile
        /// can be selected again later. It does nothing when no tile is selected, and navigation
        /// exceptions are logged.
        /// </summary>
        async Task CollectionViewItemSelection()
        {
            try
            {
                if (careEntriesItem == null) return;
                // PageRoot is placed into the navigation string as it is, and a null PageRoot
                // becomes an empty string.
                await _navigationService.NavigateAsync($"{careEntriesItem.PageRoot}");
                careEntriesItem = null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "CollectionViewItemSelection");
            }
        }

        /// <summary>
        /// Casts the parameter to DaysInWeek. Any other type becomes null, which WeeksItemSelection
        /// ignores.
        /// </summary>
        public ICommand DaySelectionCommand => new Command((item) => WeeksItemSelection(item as DaysInWeek));

        /// <summary>
        /// Last highlighted cell of each strip. The next selection uses it to reset that cell's
        /// colors, and the paging methods use its text to find the same week in a rebuilt strip.
        /// </summary>
        private DaysInWeek _previousSelectedDay;
        private DaysInWeek _previousMotherSelectedDay;

        /// <summary>
        /// Handles only cells that are still in the current Weeks strip, so a tap on a cell from a
        /// replaced strip is ignored. It highlights the cell, resets the previous one, and fills
        /// the growth view from the journey with that week number. The view returns to the
        /// description layout with the growth image in front. Example: tapping cell 23 shows that
        /// week's Height and Weight with the unit lbs, cell 22 uses Ounces, and cells 1 to 3 hide
        /// the fruit.
        /// </summary>
        void WeeksItemSelection(DaysInWeek daysInWeek)
        {
            try
            {
                if (daysInWeek != null && Weeks.IndexOf(daysInWeek) >= 0)
                {
                    daysInWeek.InnerShadeFrameColor = Color.FromArgb("#F6F6F6");
                    daysInWeek.OuterShadeFrameColor = Color.FromArgb("#4E4E4E29");
                    if (_previousSelectedDay != null)
                    {
                        _previousSelectedDay.InnerShadeFrameColor = Color.FromArgb("#FFFF");
                        _previousSelectedDay.OuterShadeFrameColor = Color.FromArgb("#FFFF");
                    }
                    _previousSelectedDay = daysInWeek;
                    // Single throws if zero or several journeys share this week number. The catch
                    // then logs the exception after the highlight has already moved to the new
                    // cell.
                    var currentWeek = UserJourneys.Where(diw => diw.WeekNumber == long.Parse(daysInWeek.DayInWeek)).Single();

                    IsSwitchViewDescriptionLayout = true;
                    IsSwitchViewValueLayout = false;
                    // A blank image name falls back to the default pregnancy image file.
                    MainImageView = string.IsNullOrWhiteSpace(currentWeek.GrowthImage) ? "pregancyimage.png" : currentWeek.GrowthImage;
                    MainDescription = currentWeek.GrowthDescription;
                    SwitchImage = string.IsNullOrWhiteSpace(currentWeek.MeasurementImage) ? "pregancyimage.png" : currentWeek.MeasurementImage;
                    MeasurementsDescription = currentWeek.MeasurementDescription;
                    InchesValue = currentWeek.Height;
                    OunchesValue = currentWeek.Weight;
                    // The weight unit switches at week 23: weeks 23 and later read lbs, earlier
                    // weeks read Ounces. The number string itself comes unchanged from the
                    // journey.
                    if (long.Parse(daysInWeek.DayInWeek) >= 23)
                    {
                        WeightValueText = "lbs";
                    }
                    else
                    {
                        WeightValueText = "Ounces";
                    }
                    IsFruitVisible = true;
                    if (long.Parse(daysInWeek.DayInWeek) == 1 || long.Parse(daysInWeek.DayInWeek) == 2 || long.Parse(daysInWeek.DayInWeek) == 3)
                    {
                        IsFruitVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "WeeksItemSelection");
            }
        }

        /// <summary>
        /// Same cast as DaySelectionCommand, routed to the mother strip.
        /// </summary>
        public ICommand MotherDaySelectionCommand => new Command((item) => MotherWeeksItemSelection(item as DaysInWeek));

        /// <summary>
        /// Mother-strip counterpart of WeeksItemSelection, with the same membership check and
        /// highlight swap. The matched journey's Image, Description and Title fill the mother view,
        /// and the default image is used when Image is blank.
        /// </summary>
        void MotherWeeksItemSelection(DaysInWeek daysInWeek)
        {
            try
            {
                if (daysInWeek != null && _motherCareWeeks.IndexOf(daysInWeek) >= 0)
                {
                    daysInWeek.InnerShadeFrameColor = Color.FromArgb("#F6F6F6");
                    daysInWeek.OuterShadeFrameColor = Color.FromArgb("#4E4E4E29");
                    if (_previousMotherSelectedDay != null)
                    {
                        _previousMotherSelectedDay.InnerShadeFrameColor = Color.FromArgb("#FFFF");
                        _previousMotherSelectedDay.OuterShadeFrameColor = Color.FromArgb("#FFFF");
                    }
                    _previousMotherSelectedDay = daysInWeek;
                    // Mother cells read the same UserJourneys list as the baby strip, keyed by the
                    // same week number.
                    var currentWeek = UserJourneys.Where(diw => diw.WeekNumber == long.Parse(daysInWeek.DayInWeek)).Single();

                    MotherImage = string.IsNullOrWhiteSpace(currentWeek.Image) ? "pregancyimage.png" : currentWeek.Image;
                    MotherDescription = currentWeek.Description;
                    MotherTitle = currentWeek.Title;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "MotherWeeksItemSelection");
            }
        }

        #region Gestures

        public ICommand ProfileTapCommand => new Command(async () => await ProfileTap());
        /// <summary>
        /// Opens PregnancyProfilePage with the current profile under ProfileObject. That value is
        /// null if no profile has been loaded yet.
        /// </summary>
        async Task ProfileTap()
        {
            try
            {
                await _navigationService.NavigateAsync("PregnancyProfilePage", new NavigationParameters { { "ProfileObject", CurrentProfileObject } });
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "ProfileTap");
            }
        }

        #region Tap Into Page : BabyBC, MotherSelected, CareEntriesSelected, MotherBC, BabyBC, CareEntriesBC

        /// <summary>
        /// Selects the baby tab by changing colors only; no data is reloaded.
        /// </summary>
        public ICommand IsBabyTapped => new Command(() =>
        {
            BabySelected = Color.FromArgb("#ffffff");
            MotherSelected = Color.FromArgb("#43BFB5");
            CareEntriesSelected = Color.FromArgb("#43BFB5");

            MotherBC = Color.FromArgb("#ffffff");
            BabyBC = Color.FromArgb("#43BFB5");
            CareEntriesBC = Color.FromArgb("#ffffff");
        });

        /// <summary>
        /// Asks for the week just before the strip's first cell. Example: with the 13 to 18 strip
        /// shown, _pChildPrevious is 13, so BabyJourneyWeek(12) builds the 7 to 12 strip. On the
        /// first strip _pChildPrevious is 2, so the request is week 1 and the same strip is
        /// rebuilt.
        /// </summary>
        public ICommand PreviousTappedCommand => new Command(() =>
        {
            try
            {
                BabyJourneyWeek(_pChildPrevious - 1);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "PreviousTappedCommand");
            }
        });

        /// <summary>
        /// Asks for the week just after the strip's last cell. Example: on the 13 to 18 strip
        /// _pChildNext is 18, so week 19 builds the 19 to 24 strip. On the last strip _pChildNext
        /// is 39, so week 40 rebuilds the 37 to 42 strip in place.
        /// </summary>
        public ICommand NextTappedCommand => new Command(() =>
        {
            try
            {
                BabyJourneyWeek(_pChildNext + 1);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "NextTappedCommand");
            }
        });

        /// <summary>
        /// Same paging as the baby commands, applied to the mother strip with the mother bounds.
        /// </summary>
        public ICommand MotherPreviousTappedCommand => new Command(() =>
        {
            try
            {
                MotherJourneyWeek(_pMPrevious - 1);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "MotherPreviousTappedCommand");
            }
        });

        public ICommand MotherNextTappedCommand => new Command(() =>
        {
            try
            {
                MotherJourneyWeek(_pMNext + 1);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "MotherNextTappedCommand");
            }
        });

        /// <summary>
        /// Selects the mother tab by changing colors only.
        /// </summary>
        public ICommand IsMotherTapped => new Command(() =>
        {
            BabySelected = Color.FromArgb("#43BFB5");
            MotherSelected = Color.FromArgb("#ffffff");
            CareEntriesSelected = Color.FromArgb("#43BFB5");

            MotherBC = Color.FromArgb("#43BFB5");
            BabyBC = Color.FromArgb("#ffffff");
            CareEntriesBC = Color.FromArgb("#ffffff");
        });

        /// <summary>
        /// Selects the care-entries tab by changing colors only.
        /// </summary>
        public ICommand IsCareEntriesTapped => new Command(() =>
        {
            BabySelected = Color.FromArgb("#43BFB5");
            MotherSelected = Color.FromArgb("#43BFB5");
            CareEntriesSelected = Color.FromArgb("#ffffff");

            MotherBC = Color.FromArgb("#ffffff");
            BabyBC = Color.FromArgb("#ffffff");
            CareEntriesBC = Color.FromArgb("#43BFB5");
        });

        #endregion

        #region Carousel
        private bool _IsSwitchViewValueLayout = false;
        /// <summary>
        /// The code here always sets the two switch-view flags as opposites. A true description
        /// flag means the growth image is in MainImageView, and a true value flag means the
        /// measurement image is.
        /// </summary>
        public bool IsSwitchViewValueLayout
        {
            get => _IsSwitchViewValueLayout;
            set
            {
                if (_IsSwitchViewValueLayout == value) return;
                _IsSwitchViewValueLayout = value;
                OnPropertyChanged();
            }
        }

        private string _SwitchImage;
        /// <summary>
        /// Secondary image slot. It holds the measurement image after a week is selected, until
        /// SwitchImgeCommand swaps it.
        /// </summary>
        public string SwitchImage
        {
            get => _SwitchImage;
            set
            {
                if (string.Equals(_SwitchImage, value, StringComparison.Ordinal))
                    return;
                _SwitchImage = value;
                OnPropertyChanged("SwitchImgeCommand");
                OnPropertyChanged();
            }
        }

        private string _MainImageView;
        public string MainImageView
        {
            get => _MainImageView;
            set
            {
                if (string.Equals(_MainImageView, value, StringComparison.Ordinal))
                    return;
                _MainImageView = value;
                OnPropertyChanged("SwitchImgeCommand");
                OnPropertyChanged();
            }
        }
        private bool _IsSwitchViewDescriptionLayout = true;
        public bool IsSwitchViewDescriptionLayout
        {
            get => _IsSwitchViewDescriptionLayout;
            set
            {
                if (_IsSwitchViewDescriptionLayout == value) return;
                _IsSwitchViewDescriptionLayout = value;
                OnPropertyChanged("SwitchImgeCommand");
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both branches swap MainImageView and SwitchImage through temporaries and then flip the
        /// two layout flags, so each tap toggles between the growth view and the measurement view.
        /// Selecting a week resets the growth view whatever the toggle state was.
        /// </summary>
        public ICommand SwitchImgeCommand => new Command(() =>
        {
            if (IsSwitchViewDescriptionLayout == true)
            {
                var tempImage = MainImageView;
                var tempSwitch = SwitchImage;
                MainImageView = tempSwitch;
                SwitchImage = tempImage;
                IsSwitchViewDescriptionLayout = false;
                IsSwitchViewValueLayout = true;
            }
            else
            {
                var tempImage = MainImageView;
                var tempSwitch = SwitchImage;
                MainImageView = tempSwitch;
                SwitchImage = tempImage;
                IsSwitchViewDescriptionLayout = true;
                IsSwitchViewValueLayout = false;
            }
        });
        #endregion

        #endregion

        #region Methods

        private Action<bool> _deeplinkTapAction;
        /// <summary>
        /// Callback assigned from outside this class. OnNavigatedTo calls it with true when a
        /// deep-link value is present and skips it while it is null.
        /// </summary>
        public Action<bool> DeeplinkTapAction
        {
            get => _deeplinkTapAction;
            set
            {
                if (Equals(_deeplinkTapAction, value))
                    return;
                _deeplinkTapAction = value;
                OnPropertyChanged();
            }
        }

        string _deeplinkValue = "";
        /// <summary>
        /// Starts empty, and only a DeepLinkLoad navigation parameter changes it.
        /// </summary>
        public string DeeplinkValue
        {
            get => _deeplinkValue;
            set
            {
                if (string.Equals(_deeplinkValue, value, StringComparison.Ordinal))
                    return;
                _deeplinkValue = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Fetches the profiles for CurrentAccountId and builds both strips from the first
        /// profile's CurrentPregnancyWeek. A null result opens the welcome popup once instead. An
        /// empty array makes CurrentProfileObject null, so reading its week throws; the exception
        /// is logged and this call builds no strips.
        /// </summary>
        private async Task GetPregnancyProfiles()
        {
            //page loader
            Loading = true;

            try
            {
                Services.PregnancyServices.PregnancyService.Profile[] profiles = await ServiceManager.Instance.PregnancyLocator.PregnanciesService.GetPregnancyProfilesByAccountId(CurrentAccountId);

                if (profiles == null)
                {
                    if (IsWelcomePageOpen == false)
                    {
                        IsWelcomePageOpen = true;
                        // Opened through the popup navigation service, not through page
                        // navigation.
                        await popupNavigation.NavigateAsync("PregnancyWelcomePopUp");
                    }
                }
                else
                {
                    // Only the first profile is used, and any others in the array are ignored
                    // here.
                    CurrentProfileObject = profiles.FirstOrDefault();
                    // The strips are built only after CurrentProfileObject is set, so its
                    // CurrentPregnancyWeek is the week shown first.
                    await LoadPregnancyProfiles(CurrentProfileObject.CurrentPregnancyWeek);
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "GetPregnancyProfiles");
            }
            Loading = false;
        }

        /// <summary>
        /// Loads every journey, replaces UserJourneys, and then builds the baby strip and the
        /// mother strip at CurrentWeek. UserJourneys must be assigned first, because both strip
        /// builders look up the selected week in it. A null result leaves the previous journeys and
        /// strips as they were.
        /// </summary>
        private async Task LoadPregnancyProfiles(long CurrentWeek)
        {
            try
            {
                Services.PregnancyServices.PregnancyService.Journey[] journeys = await ServiceManager.Instance.PregnancyLocator.PregnanciesService.GetAllPregnancyJourneys();

                if (journeys != null)
                {
                    // A new collection is assigned instead of refilling the old one, so the setter
                    // raises change for UserJourneys and the six command names.
                    UserJourneys = new ObservableCollection<Services.PregnancyServices.PregnancyService.Journey>(journeys);
                    UserJourneyWeek(CurrentWeek);
                    UserMotherJourneyWeek(CurrentWeek);

                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "GetPregnancyProfiles");
            }
        }

        /// <summary>
        /// Builds the baby strip for the six-week block holding WeekNumber and selects that week.
        /// Blocks start at weeks 1, 7, 13, 19, 25, 31 and 37; the last block holds 37 to 40 plus
        /// two empty padding cells. Example: week 27 gives cells 25 to 30 with the dot on 27,
        /// bounds of 25 and 30, the 3rd Trimester label, and lbs as the unit because 27 is at least
        /// 23.
        /// </summary>
        void UserJourneyWeek(long WeekNumber)
        {
            try
            {
                // Weeks past 40 start again at week 1. Zero or negative weeks match no block,
                // which leaves the strip empty, and the Single lookup below then throws into the
                // catch.
                if (WeekNumber > 40)
                {
                    WeekNumber = 1;
                }
                // The strip is emptied before its block is chosen, so an unmatched week leaves it
                // empty.
                Weeks.Clear();
                if (WeekNumber >= 1 && WeekNumber <= 6)
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 7 && WeekNumber <= 12)
                {
                    for (int i = 7; i <= 12; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 13 && WeekNumber <= 18)
                {
                    for (int i = 13; i <= 18; i++)
                    {
                        // In this block only the week 14 cell shows the dot.
                        if (i == 14)
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                }
                else if (WeekNumber >= 19 && WeekNumber <= 24)
                {
                    for (int i = 19; i <= 24; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 25 && WeekNumber <= 30)
                {
                    for (int i = 25; i <= 30; i++)
                    {
                        if (i == 27)
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                }
                else if (WeekNumber >= 31 && WeekNumber <= 36)
                {
                    for (int i = 31; i <= 36; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 37 && WeekNumber <= 40)
                {
                    // The last block loops to 42 to keep six cells. Cells 41 and 42 get empty text
                    // and no command, so they appear blank and cannot be tapped.
                    for (int i = 37; i <= 42; i++)
                    {
                        if (i == 41 || i == 42)
                        {
                            Weeks.Add(new DaysInWeek { DayInWeek = "", OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                        else
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                }

                // Finds the one cell whose text equals the week. The bounds are set before the
                // journey lookup, so paging still works if that lookup fails.
                DaysInWeek oWeek = Weeks.Where(wn => wn.DayInWeek == WeekNumber.ToString()).Single();
                if (Weeks.IndexOf(oWeek) >= 0)
                {
                    oWeek.InnerShadeFrameColor = Color.FromArgb("#F6F6F6");
                    oWeek.OuterShadeFrameColor = Color.FromArgb("#4E4E4E29");
                    ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                    if (_previousSelectedDay != null)
                    {
                        _previousSelectedDay.InnerShadeFrameColor = Color.FromArgb("#FFFF");
                        _previousSelectedDay.OuterShadeFrameColor = Color.FromArgb("#FFFF");
                    }
                    _previousSelectedDay = oWeek;
                    // A missing journey throws here, after the bounds and highlight have been set.
                    // The growth texts then still show the previously selected week.
                    var currentWeek = UserJourneys.Where(diw => diw.WeekNumber == long.Parse(oWeek.DayInWeek)).Single();

                    // Each newly selected week starts in the description layout, which undoes any
                    // earlier SwitchImgeCommand toggle.
                    IsSwitchViewDescriptionLayout = true;
                    IsSwitchViewValueLayout = false;
                    MainImageView = string.IsNullOrWhiteSpace(currentWeek.GrowthImage) ? "pregancyimage.png" : currentWeek.GrowthImage;
                    MainDescription = currentWeek.GrowthDescription;
                    SwitchImage = string.IsNullOrWhiteSpace(currentWeek.MeasurementImage) ? "pregancyimage.png" : currentWeek.MeasurementImage;
                    MeasurementsDescription = currentWeek.MeasurementDescription;
                    InchesValue = currentWeek.Height;
                    OunchesValue = currentWeek.Weight;
                    if (long.Parse(oWeek.DayInWeek) >= 23)
                    {
                        WeightValueText = "lbs";
                    }
                    else
                    {
                        WeightValueText = "Ounces";
                    }
                    IsFruitVisible = true;
                    if (WeekNumber == 1 || WeekNumber == 2 || WeekNumber == 3)
                    {
                        IsFruitVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "UserJourneyWeek");
            }
        }

        /// <summary>
        /// Maps a week to its strip's paging bounds and trimester labels. The bounds are the first
        /// and last selectable weeks, except that the first block stores 2 and the last block
        /// stores 39. Paging past either end therefore asks for week 1 or week 40 and rebuilds the
        /// same strip. Weeks outside 0 to 40 change nothing.
        /// </summary>
        private void ChangeWeeksViewPositionToUserCurrentWeek(long CurrentWeekIndex)
        {
            try
            {
                // The ranges do not overlap, so at most one of these separate ifs applies.
                if (CurrentWeekIndex >= 0 && CurrentWeekIndex <= 6)
                {
                    // First block: Previous asks for week 1 (2 - 1), which rebuilds this block,
                    // and Next asks for week 7.
                    _pChildNext = 6; _pChildPrevious = 2;
                    SecondTrimesterBaby = string.Empty;
                    ThirdTrimesterBaby = string.Empty;
                }
                if (CurrentWeekIndex >= 7 && CurrentWeekIndex <= 12)
                {
                    _pChildNext = 12; _pChildPrevious = 7;
                    SecondTrimesterBaby = string.Empty;
                    ThirdTrimesterBaby = string.Empty;
                }
                if (CurrentWeekIndex >= 13 && CurrentWeekIndex <= 18)
                {
                    _pChildNext = 18; _pChildPrevious = 13;
                    SecondTrimesterBaby = "2nd Trimester";
                    ThirdTrimesterBaby = string.Empty;
                }
                if (CurrentWeekIndex >= 19 && CurrentWeekIndex <= 24)
                {
                    _pChildNext = 24; _pChildPrevious = 19;
                    SecondTrimesterBaby = string.Empty;
                    ThirdTrimesterBaby = string.Empty;
                }
                if (CurrentWeekIndex >= 25 && CurrentWeekIndex <= 30)
                {
                    _pChildNext = 30; _pChildPrevious = 25;
                    SecondTrimesterBaby = string.Empty;
                    ThirdTrimesterBaby = "3rd Trimester";
                }
                if (CurrentWeekIndex >= 31 && CurrentWeekIndex <= 36)
                {
                    _pChildNext = 36; _pChildPrevious = 31;
                    SecondTrimesterBaby = string.Empty;
                    ThirdTrimesterBaby = string.Empty;
                }
                if (CurrentWeekIndex >= 37 && CurrentWeekIndex <= 40)
                {
                    // Last block: Next asks for week 40 (39 + 1), which rebuilds this block, and
                    // Previous asks for week 36, which moves to the 31 to 36 strip.
                    _pChildNext = 39; _pChildPrevious = 37;
                    SecondTrimesterBaby = string.Empty;
                    ThirdTrimesterBaby = string.Empty;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "ChangeWeeksViewPositionToUserCurrentWeek");
            }
        }

        /// <summary>
        /// Paging counterpart of UserJourneyWeek. It rebuilds the baby strip for the block holding
        /// WeekNumber and updates the bounds, but changes no selection or growth text. A week that
        /// matches no block leaves the strip as it was.
        /// </summary>
        private void BabyJourneyWeek(long WeekNumber)
        {
            try
            {

                if (WeekNumber >= 1 && WeekNumber <= 6)
                {
                    Weeks.Clear();
                    for (int i = 1; i <= 6; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    // The bounds follow the requested week, so the next Previous or Next continues
                    // from this block.
                    ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 7 && WeekNumber <= 12)
                {
                    Weeks.Clear();
                    for (int i = 7; i <= 12; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 13 && WeekNumber <= 18)
                {
                    Weeks.Clear();
                    for (int i = 13; i <= 18; i++)
                    {
                        if (i == 14)
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                        ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                    }
                }
                else if (WeekNumber >= 19 && WeekNumber <= 24)
                {
                    Weeks.Clear();
                    for (int i = 19; i <= 24; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 25 && WeekNumber <= 30)
                {
                    Weeks.Clear();
                    for (int i = 25; i <= 30; i++)
                    {
                        if (i == 27)
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                        ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                    }
                }
                else if (WeekNumber >= 31 && WeekNumber <= 36)
                {
                    Weeks.Clear();
                    for (int i = 31; i <= 36; i++)
                    {
                        Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 37 && WeekNumber <= 40)
                {
                    Weeks.Clear();
                    for (int i = 37; i <= 42; i++)
                    {
                        if (i == 41 || i == 42)
                        {
                            Weeks.Add(new DaysInWeek { DayInWeek = "", OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                        else
                        {
                            Weeks.Add(new DaysInWeek { WeeksSelection = DaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                    ChangeWeeksViewPositionToUserCurrentWeek(WeekNumber);
                }
                // Restores the highlight only if the previously selected week is in the new strip.
                // Otherwise Single throws, the catch logs the exception, and no cell in the new
                // strip is highlighted. It also throws when no week has been selected yet.
                DaysInWeek oWeek = Weeks.Where(wn => wn.DayInWeek == _previousSelectedDay.DayInWeek.ToString()).Single();
                if (Weeks.IndexOf(oWeek) >= 0)
                {
                    oWeek.InnerShadeFrameColor = Color.FromArgb("#F6F6F6");
                    oWeek.OuterShadeFrameColor = Color.FromArgb("#4E4E4E29");
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "UserJourneyWeek");
            }
        }

        /// <summary>
        /// Mother counterpart of UserJourneyWeek, with the same blocks, padding cells, week-14 and
        /// week-27 dots and wrap past 40. Its cells use MotherDaySelectionCommand, and the selected
        /// week fills MotherImage, MotherDescription and MotherTitle.
        /// </summary>
        void UserMotherJourneyWeek(long WeekNumber)
        {
            try
            {
                // Same wrap as the baby strip: any week above 40 starts again at week 1.
                if (WeekNumber > 40)
                {
                    WeekNumber = 1;
                }
                MotherCareWeeks.Clear();
                if (WeekNumber >= 1 && WeekNumber <= 6)
                {
                    for (int i = 1; i <= 6; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 7 && WeekNumber <= 12)
                {
                    for (int i = 7; i <= 12; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 13 && WeekNumber <= 18)
                {
                    for (int i = 13; i <= 18; i++)
                    {
                        if (i == 14)
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                }
                else if (WeekNumber >= 19 && WeekNumber <= 24)
                {
                    for (int i = 19; i <= 24; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 25 && WeekNumber <= 30)
                {
                    for (int i = 25; i <= 30; i++)
                    {
                        if (i == 27)
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                }
                else if (WeekNumber >= 31 && WeekNumber <= 36)
                {
                    for (int i = 31; i <= 36; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                }
                else if (WeekNumber >= 37 && WeekNumber <= 40)
                {
                    for (int i = 37; i <= 42; i++)
                    {
                        if (i == 41 || i == 42)
                        {
                            MotherCareWeeks.Add(new DaysInWeek { DayInWeek = "", OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                        else
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                }

                // Finds the selected cell by its text, as in the baby strip. The mother bounds are
                // set before the journey lookup, so paging works even if that lookup throws.
                DaysInWeek oWeek = _motherCareWeeks.Where(wn => wn.DayInWeek == WeekNumber.ToString()).Single();
                if (_motherCareWeeks.IndexOf(oWeek) >= 0)
                {
                    oWeek.InnerShadeFrameColor = Color.FromArgb("#F6F6F6");
                    oWeek.OuterShadeFrameColor = Color.FromArgb("#4E4E4E29");
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                    if (_previousMotherSelectedDay != null)
                    {
                        _previousMotherSelectedDay.InnerShadeFrameColor = Color.FromArgb("#FFFF");
                        _previousMotherSelectedDay.OuterShadeFrameColor = Color.FromArgb("#FFFF");
                    }
                    _previousMotherSelectedDay = oWeek;
                    var currentWeek = UserJourneys.Where(diw => diw.WeekNumber == long.Parse(oWeek.DayInWeek)).Single();

                    // Same default image rule as MotherWeeksItemSelection.
                    MotherImage = string.IsNullOrWhiteSpace(currentWeek.Image) ? "pregancyimage.png" : currentWeek.Image;
                    MotherDescription = currentWeek.Description;
                    MotherTitle = currentWeek.Title;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "UserMotherJourneyWeek");
            }
        }

        /// <summary>
        /// Paging counterpart of UserMotherJourneyWeek, matching BabyJourneyWeek. It rebuilds the
        /// block and the mother bounds, then re-highlights the last mother selection only if that
        /// week lies in the new block.
        /// </summary>
        private void MotherJourneyWeek(long WeekNumber)
        {
            try
            {
                if (WeekNumber >= 1 && WeekNumber <= 6)
                {
                    MotherCareWeeks.Clear();
                    for (int i = 1; i <= 6; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 7 && WeekNumber <= 12)
                {
                    MotherCareWeeks.Clear();
                    for (int i = 7; i <= 12; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 13 && WeekNumber <= 18)
                {
                    MotherCareWeeks.Clear();
                    for (int i = 13; i <= 18; i++)
                    {
                        if (i == 14)
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 19 && WeekNumber <= 24)
                {
                    MotherCareWeeks.Clear();
                    for (int i = 19; i <= 24; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 25 && WeekNumber <= 30)
                {
                    MotherCareWeeks.Clear();
                    for (int i = 25; i <= 30; i++)
                    {
                        if (i == 27)
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = true });
                        }
                        else
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 31 && WeekNumber <= 36)
                {
                    MotherCareWeeks.Clear();
                    for (int i = 31; i <= 36; i++)
                    {
                        MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                    }
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                }
                else if (WeekNumber >= 37 && WeekNumber <= 40)
                {
                    MotherCareWeeks.Clear();
                    for (int i = 37; i <= 42; i++)
                    {
                        if (i == 41 || i == 42)
                        {
                            MotherCareWeeks.Add(new DaysInWeek { DayInWeek = "", OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                        else
                        {
                            MotherCareWeeks.Add(new DaysInWeek { WeeksSelection = MotherDaySelectionCommand, DayInWeek = i.ToString(), OuterShadeFrameColor = Color.FromArgb("#FFFF"), InnerShadeFrameColor = Color.FromArgb("#FFFF"), IsChildTrimesterDotVisible = false });
                        }
                    }
                    ChangeWeeksViewPositionToUserMotherCurrentWeek(WeekNumber);
                }
                // Throws into the catch when the last mother selection lies outside this block or
                // when no mother week has been selected yet.
                DaysInWeek oWeek = _motherCareWeeks.Where(wn => wn.DayInWeek == _previousMotherSelectedDay.DayInWeek.ToString()).Single();
                if (_motherCareWeeks.IndexOf(oWeek) >= 0)
                {
                    oWeek.InnerShadeFrameColor = Color.FromArgb("#F6F6F6");
                    oWeek.OuterShadeFrameColor = Color.FromArgb("#4E4E4E29");
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "UserMotherJourneyWeek");
            }
        }


        /// <summary>
        /// Mother version of the bounds mapping. It sets _pMPrevious, _pMNext and the mother
        /// trimester labels by the same rules as the baby mapping. Example: week 20 sets bounds of
        /// 19 and 24 and clears both labels.
        /// </summary>
        void ChangeWeeksViewPositionToUserMotherCurrentWeek(long CurrentWeekIndex)
        {
            try
            {
                if (CurrentWeekIndex >= 0 && CurrentWeekIndex <= 6)
                {
                    // First mother block: Previous asks for week 1 and rebuilds this same block.
                    _pMNext = 6; _pMPrevious = 2;
                    SecondTrimesterMother = string.Empty;
                    ThirdTrimesterMother = string.Empty;
                }
                if (CurrentWeekIndex >= 7 && CurrentWeekIndex <= 12)
                {
                    _pMNext = 12; _pMPrevious = 7;
                    SecondTrimesterMother = string.Empty;
                    ThirdTrimesterMother = string.Empty;
                }
                if (CurrentWeekIndex >= 13 && CurrentWeekIndex <= 18)
                {
                    _pMNext = 18; _pMPrevious = 13;
                    SecondTrimesterMother = "2nd Trimester";
                    ThirdTrimesterMother = string.Empty;
                }
                if (CurrentWeekIndex >= 19 && CurrentWeekIndex <= 24)
                {
                    _pMNext = 24; _pMPrevious = 19;
                    SecondTrimesterMother = string.Empty;
                    ThirdTrimesterMother = string.Empty;
                }
                if (CurrentWeekIndex >= 25 && CurrentWeekIndex <= 30)
                {
                    _pMNext = 30; _pMPrevious = 25;
                    SecondTrimesterMother = string.Empty;
                    ThirdTrimesterMother = "3rd Trimester";
                }
                if (CurrentWeekIndex >= 31 && CurrentWeekIndex <= 36)
                {
                    _pMNext = 36; _pMPrevious = 31;
                    SecondTrimesterMother = string.Empty;
                    ThirdTrimesterMother = string.Empty;
                }
                // Last mother block: Next asks for week 40 (39 + 1), which rebuilds the 37 to 42
                // strip in place.
                if (CurrentWeekIndex >= 37 && CurrentWeekIndex <= 41)
                {
                    _pMNext = 39; _pMPrevious = 37;
                    SecondTrimesterMother = string.Empty;
                    ThirdTrimesterMother = string.Empty;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(PregnancyDashboardLandingPageViewModel), "ChangeWeeksViewPositionToUserMotherCurrentWeek");
            }
        }

        #endregion

        /// <summary>
        /// Refills the tile list with four entries in a fixed order: contractions, symptoms,
        /// journal and mood. Labels are fetched through the translator on each call, and each
        /// PageRoot is the page name that CollectionViewItemSelection navigates to.
        /// </summary>
        public void InitializeCareEntries()
        {
            // Clearing first stops repeated visits from stacking duplicate tiles in the same
            // collection.
            ContentDetailsList.Clear();
            ContentDetailsList.Add(new CareEntriesItems
            {
                Image = "p_stopwatch_timer.png",
                CareEntriesLabels = translator1.GetTranslation("ContractionTitle"),
                PageRoot = "ContractionsLandingPage"
            });
            ContentDetailsList.Add(new CareEntriesItems
            {
                Image = "p_symptoms.png",
                CareEntriesLabels = translator1.GetTranslation("SymptomTitle1"),
                PageRoot = "SymptomsPage"
            });
            ContentDetailsList.Add(new CareEntriesItems
            {
                Image = "p_journal.png",
                CareEntriesLabels = translator1.GetTranslation("JournalTitle"),
                PageRoot = "JounalsWebView"
            });
            ContentDetailsList.Add(new CareEntriesItems
            {
                Image = "p_mood_tracker.png ",
                CareEntriesLabels = translator1.GetTranslation("MoodTitle"),
                PageRoot = "MoodsWebPage"
            });
        }
    }
}
