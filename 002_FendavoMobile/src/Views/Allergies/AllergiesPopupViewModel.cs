/*
 * Shows a summary of the selected profile's drug, food and other allergies in a popup. On each
 * navigation to the popup, the selected profile id is read from cache storage and the allergies
 * are fetched through ServiceManager. Each category's names are then joined into one
 * comma-separated string, and a Has flag is set from whether that string is empty. Add opens the
 * Allergies page and then dismisses the popup, while Close only dismisses it. Fetch failures are
 * logged and leave the earlier values in place.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Prism.Common;
using Prism.Navigation;
using CacheStorageHelper = Fendavo.Mobile.Helper.CacheStorageHelper;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Allergies;

namespace Fendavo.Mobile.Views.Allergies
{
    public class AllergiesPopupViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Used only to dismiss this popup; page navigation goes through the base class's
        /// _navigationService.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;

        #region Implementations
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Commands
        /// <summary>
        /// Expression-bodied, so each read of the property returns a new Command wrapping Add.
        /// </summary>
        public ICommand AddCommand => new Command(async () => await Add());
        public ICommand CloseCommand => new Command(async () => await Close());
        #endregion

        #region Properties

        /// <summary>
        /// Starts empty rather than null, so the IsNullOrEmpty checks in GetAllergies see no
        /// allergies until a fetch fills it.
        /// </summary>
        private string drugAllergies = "";

        public string DrugAllergies
        {
            get { return drugAllergies; }
            set { if (!string.Equals(drugAllergies, value)) { drugAllergies = value; OnPropertyChanged(); } }
        }


        private string foodAllergies = "";

        public string FoodAllergies
        {
            get { return foodAllergies; }
            set { if (!string.Equals(foodAllergies, value)) { foodAllergies = value; OnPropertyChanged(); } }
        }


        private string otherAllergies = "";

        public string OtherAllergies
        {
            get { return otherAllergies; }
            set { if (!string.Equals(otherAllergies, value)) { otherAllergies = value; OnPropertyChanged(); } }
        }


        /// <summary>
        /// Set only in GetAllergies, to whether DrugAllergies is non-empty; HasFood and HasOthers
        /// follow the same rule for their strings.
        /// </summary>
        private bool hasDrug;

        public bool HasDrug
        {
            get { return hasDrug; }
            set { if (hasDrug != value) { hasDrug = value; OnPropertyChanged(); } }
        }


        private bool hasFood;

        public bool HasFood
        {
            get { return hasFood; }
            set { if (hasFood != value) { hasFood = value; OnPropertyChanged(); } }
        }


        private bool hasOthers;

        public bool HasOthers
        {
            get { return hasOthers; }
            set { if (hasOthers != value) { hasOthers = value; OnPropertyChanged(); } }
        }


        /// <summary>
        /// Refreshed from cache on every navigation to the popup and passed as the key for the
        /// allergy fetch.
        /// </summary>
        private string currentAccountId;

        public string CurrentAccountId
        {
            get { return currentAccountId; }
            set { if (!string.Equals(currentAccountId, value)) { currentAccountId = value; OnPropertyChanged(); } }
        }

        #endregion

        public AllergiesPopupViewModel(INavigationService navigationService, IPopupPageNavigation navigation) : base(navigationService)
        {
            popupNavigation = navigation;
        }

        #region Life Circle


        /// <summary>
        /// async void so it can await the fetch. The id must be set before GetAllergies runs
        /// because the request uses it. The base call happens before the fetch finishes, so the
        /// strings may still be empty when the popup first shows.
        /// </summary>
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
            await GetAllergies();
        }


        /// <summary>
        /// AllergiesViewModel.OnNavigatedTo sets AllergiesShow when it finds a non-null
        /// "AllergiesPopup" entry in its parameters.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            parameters.Add("AllergiesPopup", true);
            parameters.Add("refresh", true);
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        #endregion


        #region Business

        /// <summary>
        /// A null category list leaves that string at its previous value, while an empty list sets
        /// it to "". Names are joined with a bare comma, so drug names Penicillin and Aspirin
        /// become "Penicillin,Aspirin"; a null name becomes an empty slot, as in
        /// "Penicillin,,Aspirin".
        /// </summary>
        private async Task GetAllergies()
        {
            try
            {
                var response = await ServiceManager.Instance.AllergiessService.GetAllAllergiess(CurrentAccountId);
                if (response != null)
                {
                    if (response.drugAllergies != null)
                    {
                        List<string> drugList = new List<string>();
                        foreach (AllergyResponse allergy in response.drugAllergies)
                        {
                            drugList.Add(allergy.allergiesNames);
                        }
                        DrugAllergies = string.Join(",", drugList.ToArray());
                    }
                    if (response.foodAllergies != null)
                    {
                        List<string> foodList = new List<string>();
                        foreach (AllergyResponse allergy in response.foodAllergies)
                        {
                            foodList.Add(allergy.allergiesNames);
                        }
                        FoodAllergies = string.Join(",", foodList.ToArray());
                    }
                    if (response.otherAllergies != null)
                    {
                        List<string> otherList = new List<string>();
                        foreach (AllergyResponse allergy in response.otherAllergies)
                        {
                            otherList.Add(allergy.allergiesNames);
                        }
                        OtherAllergies = string.Join(",", otherList.ToArray());
                    }
                }

                // The flags are recomputed even when the response is null, from whatever the
                // strings already hold. An exception before this point skips them and leaves the
                // old flags.
                if (string.IsNullOrEmpty(DrugAllergies)) { HasDrug = false; } else { HasDrug = true; }
                if (string.IsNullOrEmpty(FoodAllergies)) { HasFood = false; } else { HasFood = true; }
                if (string.IsNullOrEmpty(OtherAllergies)) { HasOthers = false; } else { HasOthers = true; }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(AllergiesPopupViewModel), nameof(GetAllergies));
            }
        }
        /// <summary>
        /// Opens the Allergies page first and only then pops this popup; the tracking event is
        /// recorded before either navigation.
        /// </summary>
        private async Task Add()
        {
            AppCenterHelper.AddTrackEvent("Add button pressed from Allergies Popup");
            await _navigationService.NavigateAsync("Allergies");
            await popupNavigation.GoBackAsync();
        }


        private async Task Close()
        {
            AppCenterHelper.AddTrackEvent("Close button pressed from Allergies Popup");
            await popupNavigation.GoBackAsync();
        }

        #endregion
    }
}
