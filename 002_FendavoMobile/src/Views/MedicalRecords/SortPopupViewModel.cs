/*
 * Lets the user pick a sort order in a popup and hands the choice back to the page underneath.
 * Every command closes the popup through the popup navigation service. The name and date commands
 * attach a "SortData" value of 1 or 2, while cancel and type close without one. Both navigation
 * callbacks add the view model itself under "ClassName" before calling the base class, and they
 * report any exception to crash tracking instead of letting it escape.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Microsoft.Maui.Controls;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public class SortPopupViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([CallerMemberName] string propertyName = null) {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Set once in the constructor and used by all four commands to close the popup.
        /// </summary>
        private readonly IPopupPageNavigation popupNavigation;

        public SortPopupViewModel(INavigationService navigation, IPopupPageNavigation popupPageNavigation)
            : base(navigation)
        {
            popupNavigation = popupPageNavigation;
        }

        /// <summary>
        /// Closes with no parameters, so the previous page receives no SortData key.
        /// </summary>
        public ICommand CancelCommandClicked => new Command(async () =>
        {
            await popupNavigation.GoBackAsync();
        });
        public ICommand NameCommandClicked => new Command(async () =>
        {
            NavigationParameters keyValuePairs = new NavigationParameters();
            // A value of 1 marks sorting by name and is returned under the key SortData.
            keyValuePairs.Add("SortData", 1);
            await popupNavigation.GoBackAsync(keyValuePairs);
        });
        public ICommand DateCommandClicked => new Command(async () =>
        {
            NavigationParameters keyValuePairs = new NavigationParameters();
            // A value of 2 marks sorting by date and is kept distinct from the name choice's 1.
            keyValuePairs.Add("SortData",2);
            await popupNavigation.GoBackAsync(keyValuePairs);
        });
        /// <summary>
        /// Behaves like cancel: it closes without attaching SortData.
        /// </summary>
        public ICommand TypeCommandClicked => new Command(async () =>
        {
            await popupNavigation.GoBackAsync();
        });

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                // The entry is added before the base call so that the base implementation receives
                // it.
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);                
            }
            catch (Exception e)
            {
                // The exception is logged with the class and method names and not rethrown, since
                // an async void method has no caller that could observe it.
                AppCenterHelper.TrackCrashes(e, "SortPopupViewModel", "OnNavigatedFrom");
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
                AppCenterHelper.TrackCrashes(e, "SortPopupViewModel", "OnNavigatedTo");
            }
        }
    }
}
