/*
 * Backs a selection pop-up whose description text depends on whether a boolean "SelectedTile"
 * navigation value arrived as true or false. The text is exposed through its own PropertyChanged
 * event, and change notices are raised only when the text actually changes. On both arrival and
 * departure, the view model adds itself under "ClassName" before handing the parameters to the
 * base class. The "Got it" command closes the pop-up through the pop-up navigator, sending
 * VSrefresh as false back to the previous page.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Plugin.InAppBilling;
using Prism.AppModel;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using System;
using System.Windows.Input;
using Application = Microsoft.Maui.Controls.Application;

namespace Fendavo.Mobile.Views.HealthParameters
{
    public class SelectionPopUpPageViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Pop-up navigator from the second constructor argument, used only to close this pop-up.
        /// </summary>
        readonly IPopupPageNavigation popupNavigation;

        public SelectionPopUpPageViewModel(INavigationService navigation, IPopupPageNavigation navigation1) : base(navigation)
        {
            popupNavigation = navigation1;
        }

        public event System.ComponentModel.PropertyChangedEventHandler? PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        private string _descriptionText;
        public string DescriptionText
        {
            get => _descriptionText; set
            {
                // Ordinal equality skips the notice when identical text, including null over null,
                // is set again.
                if (string.Equals(_descriptionText, value, StringComparison.Ordinal))
                {
                    return;
                }
                _descriptionText = value;
                OnPropertyChanged(nameof(DescriptionText));
            }
        }

      
        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Any value other than a bool, such as the string "true", leaves the text unchanged.
            if (parameters is not null && parameters.ContainsKey("SelectedTile") == true)
            { 
                
                var selectitileState = parameters["SelectedTile"];
                if(selectitileState is bool)
                {
                    var vitalpage = (bool)selectitileState;
                    if (vitalpage)
                    {
                        DescriptionText = "Select up to one vital sign to proceed.";
                       
                    }
                    else
                    {
                        DescriptionText = "Select up to one dental to proceed.";
                      
                    }
                }
                         
            }
            // The same key is added again when leaving, so the base class receives this instance
            // both ways.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);
        }

        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try
            {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);

            }
            catch (Exception ex)
            {
                // Failures while leaving are logged to crash tracking and not rethrown.
                AppCenterHelper.TrackCrashes(ex, "SelectionPopUpPageViewModel", "OnNavigatedFrom");
            }
        }


        public ICommand GotItCommand
        {
            get
            {
                return new Microsoft.Maui.Controls.Command(
                      async () =>
                      {
                          AppCenterHelper.AddTrackEvent($"Got it pressed from Selection Popup");
                          // VSrefresh false tells the page underneath not to refresh.
                          await popupNavigation.GoBackAsync(new NavigationParameters { { "VSrefresh", false } });

                      });
            }
        }

        
    }
}
