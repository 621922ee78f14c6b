/*
 * Drives a page where the user ticks hepatitis types in a checklist and sends the ticked ones back
 * to the previous page. On arrival, OnNavigatedTo reads two optional navigation parameters: the
 * types to offer and the user's current types as strings. It turns each offered type into a
 * ListItem with a translated name, pre-ticked when its enum name appears among the user's strings.
 * Taps flip the tapped row through SelectedItem and ItemTappedCommand. SubmitCommand gathers the
 * ticked types, goes back with them under "hepatitisTypeNameList", and holds UserCanAct false
 * until navigation returns.
 */
using IO.Swagger.Model;
using Prism.Mvvm;
using Prism.Navigation;
using System.Collections.ObjectModel;
using System.ComponentModel;
using IO.Swagger.Api;
using FFImageLoading;
using System.Windows.Input;
using Microsoft.Maui.Controls;
using System.Collections.Generic;
using System;
using Fendavo.Mobile.Helper;
using System.Threading.Tasks;
using System.Linq;
using Plugin.InAppBilling;
using static IO.Swagger.Model.FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse;
using static IO.Swagger.Model.FendavoMobApiServicesFeaturesMembersUpdateSecondaryPrimaryMembersRequest;
using System.Globalization;
using System.Threading;
using System.Resources;
using Fendavo.Mobile.TranslationResources;
using Syncfusion.Maui.Core;
using SkiaSharp;

namespace Fendavo.Mobile.Views.OrganDonation
{
    public class AddHepatitisTypeViewModel : ViewModelBase, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Starts true; Submit sets it false before collecting and navigating, and true again once
        /// GoBackAsync completes.
        /// </summary>
        public bool UserCanAct {
            get {
                return _userCanAct;
            }
            set {
                if (_userCanAct == value)
                    return;
                _userCanAct = value;
                OnPropertyChanged();
            }
        }

        private bool _userCanAct = true;

        /// <summary>
        /// The checklist rows shown to the user; OnNavigatedTo clears and refills it, and Submit
        /// reads each row's IsSelected from it.
        /// </summary>
        public ObservableCollection<ListItem> HepatitisType {
            get {
                return _hepatitisType;
            }
            set {
                if (Equals(_hepatitisType, value))
                    return;
                _hepatitisType = value;
                OnPropertyChanged();
            }
        }

        private ObservableCollection<ListItem> _hepatitisType = new ObservableCollection<ListItem>();

        /// <summary>
        /// OnNavigatedTo appends each offered type here as it builds the matching row.
        /// </summary>
        public List<HepatitisTypesEnum> HepatitisItems {
            get {
                return _hepatitisItems;
            }
            set {
                if (Equals(_hepatitisItems, value))
                    return;
                _hepatitisItems = value;
                OnPropertyChanged();
            }
        }

        private List<HepatitisTypesEnum> _hepatitisItems = new List<HepatitisTypesEnum>();

        /// <summary>
        /// Submit fills this with the ticked types and passes this same list instance back as the
        /// navigation result.
        /// </summary>
        public List<HepatitisTypesEnum> SelectHepatitis {

            get {

                return _selectHepatitis;
            }
            set {
                if (Equals(_selectHepatitis, value))
                    return;
                _selectHepatitis = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Each read of the getter builds a new Command that wraps Submit.
        /// </summary>
        public ICommand SubmitCommand {
            get {
                return new Command(async () => await Submit());
            }
        }

        private List<HepatitisTypesEnum> _selectHepatitis = new List<HepatitisTypesEnum>();

        public ListItem SelectedItem {
            get { return selectedItem; }
            set {
                if (Equals(selectedItem, value))
                    return;
                selectedItem = value;
                // Raising a change for ItemTappedCommand makes bindings read the getter again and
                // get a fresh Command.
                OnPropertyChanged(nameof(ItemTappedCommand));
                OnPropertyChanged();
            }
        }

        public ICommand ItemTappedCommand {
            get {
                return new Command<object>(
                e =>
                {
                    // Flips the row held in SelectedItem, so the list's binding must have set
                    // SelectedItem before the tap command runs; the command parameter is ignored.
                    SelectedItem.ToggleSelection();
                });
            }
        }

        private ListItem selectedItem;

        public string CurrentAccountId {
            get {
                return _currentAccountId;
            }
            set {
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))
                    return;
                _currentAccountId = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The user's current types as plain strings; a row is pre-ticked when its enum's
        /// ToString() value is in this list.
        /// </summary>
        List<string> UserHepatitisTypetemp {
            get {
                return _userHepatitisTypetemp;
            }
            set {
                if (Equals(_userHepatitisTypetemp, value))
                    return;
                _userHepatitisTypetemp = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// The types to offer, taken from the "hepatitisType" navigation parameter; each one
        /// becomes one checklist row.
        /// </summary>
        List<HepatitisTypesEnum> HepatitisTypetemp {
            get {
                return _hepatitisTypetemp;
            }
            set {
                if (Equals(_hepatitisTypetemp, value))
                    return;
                _hepatitisTypetemp = value;
                OnPropertyChanged();
            }
        }

        private string _currentAccountId;
        private List<string> _userHepatitisTypetemp = new List<string>();
        private List<HepatitisTypesEnum> _hepatitisTypetemp = new List<HepatitisTypesEnum>();

        public AddHepatitisTypeViewModel(INavigationService navigation) : base(navigation)
        {
            // Read once at construction, so a profile change afterwards does not update this
            // instance.
            CurrentAccountId = CacheStorageHelper.SelectedProfileId();
        }

        public async override void OnNavigatedTo(INavigationParameters parameters)
        {
            // Puts this instance under "ClassName" before the base handler sees the parameters;
            // OnNavigatedFrom does the same.
            parameters.Add("ClassName", this);
            base.OnNavigatedTo(parameters);

            // A missing parameter or one of another type leaves the previous list in place, which
            // is empty on first arrival.
            if (parameters != null && parameters.ContainsKey("userHepatitisType")) {
                var userHepatitisType = parameters["userHepatitisType"] as List<string>;
                if (userHepatitisType != null) {
                    UserHepatitisTypetemp = userHepatitisType;
                }
            }
            if (parameters != null && parameters.ContainsKey("hepatitisType")) {
                var hepatitisType = parameters["hepatitisType"] as List<HepatitisTypesEnum>;
                if (hepatitisType != null) {
                    HepatitisTypetemp = hepatitisType;
                }
            }
            // Any exception while building rows is swallowed, leaving the rows added so far.
            try {
                HepatitisType.Clear();
                foreach (HepatitisTypesEnum item in HepatitisTypetemp) {
                    // Culture and resource manager are taken inside the loop, so each row's name
                    // uses the current thread culture at that moment.
                    CultureInfo ci = Thread.CurrentThread.CurrentCulture;
                    ResourceManager rm = new ResourceManager(typeof(Translations));
                    HepatitisItems.Add(item);
                    // For example, with offered types [X, Y] and user strings ["Y"], two rows are
                    // added, named by the resource keys "X" and "Y", and only the Y row starts
                    // ticked.
                    HepatitisType.Add(
                        new ListItem()
                        {
                            Hepatitis = item,
                            HepatitisName = rm.GetString(item.ToString(), ci),
                            IsSelected = UserHepatitisTypetemp.Contains(item.ToString())
                        }) ;
                }



            } catch (Exception ex) { }

        }

        /// <summary>
        /// One checklist row: the enum value, its translated name and whether it is ticked; each
        /// setter raises a change through BindableBase only when the value really differs.
        /// </summary>
        public class ListItem : BindableBase
        {
            private string hepatitisName;
            private HepatitisTypesEnum hepatitis;
            private bool isSelected;

            /// <summary>
            /// Gets or sets the hepatitis type name.
            /// </summary>
            /// <value>The hepatitis type name.</value>
            public string HepatitisName {
                get { return hepatitisName; }
                set {
                    if (string.Equals(hepatitisName, value, StringComparison.Ordinal))
                        return;

                    hepatitisName = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets the hepatitis type.
            /// </summary>
            /// <value>The hepatitis type.</value>
            public HepatitisTypesEnum Hepatitis {
                get {
                    return hepatitis;
                }
                set {
                    if (hepatitis == value)
                        return;

                    hepatitis = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Gets or sets a value indicating whether this instance is selected.
            /// </summary>
            /// <value><c>true</c> if this instance is selected; otherwise, <c>false</c>.</value>
            public bool IsSelected {
                get {
                    return isSelected;
                }
                set {
                    if (isSelected == value)
                        return;

                    isSelected = value;
                    RaisePropertyChanged();
                }
            }

            /// <summary>
            /// Goes through the IsSelected setter, so the flip always raises a change notification
            /// for the view.
            /// </summary>
            internal void ToggleSelection()
            {
                IsSelected = !IsSelected;
            }
        }

        /// <summary>
        /// Any exception from the base handler is reported to AppCenterHelper.TrackCrashes rather
        /// than thrown.
        /// </summary>
        public override async void OnNavigatedFrom(INavigationParameters parameters)
        {
            try {
                parameters.Add("ClassName", this);
                base.OnNavigatedFrom(parameters);
            } catch (Exception ex) {
                AppCenterHelper.TrackCrashes(ex, nameof(AddHepatitisTypeViewModel), nameof(this.OnNavigatedFrom));
            }
        }

        async Task Submit()
        {
            // Turns user actions off until the back navigation finishes.
            UserCanAct = false;

            AppCenterHelper.AddTrackEvent("Submit button pressed from Add Hepatitis");

            // Rows are visited in display order, so SelectHepatitis keeps the checklist's order.
            foreach (ListItem model in HepatitisType) {
                if (model.IsSelected) {
                    // Appends to SelectHepatitis, which Submit does not clear beforehand.
                    SelectHepatitis.Add(model.Hepatitis);
                }
            }
            // The previous page receives the types under the "hepatitisTypeNameList" key.
            await _navigationService.GoBackAsync(new NavigationParameters {
                    { "hepatitisTypeNameList", SelectHepatitis },
                });
            // Runs only after GoBackAsync completes, turning user actions back on.
            UserCanAct = true;
        }
    }
}
