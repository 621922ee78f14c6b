/*
 * Backs a page where the user picks organs from a list to record as transplants. On arrival it
 * takes candidate organs from the "organlist" parameter and previously chosen items from
 * "transplants", then builds one selectable ListItem row per candidate. A row is preselected when
 * its name matches a chosen item. Tapping a row toggles it through SelectedItem and
 * ItemTappedCommand, and submitting returns the selected rows to the previous page under
 * "transplants", the same key this page reads on arrival. The navigation parameters are saved when
 * the user leaves the page.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using IO.Swagger.Api;
using IO.Swagger.Model;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Fendavo.Mobile.Helper;
using Prism.Mvvm;

namespace Fendavo.Mobile.Views.OrganDonation
{
    public class AddTransplantsViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }


        private OrgansApi _organs => new OrgansApi();

        /// <summary>
        /// Starts true and is false only while Submit runs; PropertyChanged fires only on an actual
        /// change.
        /// </summary>
        bool _userCanAct = true;
        public bool UserCanAct 
        {
            get => _userCanAct;
            set
            {
                if (_userCanAct == value)
                    return;
                _userCanAct = value;
                OnPropertyChanged();
            }
        }

        

        /// <summary>
        /// Bound rows; OnNavigatedTo refills this same instance with Clear and Add rather than
        /// replacing it.
        /// </summary>
        ObservableCollection <ListItem> _transplantsList = new ObservableCollection <ListItem> ();
        public ObservableCollection<ListItem> TransplantsList
        {
            get { return _transplantsList; }
            set
            {
                if (Equals(_transplantsList, value))
                    return;
                _transplantsList = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Keeps its previous contents when "organlist" is missing or of another type, so rows are
        /// then rebuilt from the earlier list.
        /// </summary>
        List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseOrganModel> _transplantsListTemp = new List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseOrganModel>();
        public List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseOrganModel> TransplantsListTemp
        {
            get { return _transplantsListTemp; }
             set
            {
                if (Equals(_transplantsListTemp, value))
                    return;
                _transplantsListTemp = value;
                OnPropertyChanged();
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                // Each get returns a new Command that awaits Submit.
                return new Command(async () => await Submit());
            }
        }
        
        ListItem _selectedItem;
        public ListItem SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                if (Equals(_selectedItem, value))
                    return;

                _selectedItem = value;
                // Announces ItemTappedCommand as changed together with the new selection.
                OnPropertyChanged(nameof(ItemTappedCommand));
                OnPropertyChanged(nameof(SelectedItem));
            }
        }
        /// <summary>
        /// Ignores its parameter and toggles whatever row SelectedItem holds, so SelectedItem must
        /// be set to the tapped row before this executes.
        /// </summary>
        public ICommand ItemTappedCommand => new Command((e) =>
        {
            SelectedItem.ToggleSelection();
        });

        public AddTransplantsViewModel(INavigationService navigation)
           : base(navigation)
        {
        }


        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The view model adds itself under "ClassName" before the base handler runs, so the
            // base handler sees that entry.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
            List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem> existingTransplants = new List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem>();
            if (parameters != null)
            {
                if (parameters.ContainsKey("transplants"))
                {
                    // The as cast yields null for a value of another type, which leaves
                    // existingTransplants empty and no row preselected.
                    var transplants = parameters["transplants"] as List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem>;
                    if (transplants != null)
                    {
                        existingTransplants = transplants;
                    }
                }
            }

            if (parameters != null)
            {
                if (parameters.ContainsKey("organlist"))
                {
                    var organList = parameters["organlist"] as List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseOrganModel>;
                    if (organList != null)
                    {
                        TransplantsListTemp = organList;
                    }
                }
            }

            this.TransplantsList.Clear();
            // Rows follow TransplantsListTemp order. For example, organlist Heart, Kidney with
            // transplants holding Kidney gives two rows with only Kidney selected. Matching
            // compares Name with case-sensitive string equality and ignores Id.
            foreach (var transplant in TransplantsListTemp)
            {
                TransplantsList.Add(new ListItem
                {
                    TransplantName = transplant.Name,
                    TransplantId = transplant.Id,
                    IsSelected = existingTransplants.Any(x => x.Name == transplant.Name) ? true : false
                });
            }
        }



        public async override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // Stores the parameters under the runtime type name, which is
                // AddTransplantsViewModel for this class.
                await GlobalSetting.Instance.SaveModel<INavigationParameters>(key: this.GetType().Name, parameters);

            }
            catch (Exception ex)
            {
                // Failures are reported with the class and method names and not rethrown.
                AppCenterHelper.TrackCrashes(ex, this.GetType().Name, nameof(OnNavigatedFrom));
            }
        }

        /// <summary>
        /// Copies name and id from each selected row, in list order, into a new response item. The
        /// items go back under "transplants", so reopening this page with that list preselects the
        /// same rows.
        /// </summary>
        private async Task Submit()
        {
            AppCenterHelper.AddTrackEvent("Submit button pressed from Add Transplant");
            try
            {
                UserCanAct = false;
                List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem> selectedList = new List<FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem>();
                foreach (var item in TransplantsList)
                {
                    if (item.IsSelected)
                    {
                        selectedList.Add(new FendavoMobApiServicesFeaturesOrgansGetOrgansResponseItem
                        {
                            Name = item.TransplantName,
                            Id = item.TransplantId
                        });
                    }
                }

                await _navigationService.GoBackAsync(new NavigationParameters
                    {
                        {"transplants", selectedList }
                    });

            }
            catch(Exception _)
            {
            }
            // Reached whether or not navigation throws, because the catch above handles any
            // exception, so UserCanAct is restored either way.
            UserCanAct = true;
        }

        /// <summary>
        /// One selectable row. Each setter raises a change through BindableBase only when the value
        /// really differs.
        /// </summary>
        public class ListItem : BindableBase
        {
            string _transplantName;
            public string TransplantName
            {
                get => _transplantName;
                set
                {
                    // Ordinal comparison, so names differing only in letter case count as a
                    // change.
                    if (string.Equals(_transplantName, value, StringComparison.Ordinal))
                        return;
                    _transplantName = value;
                    RaisePropertyChanged();
                }
            }

            Guid? _transplantId;
            public Guid? TransplantId
            {
                get => _transplantId;
                set
                {
                    // Equals on nullable Guids treats two nulls as equal, so setting null twice
                    // raises no change.
                    if (Equals(_transplantId, value))
                        return;
                    _transplantId = value;
                    RaisePropertyChanged();
                }
            }

            bool _isSelected;
            public bool IsSelected
            {
                get => _isSelected;
                set
                {
                    if (_isSelected == value)
                        return;
                    _isSelected = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Goes through the IsSelected setter so bound views get the change notification.
            /// </summary>
            internal void ToggleSelection()
            {
                IsSelected = !IsSelected;
            }
        }
    }

    
}
