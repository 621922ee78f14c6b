using System.Diagnostics;
using Fendavo.Mobile.Components;
using banditoth.MAUI.Multilanguage.Interfaces;
using System.Linq;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Fendavo.Mobile.Helper;
using System.Collections.ObjectModel;

namespace Fendavo.Mobile.Views.Dashboard;

public partial class Dashboard : CustomPageNew
{
    bool _isDental = false;
    public bool IsDental
    {
        get { return _isDental; }
        set
        {
            if (_isDental == value)
                return;

            _isDental = value;
            OnPropertyChanged(nameof(IsDental));
        }
    }
    bool _isCovid = false;
    public bool IsCovid
    {
        get { return _isCovid; }
        set
        {
            if (_isCovid == value)
                return;

            _isCovid = value;
            OnPropertyChanged(nameof(IsCovid));
        }
    }
    string _DentalSwitchText;
    public string DentalSwitchText
    {
        get { return _DentalSwitchText; }
        set
        {
            if (_DentalSwitchText == value)
                return;

            _DentalSwitchText = value;
            OnPropertyChanged(nameof(DentalSwitchText));
        }
    }

    readonly ITranslator translator1;
    public Dashboard(DashboardViewModel dashboardViewModel)
    {
        InitializeComponent();
        DentalTilesListView.FlowColumnTemplate = CreateDentalTileTemplate();
        translator1 = App.RetrieveService<ITranslator>();
        BindingContext = dashboardViewModel;
        NavigateBindingContext.DashBoard(this, BNB, mWebView);
        // The flag is cleared on construction so that a vital sign tapped in the web view can open
        // its detail page.
        CacheStorageHelper.IsVSOpen = false;
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        if (BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        // User features are reloaded only when the subscription-call flag is set.
        if (CacheStorageHelper.IsNewSubscriptionCall)
        {
            dashboardviewModel.LoadUserFeatures();
        }

        hamburgerBtn.Source = "hamburgericonblack.png";
        // The handler is reassigned on every appearance so it captures this page's ToggleIcon,
        // tabView and translator. It repeats the dental half of the toggle tap, without the
        // tracking event and the health parameter reload.
        dashboardviewModel.SwitchToDentalTab = delegate (bool obj)
        {
            ToggleIcon.Source = "dentalimage.png";
            tabView.SelectedIndex = 1;
            IsDental = true;
            CacheStorageHelper.IsDental(true);
            IsCovid = false;
            SwitchText.Text = translator1.GetTranslation("Vitalswitchinformation");
        };
        dashboardviewModel.IsIVFEnabled = CacheStorageHelper.IsIVFMenuEnabled();
        dashboardviewModel.IsPregnancyEnabled = CacheStorageHelper.IsPregnancyMenuEnabled();
        // A leftover "dental" preference key is removed on every appearance. The dental state is
        // read below through CacheStorageHelper.IsDental() instead.
        if (Preferences.ContainsKey("dental"))
        {
            Preferences.Remove("dental");
        }
        // The stored dental flag decides which tab opens, so the page comes back on the tab the
        // user last chose. IsDental is set here too, so the next toggle tap starts from the stored
        // choice; SwitchText is not set here.
        if (CacheStorageHelper.IsDental())
        {
            ToggleIcon.Source = "dentalimage.png";
            tabView.SelectedIndex = 1;
            IsDental = true;
            AppCenterHelper.AddTrackEvent("Dental  in Dashboard ");
        }
        else
        {
            ToggleIcon.Source = "vitalsigns.png";
            tabView.SelectedIndex = 0;
            IsDental = false;
            AppCenterHelper.AddTrackEvent("Vital Signs  in Dashboard");
        }
        switch (CacheStorageHelper.VSListType())
        {
            case 1:
                // Layout 1 is the two-column grid. ListType[0] always holds the icon for the
                // active layout, and the other two slots show the remaining layouts in gray.
                dashboardviewModel.ListType[0].ProfilePicture = ("gridoptionlistnew.png");
                dashboardviewModel.ListType[1].ProfilePicture = ("listviewgray.png");
                dashboardviewModel.ListType[2].ProfilePicture = ("bigtilegray.png");
                DentalTilesListView.FlowColumnCount = 2;
                DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalParameters;
                break;
            case 2:
                dashboardviewModel.ListType[0].ProfilePicture = ("listviewoption.png");
                dashboardviewModel.ListType[1].ProfilePicture = ("gridoptiongray.png");
                dashboardviewModel.ListType[2].ProfilePicture = ("bigtilegray.png");
                DentalTilesListView.FlowColumnCount = 1;
                DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalMediumTileParameters;
                break;
            case 3:
                dashboardviewModel.ListType[0].ProfilePicture = ("bigtileoption.png");
                dashboardviewModel.ListType[1].ProfilePicture = ("gridoptiongray.png");
                dashboardviewModel.ListType[2].ProfilePicture = ("listviewgray.png");
                DentalTilesListView.FlowColumnCount = 1;
                DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalBigTileParameters;
                break;
            // A stored layout value outside 1 to 3, including a device that has never picked one,
            // falls back to the same two-column grid as case 1.
            default:
                dashboardviewModel.ListType[0].ProfilePicture = ("gridoptionlistnew.png");
                dashboardviewModel.ListType[1].ProfilePicture = ("listviewgray.png");
                dashboardviewModel.ListType[2].ProfilePicture = ("bigtilegray.png");
                DentalTilesListView.FlowColumnCount = 2;
                DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalParameters;
                break;
        }
        // The first ListType entry is always the active layout's icon, so selecting it keeps the
        // picker showing the current layout after the icons are reassigned above.
        dashboardviewModel.SelectedItem = dashboardviewModel.ListType.FirstOrDefault()!;


    }

    async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;


        // The tab index, the property and the stored flag are all changed together. Updating only
        // one of them would let the tab, the switch text and the next appearance disagree.
        if (!IsDental)
        {

            ToggleIcon.Source = "dentalimage.png";
            tabView.SelectedIndex = 1;
            IsDental = true;
            CacheStorageHelper.IsDental(true);
            IsCovid = false;
            SwitchText.Text = translator1.GetTranslation("Vitalswitchinformation");
            AppCenterHelper.AddTrackEvent("Dashboard.: Toggle: Dental");
            // Dental data is fetched again each time the user switches to the dental tab.
            // Switching to vital signs reloads the web view instead.
            await dashboardviewModel.GetHealthParameters();
        }
        else if (IsDental)
        {

            ToggleIcon.Source = "vitalsigns.png";
            SwitchText.Text = translator1.GetTranslation("Dentalswitchinformation");
            tabView.SelectedIndex = 0;
            IsDental = false;
            CacheStorageHelper.IsDental(false);
            IsCovid = false;
            AppCenterHelper.AddTrackEvent("Dashboard.: Toggle: Vital Signs");
            dashboardviewModel.loadWebView();
        }
    }
    protected override bool OnBackButtonPressed()
    {
        // The Back key ends the app instead of navigating back: on Android the whole process at once
        // (the return is then never reached), elsewhere the application is asked to quit.
#if ANDROID
        Android.OS.Process.KillProcess(Android.OS.Process.MyPid());
#else
        Application.Current?.Quit();
#endif
        return base.OnBackButtonPressed();
    }
    /// <summary>
    /// This runs when the picker's second entry is chosen. From the grid it goes to the medium tile
    /// layout; from medium or big tiles it returns to the grid. Any stored value other than 1, 2 or
    /// 3 changes nothing except the web view reload.
    /// </summary>
    public async void onSecondImageTap()
    {
        if (BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        int selectedItem = CacheStorageHelper.VSListType();
        if (selectedItem == 1)
        {
            CacheStorageHelper.VSListType(2);
            DentalTilesListView.FlowColumnCount = 1;
            DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalMediumTileParameters;

            // ListType is replaced with a new collection rather than having its entries edited,
            // and the first entry is always the icon of the layout that was just chosen.
            dashboardviewModel.ListType = new ObservableCollection<ListItems> { };
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "listviewoption.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "gridoptiongray.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "bigtilegray.png" });
        }
        else if (selectedItem == 2 || selectedItem == 3)
        {
            CacheStorageHelper.VSListType(1);
            DentalTilesListView.FlowColumnCount = 2;
            DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalParameters;
            dashboardviewModel.ListType = new ObservableCollection<ListItems> { };
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "gridoptionlistnew.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "listviewgray.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "bigtilegray.png" });
        }
        dashboardviewModel.loadWebView();
    }
    /// <summary>
    /// This runs when the picker's third entry is chosen. From the grid or medium tiles it goes to
    /// big tiles; from big tiles it goes back to medium.
    /// </summary>
    public void onThirdImageTap()
    {
        if (BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        int selectedItem = CacheStorageHelper.VSListType();
        if (selectedItem == 1 || selectedItem == 2)
        {
            CacheStorageHelper.VSListType(3);
            DentalTilesListView.FlowColumnCount = 1;
            DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalBigTileParameters;
            dashboardviewModel.ListType = new ObservableCollection<ListItems> { };
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "bigtileoption.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "gridoptiongray.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "listviewgray.png" });
        }
        else if (selectedItem == 3)
        {
            CacheStorageHelper.VSListType(2);
            DentalTilesListView.FlowColumnCount = 1;
            DentalTilesListView.FlowItemsSource = dashboardviewModel.DashboardDentalMediumTileParameters;
            dashboardviewModel.ListType = new ObservableCollection<ListItems> { };
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "listviewoption.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "gridoptiongray.png" });
            dashboardviewModel.ListType.Add(new ListItems { ProfilePicture = "bigtilegray.png" });
        }
        dashboardviewModel.loadWebView();
    }

    private void hamburgerButton_Clicked(object sender, EventArgs e)
    {
        AppCenterHelper.AddTrackEvent("Dashboard : Hamburger Button Clicked");

        if (BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        navigationDrawer.ToggleDrawer();
        dashboardviewModel.IsShowingQRmeMwesage = false;

    }

    public async void onScreenTap(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        dashboardviewModel.IsShowingQRmeMwesage = false;

    }

    public async void onSubscription(object sender, EventArgs e)
    {
        try
        {

            // The drawer is toggled before the view model check, so it closes even if the binding
            // context is not the dashboard view model.
            navigationDrawer.ToggleDrawer();
            if (this.BindingContext is not DashboardViewModel dashboardviewModel)
                return;
            dashboardviewModel.IsShowingQRmeMwesage = false;
            await dashboardviewModel.OpenSubscription();
        }
        catch (System.Exception ex)
        {
            // Any failure while opening the subscription is logged and swallowed, so the async
            // void handler cannot crash the app.
            AppCenterHelper.TrackCrashes(ex, "Dashboard", "onSubscription");
        }
    }
    public async void onProfileTap(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        dashboardviewModel.IsShowingQRmeMwesage = false;
        await dashboardviewModel.MyUserProfile();


    }

    public async void onPrivacyPolicyTap(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        dashboardviewModel.IsShowingQRmeMwesage = false;
        await dashboardviewModel.MyUserProfileFromSetting();


    }

    public async void onLogoutTap(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        dashboardviewModel.IsShowingQRmeMwesage = false;
        await dashboardviewModel.Logout();

    }
    public async void onIVFOPtionToggle(object sender, EventArgs e)
    {
        Microsoft.Maui.Controls.Switch switchOption = (Microsoft.Maui.Controls.Switch)sender;

        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;



        // Turning the switch off also clears the shared ToggleOnTvfPregnancy flag. Turning it on
        // leaves that flag for the view model to set.
        if (switchOption.IsToggled == false)
        {
            dashboardviewModel.ToggleOnTvfPregnancy = false;
        }


        await dashboardviewModel.IVFOption();
    }

    public async void onPregnancyOPtionToggle(object sender, EventArgs e)
    {
        Microsoft.Maui.Controls.Switch switchOption = (Microsoft.Maui.Controls.Switch)sender;
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        if (switchOption.IsToggled == false)
        {
            dashboardviewModel.ToggleOnTvfPregnancy = false;
        }
        await dashboardviewModel.PregnancyCommandption();

    }

    public async void onQRmeOPtionToggle(object sender, EventArgs e)
    {
        Microsoft.Maui.Controls.Switch switchOption = (Microsoft.Maui.Controls.Switch)sender;

        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        if (switchOption.IsToggled == true)
        {
            await dashboardviewModel.UpupdateShowQrmeToggleStatus(true);
        }
        else
        {
            await dashboardviewModel.UpupdateShowQrmeToggleStatus(false);

        }

    }
    public async void OnFamilyTap(object sender, EventArgs e)
    {
        if (BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        await dashboardviewModel.NavigateToFamilyPage();
    }
    public async void onWeb3Tap(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        await dashboardviewModel.MyWeb3();
    }
    public async void onQRConnect(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        await dashboardviewModel.QRConnect();
    }
    async void AppointmentEvent(object sender, EventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        await dashboardviewModel.NavigateToAppointmentEventPage();
    }

    private void OnSelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;
        int comboselectedIndex = tileValue.SelectedIndex;
        // Index 0 is the current layout, so only indexes 1 and 2 change anything.
        if (comboselectedIndex == 1)
        {
            onSecondImageTap();

        }
        if (comboselectedIndex == 2)
        {
            onThirdImageTap();
        }
        // Because the chosen layout's icon moves to index 0, this selects the current layout
        // again. It also keeps the picker from staying on index 1 or 2, which would trigger
        // another change.
        dashboardviewModel.SelectedItem = dashboardviewModel.ListType.FirstOrDefault()!;
    }

    public async void WebView_Navigated(object sender, WebNavigatedEventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        var url = e.Url;
        // The web page signals a tap on a vital sign by navigating to a URL that contains
        // "vitalSignClicked". The code is then read from the "vitalSignCode" part of that URL.
        if (url.Contains("vitalSignClicked"))
        {
            string VSId = CacheStorageHelper.NavigatingId(url, "vitalSignCode");
            // While a vital sign detail is already open, further taps are ignored so the same page
            // is not pushed twice.
            if (!CacheStorageHelper.IsVSOpen)
            {
                await dashboardviewModel.VSHealthItemTapped(VSId);
            }
        }

        // The refresh flag is consumed after one reload, so other code can request a single
        // refresh of the web view.
        if (CacheStorageHelper.RefreshDBWebView)
        {
            mWebView.Reload();
            CacheStorageHelper.RefreshDBWebView = false;
        }
    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        if (this.BindingContext is not DashboardViewModel dashboardviewModel)
            return;

        var url = e.Url;
    }

}
