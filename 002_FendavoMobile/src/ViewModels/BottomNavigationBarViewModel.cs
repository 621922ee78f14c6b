/*
 * Keeps the highlight colours, badge texts and margin of a four-tab bottom navigation bar in sync
 * with the tab the user picks, and moves to that tab's page. Each tab has a command that logs a
 * track event, calls SelectedTabFunc to recolour the tabs and hands the tab name to
 * NavigateBindingContext.SelectedTab, then navigates through the Prism navigation service. The
 * constructor reads that stored tab name back, so a new bar instance highlights the tab chosen in
 * an earlier one. Every setter skips equal values and raises PropertyChanged through the class's
 * own event, either directly or through SetProperty.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Newtonsoft.Json;
using Prism.Navigation;
using System;
using System.Windows.Input;

namespace Fendavo.Mobile.ViewModels
{
    /// <summary>
    /// Declares its own PropertyChanged event and raise helpers, and every property setter in this
    /// class goes through them.
    /// </summary>
    public class BottomNavigationBarViewModel : ViewModelBase, System.ComponentModel.INotifyPropertyChanged
    {

        /// <summary>
        /// The four tab colour properties hold one of these two strings. SelectedTabFunc and
        /// DefaultSelection leave at most one tab set to SelectedColor, which is black.
        /// </summary>
        public const string SelectedColor = "#000000";
        public const string UnSelectedColor = "#43BFB5";

        public string CurrentAccountId
        {

            get { return _currentAccountId; }

            set
            {


                // The comparison is ordinal, so re-assigning the same id raises no change event.
                if (string.Equals(_currentAccountId, value, StringComparison.Ordinal))

                    return;
                _currentAccountId = value;
                OnPropertyChanged("CurrentAccountId");

            }

        }


        /// <summary>
        /// Has no initializer and nothing in this class assigns it, so it stays null until a caller
        /// sets CurrentAccountId.
        /// </summary>
        string _currentAccountId;

        string _feedcolor;
        public string FeedColor
        {
            get { return _feedcolor; }
            set
            {
                // An equal value returns early. Otherwise SetProperty stores the value and raises
                // the change under the name "FeedColor", taken from CallerMemberName in this
                // setter.
                if (string.Equals(_feedcolor, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _feedcolor, value);
            }
        }

        double _marginLeft;

        public double MarginLeft
        {

            get { return _marginLeft; }
            set
            {


                // Uses exact double equality, so only an identical value skips the update.
                if (_marginLeft == value)

                    return;
                _marginLeft = value;
                // Margin is computed from the two fields and not stored, so raising "Margin" makes
                // bindings read it again. Without that event the view would keep the old
                // thickness.
                OnPropertyChanged("Margin");
                OnPropertyChanged("MarginLeft");

            }

        }


        double _marginBottom;

        public double MarginBottom
        {
            get { return _marginBottom; }
            set
            {


                if (_marginBottom == value)

                    return;
                _marginBottom = value;
                OnPropertyChanged("Margin");
                OnPropertyChanged("MarginBottom");

            }

        }


        string _chatcolor;
        public string ChatColor
        {
            get { return _chatcolor; }
            set
            {
                if (string.Equals(_chatcolor, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _chatcolor, value);
            }
        }





        /// <summary>
        /// This field initializer, like the other cache-backed ones, reads the cache once when the
        /// view model is built. Later changes to the cache show up only after the setter is called.
        /// </summary>
        string _feedBadgeText = Helper.CacheStorageHelper.FeedsBadgeNoticationText;
        public string FeedBadgeText
        {
            get { return _feedBadgeText; }
            set
            {
                if (string.Equals(_feedBadgeText, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _feedBadgeText, value);
            }
        }

        /// <summary>
        /// Builds the thickness as left, top, right, bottom. For example, MarginLeft 12 and
        /// MarginBottom 8 give Thickness(12, 0, 0, 8).
        /// </summary>
        public Thickness Margin
        {
            get
            {
                return new Thickness(MarginLeft, 0, 0, MarginBottom);
            }

        }

        string _EmojiBlastBackgroudColor = Helper.CacheStorageHelper.EmojiBlastBadgeNoticationBackgroudColor;
        public string EmojiBlastBackgroudColor
        {
            get { return _EmojiBlastBackgroudColor; }
            set
            {
                if (string.Equals(_EmojiBlastBackgroudColor, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _EmojiBlastBackgroudColor, value);
            }
        }


        string _FeedBackgroudColor = Helper.CacheStorageHelper.FeedsBadgeNoticationBackgroudColor;
        public string FeedBackgroudColor
        {
            get { return _FeedBackgroudColor; }
            set
            {
                if (string.Equals(_FeedBackgroudColor, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _FeedBackgroudColor, value);
            }
        }

        /// <summary>
        /// Unlike the feed and chat badge texts, this one starts null rather than from the cache.
        /// </summary>
        string _friendsBadgeText;
        public string FriendsBadgeText
        {
            get { return _friendsBadgeText; }
            set
            {
                if (string.Equals(_friendsBadgeText, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _friendsBadgeText, value);
            }
        }


        string _chatBadgeText = Helper.CacheStorageHelper.ChatBadgeNoticationText;
        public string ChatBadgeText
        {
            get { return _chatBadgeText; }
            set
            {
                if (string.Equals(_chatBadgeText, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _chatBadgeText, value);
            }
        }

        string _dashboardcolor;
        public string DashBoardColor
        {
            get { return _dashboardcolor; }
            set
            {
                if (string.Equals(_dashboardcolor, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _dashboardcolor, value);
            }
        }


        string _friendscolor;
        public string FriendsColor
        {
            get { return _friendscolor; }
            set
            {
                if (string.Equals(_friendscolor, value, StringComparison.Ordinal))
                    return;
                SetProperty(ref _friendscolor, value);
            }
        }

        /// <summary>
        /// DefaultSelection runs first, so Dashboard stays highlighted when the stored tab name
        /// matches no branch in SelectedTabFunc.
        /// </summary>
        public BottomNavigationBarViewModel(INavigationService navigationService) : base(navigationService)
        {
            DefaultSelection();
            SelectedTabFunc(Components.BottomNavigationBar.NavigateBindingContext.SelectedTab());
        }

        /// <summary>
        /// Sets the two cache refresh flags before navigating to the feed page.
        /// </summary>
        public ICommand FeedCommand => new Command(async () =>
        {
            Helper.AppCenterHelper.AddTrackEvent("BottomNavBar.: ButtonClick: Feed");
            SelectedTabFunc("FeedColor");
            Helper.CacheStorageHelper.IsRefreshWebView = true; Helper.CacheStorageHelper.IsRefreshChatlistWebView = true;
            await _navigationService.NavigateAsync("myapp:///NavigationPage/FeedsWebView");
        });
        /// <summary>
        /// Sets the same two refresh flags as the feed command. The tab is recoloured after the
        /// flags are set and before navigation.
        /// </summary>
        public ICommand ChatCommand => new Command(async () =>
        {
            Helper.AppCenterHelper.AddTrackEvent("BottomNavBar.: ButtonClick: Emoji");
            Helper.CacheStorageHelper.IsRefreshWebView = true; Helper.CacheStorageHelper.IsRefreshChatlistWebView = true;
            SelectedTabFunc("ChatColor");
            await _navigationService.NavigateAsync("myapp:///NavigationPage/EBPage");
        });

        /// <summary>
        /// Sets no refresh flags, unlike the feed and chat commands.
        /// </summary>
        public ICommand DashBoardCommand => new Command(async () => {
            Helper.AppCenterHelper.AddTrackEvent("BottomNavBar.: ButtonClick: Home");
            SelectedTabFunc("DashBoardColor");
            await _navigationService.NavigateAsync("myapp:///NavigationPage/Dashboard");
        });


        public ICommand FriendsCommand => new Command(async () => {
            Helper.AppCenterHelper.AddTrackEvent("BottomNavBar.: ButtonClick: Friends");
            SelectedTabFunc("FriendsColor");
            // Passes a "permission" parameter with the Friends feature enabled, so the target page
            // receives that feature through its navigation parameters.
            await _navigationService.NavigateAsync("myapp:///NavigationPage/FriendsAndCircleWebPage", new Prism.Navigation.NavigationParameters()
            {
                { "permission",new IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature { FeatureEnum = IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.Friends,IsEnabled =true} }
            });
        });


        /// <summary>
        /// Matches the name exactly and is case-sensitive. Each matching branch first stores the
        /// name through NavigateBindingContext.SelectedTab, then sets all four colours. A name that
        /// matches no branch changes nothing.
        /// </summary>
        void SelectedTabFunc(string TabName)
        {
            if (TabName == "FeedColor")
            {
                Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.SelectedTab("FeedColor");
                FeedColor = SelectedColor;
                ChatColor = UnSelectedColor;
                DashBoardColor = UnSelectedColor;
                FriendsColor = UnSelectedColor;

            }
            else if (TabName == "ChatColor")
            {
                Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.SelectedTab("ChatColor");
                FeedColor = UnSelectedColor;
                ChatColor = SelectedColor;
                DashBoardColor = UnSelectedColor;
                FriendsColor = UnSelectedColor;

            }

            else if (TabName == "DashBoardColor")
            {
                Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.SelectedTab("DashBoardColor");

                FeedColor = UnSelectedColor;
                ChatColor = UnSelectedColor;
                DashBoardColor = SelectedColor;
                FriendsColor = UnSelectedColor;

            }
            else if (TabName == "FriendsColor")
            {
                Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.SelectedTab("FriendsColor");
                FeedColor = UnSelectedColor;
                ChatColor = UnSelectedColor;
                DashBoardColor = UnSelectedColor;
                FriendsColor = SelectedColor;

            }

            else if (TabName == "PCrColor")
            {
                // This branch stores "PCrColor" but sets all four tabs to UnSelectedColor, so no
                // tab is highlighted.
                Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.SelectedTab("PCrColor");
                FeedColor = UnSelectedColor;
                ChatColor = UnSelectedColor;
                DashBoardColor = UnSelectedColor;
                FriendsColor = UnSelectedColor;
            }

        }

        /// <summary>
        /// Highlights Dashboard without storing a tab name through NavigateBindingContext.
        /// </summary>
        void DefaultSelection()
        {
            FeedColor = UnSelectedColor;
            ChatColor = UnSelectedColor;
            DashBoardColor = SelectedColor;
            FriendsColor = UnSelectedColor;
        }



        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local means the null check and the Invoke use the same
            // handler list.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Returns false and raises nothing when object.Equals reports the stored and new values as
        /// equal, which includes both being null.
        /// </summary>
        bool SetProperty<T>(ref T storage, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            if (object.Equals(storage, value))
                return false;

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }
    }
}
