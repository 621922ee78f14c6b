/*
 * Shows the health conditions stored for the selected profile as a searchable list that the user
 * can toggle, and saves the chosen ones back. On navigation to the page, GetHealthConditions
 * fetches the list for CurrentAccountId. It puts the same ListItem objects into two collections:
 * HealthConditions holds every item and AllHealthConditions holds the ones currently shown. Search
 * and clear rebuild the shown collection from the full one by a case-insensitive substring match,
 * while taps flip IsSelected on the shared items. Submit sends the selected items from the full
 * list, and UserCanAct is false while a load or save runs.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.Services.HealthServices;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using Prism.Mvvm;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.HealthConditions
{
    /// <summary>
    /// Raises change notifications through its own PropertyChanged event and OnPropertyChanged. It
    /// goes back after a save using _navigationService, which is not declared here and so comes
    /// from ViewModelBase.
    /// </summary>
    public class HealthConditionsListViewModel : ViewModelBase, INotifyPropertyChanged
        
    {
        private readonly IPopupPageNavigation popupPageNavigation;
        /// <summary>
        /// Every setter below reports through OnPropertyChanged, which fills in the calling
        /// property's name when none is passed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Collection the list shows, holding a filtered subset of HealthConditions. It shares the
        /// same item objects, so a toggle made here is what Submit later reads.
        /// </summary>
        ObservableCollection<ListItem> allHealthConditions = new ObservableCollection<ListItem>();
        public ObservableCollection<ListItem> AllHealthConditions
        {
            get => allHealthConditions;
            set
            {
                if (Equals(allHealthConditions, value))
                {
                    return;
                }
                allHealthConditions = value;

                // The command properties build a new Command on each read, so announcing them as
                // changed makes bindings fetch fresh command objects.
                OnPropertyChanged(nameof(SearchHealthConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(AllHealthConditions));
            }
        }

        /// <summary>
        /// Full loaded list that search filters from and Submit reads; it is only replaced as a
        /// whole on load and never filtered itself.
        /// </summary>
        List<ListItem> healthConditions = new List<ListItem>();
        public List<ListItem> HealthConditions
        {
            get => healthConditions;
            set
            {
                if (Equals(healthConditions, value))
                {
                    return;
                }
                healthConditions = value;

                OnPropertyChanged(nameof(SearchHealthConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged(nameof(HealthConditions));
            }
        }

        /// <summary>
        /// Set to false while loading or saving and back to true on every exit from those methods,
        /// including the exception paths.
        /// </summary>
        bool userCanAct = true;
        public bool UserCanAct
        {
            get => userCanAct;
            set
            {
                if (userCanAct == value)
                {
                    return;
                }
                userCanAct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read returns a new Command; the async lambda is not awaited by the command, so
        /// Submit runs on its own after the tap.
        /// </summary>
        public ICommand SubmitCommand =>
            new Command(async () =>
            {
                await Submit();
            });

        /// <summary>
        /// Reloads from the service, which also resets SearchString to empty and replaces both
        /// collections.
        /// </summary>
        public ICommand RefreshCommand =>

                  new Command(async () => { await GetHealthConditions(); });

        /// <summary>
        /// Item the tap command acts on; a change also re-announces ItemTappedCommand.
        /// </summary>
        ListItem selectedItem;
        public ListItem SelectedItem
        {
            get => selectedItem;
            set
            {
                if (Equals(selectedItem, value))
                {
                    return;
                }
                selectedItem = value;
                
                OnPropertyChanged(nameof(ItemTappedCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Ignores its parameter and toggles whatever SelectedItem holds, so SelectedItem must be
        /// set before this runs.
        /// </summary>
        public ICommand ItemTappedCommand =>
            new Command<object>((e) =>
            {                 
                SelectedItem.ToggleSelection();
            });

        /// <summary>
        /// Empties SearchString without refiltering, so the shown collection stays as it was until
        /// a search or clear runs.
        /// </summary>
        public ICommand ShowSearchCommand =>
                new Command(() =>
                {
                    ShowSearch();
                });

        public ICommand SearchHealthConditionsCommand =>
                new Command(() =>
                {
                    SearchHealthConditions();
                }
               );

        /// <summary>
        /// Runs the same filter as search; with an empty SearchString every item matches, because
        /// Contains with an empty string is true.
        /// </summary>
        public ICommand ClearCommand =>
                new Command(() =>
                {
                    Clear();
                }
               );

        /// <summary>
        /// Changing the text only re-announces the commands and does not refilter by itself.
        /// </summary>
        string searchString;
        public string SearchString
        {
            get => searchString;
            set
            {
                if (string.Equals(searchString, value, StringComparison.Ordinal))
                {
                    return;
                }
                searchString = value;

                OnPropertyChanged(nameof(SearchHealthConditionsCommand));
                OnPropertyChanged(nameof(ClearCommand));
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set to true when the page opens with a HealthConditionsPopup parameter and never set
        /// back to false here.
        /// </summary>
        bool healthConditionsShow;
        public bool HealthConditionsShow
        {
            get => healthConditionsShow;
            set
            {
                if (healthConditionsShow == value)
                {
                    return;
                }
                healthConditionsShow = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Profile whose conditions are loaded and saved; the constructor reads it once from
        /// CacheStorageHelper.
        /// </summary>
        string currentAccountId;

        public string CurrentAccountId
        {
            get => currentAccountId;
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                {
                    return;
                }
                currentAccountId = value;
                OnPropertyChanged();
            }
        }
             
        /// <summary>
        /// The second navigation argument is kept as popupPageNavigation. The profile id is
        /// captured here, so a later profile change only applies if CurrentAccountId is set again.
        /// </summary>
        public HealthConditionsListViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupPageNavigation = navigation1;
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        }

        /// <summary>
        /// An async void override, so the caller does not await the load; GetHealthConditions
        /// catches its own exceptions.
        /// </summary>
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // Any non-null value under this key counts as the flag.
            if (parameters["HealthConditionsPopup"] != null)
            {
                this.HealthConditionsShow = true;
            }
            await GetHealthConditions();
            // Reached only after the awaited load, so the ClassName entry and the base handler
            // come after the lists are filled.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }
        /// <summary>
        /// Adds a refresh flag and this instance before passing the parameters to the base; any
        /// exception is reported through AppCenterHelper instead of propagating.
        /// </summary>
        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("refresh", true);
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(HealthConditionsListViewModel), nameof(OnNavigatedFrom));
            }
        }

        /// <summary>
        /// A null response leaves the current lists untouched. Any exception ends the load early,
        /// keeping the items added so far.
        /// </summary>
        private async Task GetHealthConditions()
        {
            UserCanAct = false;
            // Clearing the search first keeps the text consistent with the unfiltered list built
            // next.
            SearchString = string.Empty;
            try
            {
                Services.HealthServices.HealthConditions healthConditionGet = await ServiceManager.Instance.HealthServices.GetHealthConditionsList(CurrentAccountId);
                if (healthConditionGet != null)
                {
                    // New instances go through the setters so bindings receive property change
                    // notifications.
                    this.HealthConditions = new List<ListItem>();
                    AllHealthConditions = new ObservableCollection<ListItem>();
                    // Items with no name are skipped, which also keeps the filter's
                    // ToLowerInvariant call from meeting a null name.
                    foreach (var existhealthCondition in healthConditionGet.Items.Where(hdi => hdi.HealthConditionName != null).ToList())
                    {
                        // The same object goes into both collections. IsVisible.Value needs a
                        // value; a null one throws into the catch, leaving both lists partly
                        // built.
                        var item2 = new ListItem
                        {                            
                            AccountHealthConditionId = existhealthCondition.AccountHealthConditionId,
                            HealthConditionId = existhealthCondition.HealthConditionId,
                            HealthConditionName = existhealthCondition.HealthConditionName,
                            IsSelected = existhealthCondition.IsVisible.Value
                        };
                        this.HealthConditions.Add(item2);
                        AllHealthConditions.Add(item2);
                    }
                }
            }
            catch (Exception ex)
            {
                // Re-enables input on failure; the exception is not tracked.
                UserCanAct = true;
                return;
            }
            UserCanAct = true;
        }

        /// <summary>
        /// Reads HealthConditions, the full list, so a selected item hidden by the current search
        /// is still saved; with nothing selected an empty list is sent.
        /// </summary>
        private async Task Submit()
        {
            AppCenterHelper.AddTrackEvent("Submit Button Clicked From Health Condition List");
            UserCanAct = false;
            try
            {
                SaveNewHealthConditionsRequest request = new SaveNewHealthConditionsRequest();
                request.Items = new List<SaveNewHealthConditionsItem>();
                foreach (var conditionsListHealthCondition in HealthConditions)
                {
                    if (conditionsListHealthCondition.IsSelected)
                    {
                        // The Guid is sent in its default hyphenated string form.
                        request.Items.Add(new SaveNewHealthConditionsItem { id = (conditionsListHealthCondition.HealthConditionId).ToString(), name = conditionsListHealthCondition.HealthConditionName });
                    }
                }
                IEnumerable<SaveNewHealthConditionsItem> conditionRequest = request.Items;
                var result = await ServiceManager.Instance.HealthServices.SaveNewHealthCondition(conditionRequest, CurrentAccountId);
                // Only a non-null result clears the cache tags and navigates back; a null result
                // keeps the page open with input re-enabled.
                if (result != null)
                {
                    // Drops the cached URLs registered under the Dental and DentalParameters tags
                    // after conditions change.
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("Dental");
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag("DentalParameters");
                    await _navigationService.GoBackAsync();
                }
            }
            catch (Exception ex)
            {
                UserCanAct = true;
                return;
            }
            UserCanAct = true;
        }

        private void ShowSearch()
        {
            SearchString = string.Empty;
        }

        /// <summary>
        /// Clears the shown collection, then refills it with items whose lowercased name contains
        /// the lowercased SearchString; for example "ast" matches "Asthma". A null SearchString
        /// throws while refilling, and the empty catch leaves the shown list empty.
        /// </summary>
        private void Clear()
        {
            try
            {
                AllHealthConditions.Clear();
                foreach (var search in HealthConditions.Where(x => x.HealthConditionName.ToLowerInvariant()
                                                                    .Contains(SearchString.ToLowerInvariant())))
                {
                    AllHealthConditions.Add(search);
                }
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Filters in place on the existing ObservableCollection, so the list gets Clear and Add
        /// notifications rather than a new collection; matching works as in Clear.
        /// </summary>
        private void SearchHealthConditions()
        {
            try
            {
                AllHealthConditions.Clear();
                foreach (var search in HealthConditions.Where(x => x.HealthConditionName.ToLowerInvariant()
                                                                    .Contains(SearchString.ToLowerInvariant())))
                {
                    AllHealthConditions.Add(search);
                }
            }
            catch (Exception) { }
        }
        
        /// <summary>
        /// Row model for the list; each setter returns early on an equal value and otherwise raises
        /// a change for its own property.
        /// </summary>
        public class ListItem : BindableBase
        {
            Guid healthConditionId;
            public Guid HealthConditionId
            {
                get => healthConditionId;
                set
                {
                    if (healthConditionId == value)
                    {
                        return;
                    }
                    healthConditionId = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(HealthConditionId)));
                }
            }

            string healthConditionName;
            public string HealthConditionName
            {
                get => healthConditionName;
                set
                {
                    if (string.Equals(healthConditionName, value, StringComparison.Ordinal))
                    {
                        return;
                    }
                    healthConditionName = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(HealthConditionName)));
                }
            }

            Guid? accountHealthConditionId;
            public Guid? AccountHealthConditionId
            {
                get => accountHealthConditionId;
                set
                {
                    if (Equals(accountHealthConditionId, value))
                    {
                        return;
                    }
                    accountHealthConditionId = value;
                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(AccountHealthConditionId)));
                }
            }

            bool _isselected;
            public bool IsSelected
            {
                get => _isselected;
                set
                {
                    if (_isselected == value)
                        return;

                    // SetProperty stores the value and raises the change notification for
                    // IsSelected.
                    SetProperty(ref _isselected, value);
                }
            }

            /// <summary>
            /// Flips selection through the setter so the change notification fires;
            /// ItemTappedCommand calls it.
            /// </summary>
            internal void ToggleSelection()
            {
                IsSelected = !IsSelected;
            }
        }
    }
}
