/*
 * View model for the labor contractions page, with two navigation actions: Close logs a tracking
 * event and goes back, and LaborTileCommand opens the page registered as "TimerPage". On each
 * navigation to or from the page, it adds itself to the parameters under "ClassName" before
 * passing them to the base handler. Any exception there is reported to AppCenterHelper.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Views;
using Fendavo.Mobile.Views.Pregnancy;
using Newtonsoft.Json;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using Syncfusion.Maui.Charts;
using Fendavo.Mobile.Views.Pregnancy.Contractions;
using Fendavo.Mobile.ViewModels;
using System.Linq;
using Plugin.LocalNotification;
using Syncfusion.Maui.Inputs;
using Mopups.Pages;
using CommunityToolkit.Maui.Core.Extensions;

namespace Fendavo.Mobile.Views.Pregnancy.Contractions
{
    public class LaborContractionsPageViewModel : ViewModelBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Built in the constructor with the same navigation service as the page, so the bottom
        /// bar's navigation runs on the same stack.
        /// </summary>
        public readonly BottomNavigationBarViewModel bottomNavigationBarViewModel;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Nothing is raised when there are no subscribers, and CallerMemberName fills in the
            // calling property's name when none is passed.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public LaborContractionsPageViewModel(INavigationService navigation) : base(navigation)
        {
            bottomNavigationBarViewModel = new BottomNavigationBarViewModel(navigation);
         
        }

        public ICommand Close
        {
            get
            {
                // Each read of this property builds a new Command that wraps CloseCommand.
                return new Command(async () =>
                {
                    await CloseCommand();
                });
            }
        }
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // The entry is added before the base call so the base handler already sees this
                // view model in the parameters.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);

            }
            catch (Exception e)
            {
                // Failures from adding the entry or from the base handler are only reported here
                // and are not rethrown.
                AppCenterHelper.TrackCrashes(e, "LaborContractionsPageViewModel", "OnNavigatedFrom");
            }
        }
        public override async void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
               parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "LaborContractionsPageViewModel", "OnNavigatedTo");
            }
        }                        
        private async Task CloseCommand()
        {
            // The event is tracked before navigating, so it is recorded even if going back then
            // fails.
            AppCenterHelper.AddTrackEvent("Close button pressed from Labor Contractions");
            await _navigationService.GoBackAsync();
        }

        public ICommand LaborTileCommand
        {
            get
            {
                return new Command(async () =>
                {
                    await LaborTile();
                });
            }
        }
        private async Task LaborTile()
        {
            await _navigationService.NavigateAsync("TimerPage");
        }
    }
}
