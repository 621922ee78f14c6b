/*
 * View model for a screen that lists friend circles, each with a selection flag, and sends the
 * user's choices back to the sharing API. When the page is navigated to, it loads the circles into
 * AllFriendCircles, and RefreshCommand repeats that load. Tapping a row flips IsSelected on
 * whichever row SelectedItem holds. Submit posts every circle with its current flag and, on HTTP
 * 200, navigates back. UserCanAct is false while either API call runs and true again afterward,
 * including after an exception, which is reported to AppCenterHelper rather than rethrown.
 */
using IO.Swagger.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Fendavo.Mobile.Helper;
using Prism.Common;
using Prism.Mvvm;
using Prism.Navigation;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.Medicines
{
    public class ShareMedicinesViewMoel : ViewModelBase, INotifyPropertyChanged
    {
        
        #region INotifyPropertyChanged
        /// <summary>
        /// Raised by the UserCanAct, AllFriendCircles and SelectedItem setters, so bindings to
        /// those properties are notified through this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion INotifyPropertyChanged

        private bool _UserCanAct = true;
        
        public ShareMedicinesViewMoel(INavigationService navigation) : base(navigation)
        {
        }
        
        /// <summary>
        /// The method is async void, so any exception is caught here; nothing can be awaited or
        /// caught by the caller. Loading finishes before the base handler runs.
        /// </summary>
        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            try
            {
                await GetFriendCircles();
                // Adds this instance under "ClassName" before the base handler receives the
                // parameters.
                parameters.Add("ClassName", this);
                base.OnNavigatedTo(parameters);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ShareMedicinesViewMoel), nameof(OnNavigatedTo));
            }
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
                AppCenterHelper.TrackCrashes(ex, nameof(ShareMedicinesViewMoel), nameof(OnNavigatedFrom));
            }
        }
        
        public bool UserCanAct
        {
            get => _UserCanAct;
            set
            {
                // Returning early on an equal value avoids a redundant notification when the flag
                // is set to what it already holds.
                if (_UserCanAct == value) return;
                _UserCanAct = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The expression body builds a new API client on every access, so each Submit or
        /// GetFriendCircles call uses its own instance.
        /// </summary>
        IO.Swagger.Api.SharingMedicalDataApi _sharingMedicalDataApi => new IO.Swagger.Api.SharingMedicalDataApi();
        private ObservableCollection<ListItem> _allFriendCircles = new ObservableCollection<ListItem>();

        #region command
        public ObservableCollection<ListItem> AllFriendCircles
        {
            get => _allFriendCircles;
            set 
            {
                if (Equals(_allFriendCircles, value))
                    return;

                _allFriendCircles = value;
                OnPropertyChanged();
            }
        }

        public ICommand SubmitCommand
        {
            // A new Command is built each time the property is read. It has no CanExecute, so the
            // command itself does not check UserCanAct.
            get => new Command(async () => await Submit());
        }
        
        public ICommand RefreshCommand
        {
            get => new Command(async () => await GetFriendCircles());
        }
        #endregion command

        #region selection
        private ListItem _selectedItem;

        public ListItem SelectedItem
        {
            get => _selectedItem;
            set
            {
                if (Equals(_selectedItem, value))
                    return;

                _selectedItem = value;
                // Also notifies ItemTappedCommand, which makes bindings read the property again
                // and get a fresh Command.
                OnPropertyChanged(nameof(ItemTappedCommand));
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public ICommand ItemTappedCommand
        {
            // Ignores the parameter e and acts on SelectedItem, so the tapped row must already be
            // stored in SelectedItem when the command runs.
            get => new Command<object>(e => { SelectedItem.ToggleSelection(); });
        }
        #endregion

        #region methods
        private async Task Submit()
        {
            // Cleared before the request is built so the user cannot act again until the call
            // ends.
            UserCanAct = false;
            AppCenterHelper.AddTrackEvent(@$"Submit button pressed from Share Medicines");

            try
            {
                var submitReq = new FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest()
                {
                    Items = new List<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequestItem>()
                };
                // Every circle is sent, selected or not, so the server receives the full state.
                // For example, three circles with one ticked give three request items, one with
                // IsSelected true.
                foreach (ListItem item in AllFriendCircles)
                    submitReq.Items.Add(new FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequestItem()
                    {
                        FriendCircleId = item.FriendCircleId, IsSelected = item.IsSelected
                    });
                
                var result = await _sharingMedicalDataApi.ShareMedicinesAsyncWithHttpInfo(submitReq);
                // Any other status keeps the page open with no message, but UserCanAct is still
                // restored below.
                if (result.StatusCode == 200)
                {
                    // Passes LoadData = true to the page being returned to.
                    await _navigationService.GoBackAsync(new NavigationParameters { { @"LoadData", true } });
                }

                UserCanAct = true;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(ShareMedicinesViewMoel), nameof(Submit));
                UserCanAct = true;
            }
        }

        private async Task GetFriendCircles()
        {
            try
            {
                UserCanAct = false;
                var result = await _sharingMedicalDataApi.GetMedicinesGroupsAsyncWithHttpInfo();
                if (result.StatusCode == 200)
                {
                    // The list is cleared only after a 200 response, so a failed refresh keeps the
                    // rows already shown.
                    AllFriendCircles.Clear();
                    foreach (FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponseItem item in result.Data.Items)
                    {
                        AllFriendCircles.Add(new ListItem()
                        {
                            FriendCircleId = item.FriendCircleId,
                            FriendCircleName = item.FriendCircleName,
                            IsSelected = item.IsSelected.Value
                        });
                    }
                }

                UserCanAct = true;
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, nameof(ShareMedicinesViewMoel), nameof(GetFriendCircles));
                UserCanAct = true;
            }
        }
        #endregion methods
        
        
        #region internal class

        /// <summary>
        /// A bindable row for one friend circle. Each setter raises a change only when the new
        /// value differs from the stored one.
        /// </summary>
        public class ListItem : BindableBase
        {
            private Guid? _friendCircleId;
            private string _friendCircleName;
            private bool _isSelected;

            public Guid? FriendCircleId
            {
                get => _friendCircleId;
                set
                {
                    if (Equals(_friendCircleId, value))
                        return;

                    _friendCircleId = value;
                    RaisePropertyChanged(nameof(FriendCircleId));
                }
            }

            public string FriendCircleName
            {
                get => _friendCircleName;
                set
                {
                    if (Equals(_friendCircleName, value))
                        return;

                    _friendCircleName = value;
                    RaisePropertyChanged(nameof(FriendCircleName));
                }
            }
            
            public bool IsSelected
            {
                get => _isSelected;
                set
                {
                    if (Equals(_isSelected, value))
                        return;

                    _isSelected = value;
                    RaisePropertyChanged(nameof(IsSelected));
                }
            }
            
            internal void ToggleSelection()
            {
                // Goes through the IsSelected setter so the change notification fires for the
                // bound row.
                IsSelected = !IsSelected;
            }
        }
        #endregion internal class
    }
}
