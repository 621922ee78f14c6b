/*
 * Lets the user view and edit the selected profile's allergies as three comma-separated text
 * fields and save them. On navigation it loads the profile id from cache storage and fills the
 * drug, food and other strings from the allergy service, skipping categories that come back null
 * or empty. Submit splits each string back into names, tags every name with a category number,
 * sends the whole list in one save request, and returns to the previous page only when the service
 * reports success. Errors in loading or saving are passed to AppCenterHelper.TrackCrashes and
 * otherwise swallowed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Prism.Common;
using Prism.Navigation;
using CacheStorageHelper = Fendavo.Mobile.Helper.CacheStorageHelper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.Allergies;
using Fendavo.Mobile.Services.PersonsServices;

namespace Fendavo.Mobile.Views.Allergies
{
    public class AllergiesViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private readonly IAuthService _authService;
        #region Implementations
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Commands
        /// <summary>
        /// Each read of the property builds a new Command wrapping Submit.
        /// </summary>
        public ICommand SubmitCommand => new Command(async () => await Submit());
        #endregion

        #region Properties

        /// <summary>
        /// Bound text for drug allergies. Submit parses it by splitting on commas, so a comma
        /// inside one name turns it into two entries.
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
        /// Set true in OnNavigatedTo when an "AllergiesPopup" parameter is present; nothing here
        /// ever sets it back to false.
        /// </summary>
        private bool allergiesShow;

        public bool AllergiesShow
        {
            get { return allergiesShow; }
            set { if (allergiesShow != value) { allergiesShow = value; OnPropertyChanged(); } }
        }


        private User currentAccount;

        public User CurrentAccount
        {
            get { return currentAccount; }
            set { if (!object.Equals(currentAccount, value)) { currentAccount = value; OnPropertyChanged(); } }
        }


        private string currentAccountId;

        public string CurrentAccountId
        {
            get { return currentAccountId; }
            set { if (!string.Equals(currentAccountId, value)) { currentAccountId = value; OnPropertyChanged(); } }
        }


        private AllergiesResponse allergiesData = new AllergiesResponse();

        public AllergiesResponse allergies
        {
            get { return allergiesData; }
            set { if (!object.Equals(allergiesData, value)) { allergiesData = value; OnPropertyChanged(); } }
        }


        private ProfileDetails userProfileDetails = new ProfileDetails();

        public ProfileDetails UserProfileDetails
        {
            get { return userProfileDetails; }
            set { if (!object.Equals(userProfileDetails, value)) { userProfileDetails = value; OnPropertyChanged(); } }
        }

        #endregion

        public AllergiesViewModel(INavigationService navigation, IAuthService authService) : base(navigation) { _authService = authService; }

        #region Life Circle


        /// <summary>
        /// The fetch is awaited before ClassName is added and the base handler runs. So, unlike in
        /// the popup, the base sees the parameters only after the strings are loaded or the fetch
        /// has failed.
        /// </summary>
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            if (parameters["AllergiesPopup"] != null) { AllergiesShow = true; }
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            await GetAllergies();
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }


        /// <summary>
        /// Adds a "refresh" entry along with this instance under "ClassName" before the base
        /// handler sees the parameters.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            parameters.Add("refresh", true);
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        #endregion


        #region Business
        /// <summary>
        /// Unlike the popup, a category with an empty list is skipped as well as a null one, so its
        /// string keeps its current value, which is "" on first load. Each non-empty list is joined
        /// with a bare comma; for example, names Dust and Pollen give "Dust,Pollen", the format
        /// Submit later splits.
        /// </summary>
        private async Task GetAllergies()
        {
            try
            {
                var response = await ServiceManager.Instance.AllergiessService.GetAllAllergiess(CurrentAccountId);
                if (response != null)
                {
                    if (response.drugAllergies != null && response.drugAllergies.Count > 0)
                    {
                        List<string> drugList = new List<string>();
                        foreach (AllergyResponse allergy in response.drugAllergies)
                        {
                            drugList.Add(allergy.allergiesNames);
                        }
                        DrugAllergies = string.Join(",", drugList.ToArray());
                    }
                    if (response.foodAllergies != null && response.foodAllergies.Count > 0)
                    {
                        List<string> foodList = new List<string>();
                        foreach (AllergyResponse allergy in response.foodAllergies)
                        {
                            foodList.Add(allergy.allergiesNames);
                        }
                        FoodAllergies = string.Join(",", foodList.ToArray());
                    }
                    if (response.otherAllergies != null && response.otherAllergies.Count > 0)
                    {
                        List<string> otherList = new List<string>();
                        foreach (AllergyResponse allergy in response.otherAllergies)
                        {
                            otherList.Add(allergy.allergiesNames);
                        }
                        OtherAllergies = string.Join(",", otherList.ToArray());
                    }
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(AllergiesViewModel), nameof(GetAllergies));
            }
        }
        /// <summary>
        /// The profile id is read from cache again rather than reused from navigation. If any of
        /// the three strings is null, Split throws, the catch logs it and nothing is saved.
        /// </summary>
        private async Task Submit()
        {
            try
            {
                CurrentAccountId = CacheStorageHelper.SelectedProfileId();
                List<SaveIteAllergyResponse> saveIteAllergyResponses = new List<SaveIteAllergyResponse>();
                AppCenterHelper.AddTrackEvent("Successfully Add Allergies in Dental");

                // RemoveEmptyEntries drops blank slots but does not trim. "Dust,,Pollen" gives
                // Dust and Pollen, while "Dust, Pollen" gives Dust and " Pollen" with its leading
                // space.
                List<string> drugAllergiesList = DrugAllergies.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> foodAllergiesList = FoodAllergies.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();
                List<string> otherAllergiesList = OtherAllergies.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries).ToList();

                // Drug names get allergiesType 1, food names 2 and other names 3, and the list
                // keeps that order. For example, drug "A,B", food "" and other "C" produce A/1,
                // B/1, C/3.
                foreach (string item in drugAllergiesList)
                {
                    SaveIteAllergyResponse saveIteAllergyResponse = new SaveIteAllergyResponse()
                    {
                        allergiesNames = item,
                        allergiesType = 1
                    };
                    saveIteAllergyResponses.Add(saveIteAllergyResponse);
                }

                foreach (string item in foodAllergiesList)
                {
                    SaveIteAllergyResponse saveIteAllergyResponse = new SaveIteAllergyResponse()
                    {
                        allergiesNames = item,
                        allergiesType = 2
                    };
                    saveIteAllergyResponses.Add(saveIteAllergyResponse);
                }

                foreach (string item in otherAllergiesList)
                {
                    SaveIteAllergyResponse saveIteAllergyResponse = new SaveIteAllergyResponse()
                    {
                        allergiesNames = item,
                        allergiesType = 3
                    };
                    saveIteAllergyResponses.Add(saveIteAllergyResponse);
                }

                // All categories go in one request; if every string is empty, the allergies list
                // is sent empty.
                SaveAllergiesResponse rootObject = new SaveAllergiesResponse()
                {
                    allergies = saveIteAllergyResponses
                };

                // The save is keyed by CurrentAccountId. On a false result the page stays open
                // with the user's text unchanged, and no message is shown here.
                var response = await ServiceManager.Instance.AllergiessService.SaveNewAllergiess(rootObject, CurrentAccountId);
                if (response)
                {
                    await _navigationService.GoBackAsync();

                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(AllergiesViewModel), nameof(Submit));
            }
        }

        #endregion
    }
}
