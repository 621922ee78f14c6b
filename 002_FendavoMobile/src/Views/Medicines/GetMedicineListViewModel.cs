/*
 * Backs a page that lists medicines for a vital sign code and sends the chosen medicine name back
 * to the previous page. On arrival, navigation parameters set the vital sign code and description,
 * and may carry a new medicine name. If a name arrives, the new-medicine row is shown and the
 * lookup is skipped. Otherwise the medicine service fills the bound collection for the current
 * profile and code. Tapping a listed item or the new-medicine row navigates back with a
 * "MedicineName" parameter, and the add command opens a popup with the current code.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls;
using Prism.Navigation;

using Fendavo.Mobile.Services.MedicinesServices;

namespace Fendavo.Mobile.Views.Medicines
{
    /// <summary>
    /// Raises its own PropertyChanged event through OnPropertyChanged at the end of the class, and
    /// every setter below notifies only when the value actually changes.
    /// </summary>
    public class GetMedicineListViewModel:ViewModelBase, INotifyPropertyChanged
    {

        /// <summary>
        /// Assigned once in the constructor and used only by AddCommand to open the add-medicine
        /// popup.
        /// </summary>
        readonly IPopupPageNavigation popupNavigation;

        public event PropertyChangedEventHandler PropertyChanged;


        #region Navigated Event

        /// <summary>
        /// The parameters are read before the lookup runs, because GetMedicineLists queries by
        /// VitalSignCode and would otherwise use the previous or unset code.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            bool newMedicineReceived = false;
            if (parameters != null && parameters.ContainsKey("VitalSignCode"))
            {
                // The "as string" cast turns a non-string value into null, so a missing or wrongly
                // typed value leaves the property unchanged.
                var radioValue = parameters["VitalSignCode"] as string;
                if (radioValue != null)
                    VitalSignCode = radioValue;
            }
            if (parameters != null && parameters.ContainsKey("Description"))
            {
                var radioValue = parameters["Description"] as string;
                if (radioValue != null)
                    NewDescription = radioValue;
            }
            if (parameters != null && parameters.ContainsKey("MedicineName"))
            {
                var radioValue = parameters["MedicineName"] as string;

                if (radioValue != null)
                {
                    // A received name shows the new-medicine row with fixed heights (heading 26,
                    // detail 46) and sets the flag that suppresses the lookup below.
                    IsNewMedicineVisible = true;
                    NewMedicine = radioValue;
                    HeadingHeight = 26;
                    DetailHeight = 46;
                    newMedicineReceived = true;
                }
            }
            // When no new name arrived, the service is queried. When one did, the collection keeps
            // whatever it already held.
            if (!newMedicineReceived)
                await GetMedicineLists();

            // Adds this view model under "ClassName" before handing the parameters to the base
            // implementation, both when arriving and when leaving.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }
        #endregion

        #region ChangedValues
        /// <summary>
        /// Defaults to false, so the new-medicine row stays hidden until OnNavigatedTo receives a
        /// name.
        /// </summary>
        bool _isNewMedicineVisible;
        public bool IsNewMedicineVisible
        {
            get => _isNewMedicineVisible;
            set
            {
                if (_isNewMedicineVisible == value)
                    return;

                _isNewMedicineVisible = value;
                OnPropertyChanged();
            }
        }

        string _newMedicine;
        public string NewMedicine
        {
            get => _newMedicine;
            set
            {
                // The ordinal comparison is case-sensitive, so a change only in letter case still
                // raises a notification.
                if (string.Equals(_newMedicine, value, StringComparison.Ordinal)) return;
                _newMedicine = value;
                OnPropertyChanged();
            }
        }
        string _newDescription;
        public string NewDescription
        {
            get => _newDescription;
            set
            {
                if (string.Equals(_newDescription, value, StringComparison.Ordinal)) return;
                _newDescription = value;
                OnPropertyChanged();
            }
        }

        int _HeadingHeight;
        public int HeadingHeight
        {
            get => _HeadingHeight;
            set
            {
                if (_HeadingHeight == value) return;
                _HeadingHeight = value;
                OnPropertyChanged();
            }
        }

        int _DetailHeight;
        public int DetailHeight
        {
            get => _DetailHeight;
            set
            {
                if (_DetailHeight == value) return;
                _DetailHeight = value;
                OnPropertyChanged();
            }
        }


        string _currentAccountId;
        public string CurrentAccountId
        {
            get => _currentAccountId;
            set
            {
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
                    return;

                _currentAccountId = value;
                OnPropertyChanged();
            }
        }


        string _vitalSignCode;
        public string VitalSignCode
        {
            get => _vitalSignCode;
            set
            {
                if (string.Equals(_vitalSignCode, value, StringComparison.Ordinal))
                    return;

                _vitalSignCode = value;
                OnPropertyChanged();
            }
        }


        MedicineDetails _SelectedItem;

        public MedicineDetails SelectedItem

        {

            get => _SelectedItem;

            set

            {

                // MedicineDetails does not override Equals, so this is a reference comparison: a
                // different object with identical fields still counts as a change.
                if (Equals(_SelectedItem, value))

                    return;

                _SelectedItem = value;
                // Also notifies ItemTappedCommand, so bindings re-read that getter, which builds a
                // fresh Command on each read.
                OnPropertyChanged(nameof(ItemTappedCommand)); OnPropertyChanged();

            }

        }

        /// <summary>
        /// Ignores the command argument and uses SelectedItem, so the selection must already be set
        /// when the tap fires.
        /// </summary>
        public ICommand ItemTappedCommand => new Command<object>(e => SelectAddedMedicinefromList(SelectedItem));

        public async void SelectAddedMedicinefromList(MedicineDetails item)
        {
            // Returns only the item's name, under the same key that SelectAddedMedicines uses, so
            // the previous page reads a single key whichever path was taken.
            await _navigationService.GoBackAsync(new NavigationParameters { { "MedicineName", item.MedcineName } });
        }





        public ICommand SelectAddedMedicine => new Command(() => SelectAddedMedicines());

        async Task SelectAddedMedicines()
        {
            await _navigationService.GoBackAsync(new NavigationParameters { { "MedicineName", NewMedicine } });
        }
        #endregion

        #region
        /// <summary>
        /// Created non-null here, so GetMedicineLists can Clear and Add without a check; the setter
        /// would replace the whole bound instance.
        /// </summary>
        ObservableCollection<MedicineDetails> _allMedicineParametersSearchList = new ObservableCollection<MedicineDetails>();
        public ObservableCollection<MedicineDetails> AllMedicineParametersSearchList
        {
            get => _allMedicineParametersSearchList;
            set
            {
                if (Equals(_allMedicineParametersSearchList, value))
                    return;

                _allMedicineParametersSearchList = value;
                OnPropertyChanged();
            }
        }



        /// <summary>
        /// Passes the current VitalSignCode so the popup works with the same code that this list
        /// was loaded for.
        /// </summary>
        public ICommand AddCommand => new Command(async () => await popupNavigation.NavigateAsync("AddNewMedicinePopup",new NavigationParameters
        {
            { "VitalSignCode", VitalSignCode }
        }));


        #endregion

        #region Constructor
        public GetMedicineListViewModel(INavigationService navigation,IPopupPageNavigation navigation1)
            : base(navigation)
        {
            // The profile id is read once at construction and is later passed as the account id to
            // the medicine lookup.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
             popupNavigation = navigation1;
        }
        #endregion


        #region Method
        /// <summary>
        /// Refills the existing bound collection rather than replacing it, and a null or empty
        /// result leaves the list as it was.
        /// </summary>
        async Task GetMedicineLists()
        {
          // Queries with CurrentAccountId and VitalSignCode as they stand at call time.
          var medicineDetailsList = await ServiceManager.Instance.MedicineService.GetVitalSignsMedicineLookups(CurrentAccountId, VitalSignCode);

            if (medicineDetailsList != null && medicineDetailsList.Count > 0)
            {
                AllMedicineParametersSearchList.Clear();
                foreach (var item in medicineDetailsList)
                {
                    // Each service record maps name, id and description into a new row; for
                    // example, a record named "A" with id "1" becomes a row with MedcineName "A"
                    // and id "1".
                    MedicineDetails medicinedetail = new MedicineDetails();
                    medicinedetail.MedcineName = item.name;
                    medicinedetail.id = item.id;
                    medicinedetail.Description = item.description;
                    AllMedicineParametersSearchList.Add(medicinedetail);
                }
            }

        }



        #endregion


        /// <summary>
        /// Row type bound to the list. MedcineName is the only field sent back on navigation.
        /// </summary>
        public class MedicineDetails
        {
            public string MedcineName { get; set; }
            public string id { get; set; }
            public string Description{ get; set; }
        }

        #region  RiseProperties
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // The null-conditional call means nothing happens when there are no subscribers.
            // CallerMemberName supplies the calling property's name when none is given.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

    }
}
