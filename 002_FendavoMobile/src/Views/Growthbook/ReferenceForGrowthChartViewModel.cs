/*
 * Lets the user pick the growth chart reference, WHO or CDC, and shows when that reference was
 * last checked. On arrival, OnNavigatedTo takes the health parameter name from the navigation
 * parameters and then Load fetches the account's stored choice and both dates into Model. Tap
 * refreshes the shown date from Model for the current index, and Submit saves the index as a
 * WHO/CDC flag and goes back. Index 0 means WHO and 1 means CDC throughout, matching the order of
 * ReferenceSource. UserCanAct is set false while each action runs and true at its end.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using IO.Swagger.Api;
using IO.Swagger.Model;
using Prism.Common;
using Prism.Navigation;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.Growthbook
{
    public class ReferenceForGrowthChartViewModel : ViewModelBase, INotifyPropertyChanged
    {
        private int referenceSelected;
        /// <summary>
        /// Filled in the constructor; a view bound to ReferenceSelected relies on this order.
        /// </summary>
        private List<string> referenceSource = new List<string>();
        private string healthParameterName;
        private string lastChecked;
        private string currentAccountId;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Each access creates a new API client, so no client state carries between calls.
        /// </summary>
        private GrowthBookApi GrowthBookApi => new GrowthBookApi();

        /// <summary>
        /// Replaced only by a successful Load response; Tap reads both dates from it.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse Model = new FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse();

        public List<string> ReferenceSource
        {
            get
            {
                return this.referenceSource;
            }

            set
            {
                // List<string> does not override Equals, so this compares references and any new
                // list instance raises the event.
                if (Equals(this.referenceSource, value))
                {
                    return;
                }

                this.referenceSource = value;
                this.OnPropertyChanged("ReferenceSource");
            }
        }

        public int ReferenceSelected
        {
            get
            {
                return this.referenceSelected;
            }

            set
            {
                if (this.referenceSelected == value)
                {
                    return;
                }

                this.referenceSelected = value;
                // Also notifies TapCommand so a binding re-reads it; the getter returns a new
                // Command each time.
                this.OnPropertyChanged("TapCommand");
                this.OnPropertyChanged("ReferenceSelected");
            }
        }

        public string HealthParameterName
        {
            get
            {
                return this.healthParameterName;
            }

            set
            {
                if (string.Equals(this.healthParameterName, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.healthParameterName = value;
                this.OnPropertyChanged("HealthParameterName");
            }
        }

        public string LastChecked
        {
            get
            {
                return this.lastChecked;
            }

            set
            {
                if (string.Equals(this.lastChecked, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.lastChecked = value;
                this.OnPropertyChanged("LastChecked");
            }
        }

        public ICommand TapCommand => new Command(() =>
        {
            Tap();
        });

        public ICommand SubmitCommand => new Command(async () =>
        {
            await Submit();
        });
        public string CurrentAccountId
        {
            get
            {
                return this.currentAccountId;
            }

            set
            {
                if (string.Equals(this.currentAccountId, value, System.StringComparison.Ordinal))
                {
                    return;
                }

                this.currentAccountId = value;
                this.OnPropertyChanged(nameof(CurrentAccountId));
            }
        }

        /// <summary>
        /// With no explicit name, CallerMemberName fills in the calling member's name.
        /// </summary>
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        public ReferenceForGrowthChartViewModel(INavigationService navigation)
                : base(navigation)
        {
            ReferenceSource.Add("WHO");
            ReferenceSource.Add("CDC");
            // Read once here; Load and Submit both send this id to the API.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        }

        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            // This view model travels to the base class under "ClassName" before the base handler
            // runs.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);

            // A missing key or a non-string value leaves HealthParameterName unchanged.
            if (parameters?.ContainsKey("healthParameterName") == true)
            {
                var healthParameter = parameters["healthParameterName"] as string;
                if (healthParameter != null)
                {
                    HealthParameterName = healthParameter;
                }
            }

            await Load();
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            // Tells the previous page to refresh and which health parameter it was showing.
            parameters.Add("refresh", true);
            parameters.Add("healthParameterName", HealthParameterName);
            parameters.Add("ClassName", this);
            base.OnNavigatedFrom(parameters);
        }

        private async Task Load()
        {
            UserCanAct = false;
            var response = await GrowthBookApi.GetReferencesAsyncWithHttpInfo(CurrentAccountId);
            // On any other status Model keeps its earlier value, at first an empty response, so
            // the WHO branch below runs with null dates.
            if (response.StatusCode == 200)
            {
                Model = response.Data;
            }

            // (bool?)false = CDC  | (bool?)true =  WHO
            if (!Model.IsGrowthWHO.HasValue || Model.IsGrowthWHO.Value)
            {
                // Format gives a two-digit day, abbreviated month name and four-digit year; a null
                // date leaves LastChecked null.
                LastChecked = Model.LastCheckedDateWho?.ToString("dd MMM yyyy");
                ReferenceSelected = 0; // WHO                
            }
            else
            {
                LastChecked = Model.LastCheckedDateCdc?.ToString("dd MMM yyyy");
                ReferenceSelected = 1; // CDC
            }

            UserCanAct = true;
        }

        private void Tap()
        {
            UserCanAct = false;

            // Every index other than 0 shows the CDC date.
            if (ReferenceSelected == 0)
            {
                LastChecked = Model.LastCheckedDateWho?.ToString("dd MMM yyyy");
            }
            else
            {
                LastChecked = Model.LastCheckedDateCdc?.ToString("dd MMM yyyy");
            }

            UserCanAct = true;
        }

        private async Task Submit()
        {
            AppCenterHelper.AddTrackEvent("OK selected from Reference for Growth Chart");

            UserCanAct = false;
            try
            {
                var growthRequest = new FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest();
                growthRequest.ApId = CurrentAccountId;
                // Index 1 sends false, meaning CDC.
                growthRequest.IsGrowthWHO = ReferenceSelected == 0;
                var response = await GrowthBookApi.SelectReferenceAsyncWithHttpInfo(growthRequest);
                // On a non-200 status the page stays open with no message; UserCanAct is still
                // restored by finally.
                if (response.StatusCode == 200)
                {
                    var param = new Prism.Navigation.NavigationParameters();
                    param.Add("healthParameterName", HealthParameterName);
                    param.Add("refresh", true);
                    await _navigationService.GoBackAsync(param);
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs on success, failure and exception alike, so the controls are always
                // re-enabled.
                UserCanAct = true;
            }
        }
    }
}
