/*
 * A view model for a popup that lists the health conditions of the profile currently selected in
 * cache storage. When the popup is shown, it loads the conditions through the health service and
 * wraps each one in a bindable ListItem. It also sizes the popup from the row count. Its commands
 * handle adding, deleting and closing. Add opens the conditions list page on the main navigation
 * stack, while Delete and Close work through the popup navigator.
 */
using System;
using System.Threading.Tasks;
using System.Collections.ObjectModel;
using Prism.Navigation;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using System.ComponentModel;
using Prism.Mvvm;
using Fendavo.Mobile.IServices;
using System.Linq;
using Fendavo.Mobile.Services.HealthServices;
using Fendavo.Mobile.Services;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Storage;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Views.HealthConditions
{
	public class HealthConditionsPopupViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Declared with new, and the class lists INotifyPropertyChanged again, so bindings that
        /// subscribe through the interface get this event rather than the base class's.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// A new API client is built on every read of this property, with a null configuration.
        /// </summary>
        IO.Swagger.Api.HealthConditionsApi _healthConditionsApi
        {
            get { return new IO.Swagger.Api.HealthConditionsApi((IO.Swagger.Client.Configuration)null); }
        }

        /// <summary>
        /// Each read of this command property and the two below returns a new Command instance.
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                return new Command(async () => await Add());
            }
        }

        public ICommand DeleteCommand
        {
            get
            {
                // The parameter is cast with as, so anything that is not a ListItem reaches Delete
                // as null.
                return new Command<object>(async item => await Delete(item as ListItem));
            }
        }

        public ICommand CloseCommand
        {
            get
            {
                return new Command(async () => await Close());
            }
        }

        private ObservableCollection<ListItem> _healthConditions = new ObservableCollection<ListItem>();
        public ObservableCollection<ListItem> HealthConditions
        {
            get { return _healthConditions; }
            set
            {
                // A reference comparison, so assigning the same collection raises no change
                // notification.
                if (object.Equals(_healthConditions, value))
                    return;
                _healthConditions = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// The popup height in pixels of rows, set only after a load that returns data.
        /// </summary>
        int height;
        public int Height
        {
            get { return height; }
            set
            {
                if(height == value)
                return;
                height = value;
                OnPropertyChanged();
            }

        }

        string currentAccountId;
        public string CurrentAccountId
        {
            get { return currentAccountId; }
            set
            {
                if (string.Equals(currentAccountId, value, StringComparison.Ordinal))
                    return;
                currentAccountId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A bindable row for one condition. Each setter compares with the stored value first, so
        /// no event is raised when the value is unchanged.
        /// </summary>
        public class ListItem : BindableBase, INotifyPropertyChanged
        {
            private Guid healthConditionId;
            private string healthConditionName;
            private string healthConditionNameTranslated;
            private Guid? accountHealthConditionId;
            private ICommand deleteCommand;

            public Guid HealthConditionId
            {
                get { return healthConditionId; }
                set
                {
                    if (healthConditionId == value)
                        return;
                    healthConditionId = value;
                    OnPropertyChanged(nameof(HealthConditionId));
                }
            }

            public string HealthConditionName
            {
                get { return healthConditionName; }
                set
                {
                    if (string.Equals(healthConditionName, value, StringComparison.Ordinal))
                        return;
                    healthConditionName = value;
                    OnPropertyChanged(nameof(HealthConditionName));
                }
            }

            public string HealthConditionNameTranslated
            {
                get { return healthConditionNameTranslated; }
                set
                {
                    if (string.Equals(healthConditionNameTranslated, value, StringComparison.Ordinal))
                        return;
                    healthConditionNameTranslated = value;
                    OnPropertyChanged(nameof(HealthConditionNameTranslated));
                }
            }

            public Guid? AccountHealthConditionId
            {
                get { return accountHealthConditionId; }
                set
                {
                    if (accountHealthConditionId == value)
                        return;
                    accountHealthConditionId = value;
                    OnPropertyChanged(nameof(AccountHealthConditionId));
                }
            }

            /// <summary>
            /// Filled with the owning view model's delete command, so a row's button can route its
            /// own item back to Delete.
            /// </summary>
            public ICommand DeleteCommand
            {
                get { return deleteCommand; }
                set
                {
                    if (object.Equals(deleteCommand, value))
                        return;
                    deleteCommand = value;
                    OnPropertyChanged(nameof(DeleteCommand));
                }
            }
        }

        readonly IPopupPageNavigation popupNavigation;
        public HealthConditionsPopupViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            // Read once at construction, so a profile selected later is not picked up by this
            // instance.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
            this.popupNavigation = navigation1;
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // The view model itself is added to the parameters before the base handler runs.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
            // OnNavigatedTo is async void, so navigation continues while the load runs.
            await GetHealthConditions();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // These flags travel with the navigation away from this popup.
            parameters.Add("HealthConditionsPopup", true);
            parameters.Add("refresh", true);
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }

        async Task GetHealthConditions()
        {
            try
            {
                // Returns null when no culture preference has been stored.
                var cultureInfo = Preferences.Get("LanguageCulture", default(string)); 
                await _healthConditionsApi.GetHealthConditionsAsyncWithHttpInfo(CurrentAccountId);
                // When the service returns null, the current list and height are left as they are.
                var healthConditions = await ServiceManager.Instance.HealthServices.GetHealthConditions(CurrentAccountId, cultureInfo);
                if (healthConditions != null)
                {
                    // A new collection is assigned, so the setter raises one property change
                    // before the rows are added.
                    HealthConditions = new ObservableCollection<ListItem>();
                    foreach (HealthCondition item in healthConditions.Items)
                    {
                        var condition = new ListItem
                        {
                            AccountHealthConditionId = item.AccountHealthConditionId,
                            HealthConditionId = item.HealthConditionId,
                            HealthConditionName = item.HealthConditionName,
                            HealthConditionNameTranslated = item.HealthConditionNameTranslated,
                            DeleteCommand= DeleteCommand
                        };
                        HealthConditions.Add(condition);

                    }
                    // Each row counts as 37, so four conditions give a height of 148 and an empty
                    // result gives 0.
                    Height = HealthConditions.Count * 37;
                }
            }
            catch (Exception) { }            
        }

        async Task Add()
        {
            AppCenterHelper.AddTrackEvent("Add button pressed from Health Conditions Popup");
            // The list page is opened first, and the popup is dismissed only after that navigation
            // completes.
            await _navigationService.NavigateAsync("HealthConditionsList");
            await popupNavigation.GoBackAsync();
        }

        async Task Delete(ListItem item)
        {
            AppCenterHelper.AddTrackEvent("Delete option selected from Helath COnditions Popup");
            // This popup closes before the delete confirmation opens, so the two popups are never
            // shown together.
            await popupNavigation.GoBackAsync();
            // The row is passed under the key healthCondition. It may be null, as described for
            // DeleteCommand.
            await popupNavigation.NavigateAsync("DeleteConditionsPopup", new NavigationParameters { { "healthCondition", item } });
        }

        async Task Close()
        {
            AppCenterHelper.AddTrackEvent("Close button pressed from Health Conditions Popup");
            // This only dismisses the popup. OnNavigatedFrom then adds the refresh flags.
            await popupNavigation.GoBackAsync();
        }
    }
}
