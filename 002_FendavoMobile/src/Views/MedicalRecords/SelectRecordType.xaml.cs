/*
 * Code-behind for a two-tab page (records and vaccine). It recolours the tab headers, swaps
 * toolbar items and add buttons, and passes toolbar clicks, tab taps, web view navigation and
 * picker changes to the SelectRecordTypeViewModel held in BindingContext. The constructor sets up
 * the records tab as selected and wires the toolbar click handlers. OnAppearing gives the view
 * model callbacks that change this page's controls, so the view model can switch tabs or reload
 * the web view itself. OnDisappearing restores the starting look and builds a new schedule toolbar
 * item. Handlers that use the view model return early when BindingContext is not that type.
 */
using banditoth.MAUI.Multilanguage.Interfaces;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Newtonsoft.Json;
using Syncfusion.Maui.Inputs;
using Syncfusion.Maui.TabView;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class SelectRecordType : CustomPageNew
{
    /// <summary>
    /// Used both to set the records toolbar title and to read it back, so the Select/Cancel toggle
    /// depends on comparing against the translated text.
    /// </summary>
    private readonly ITranslator translator1;
    private int sortDataValue;

    public int SortDataValue
    {
        get => sortDataValue;
        set
        {
            if (sortDataValue == value)
                return;

            sortDataValue = value;
            OnPropertyChanged();
        }
    }

    private ToolbarItem vaccineToolAction;
    /// <summary>
    /// Toolbar item that is added only while the vaccine tab is active; OnDisappearing replaces it
    /// with a new instance and subscribes CountryScheduleCommand to that instance.
    /// </summary>
    public ToolbarItem VaccineToolAction
    {
        get => vaccineToolAction;
        set
        {
            if (object.Equals(vaccineToolAction, value))
                return;

            vaccineToolAction = value;
            OnPropertyChanged();
        }
    }

    private string selectTitle;
    public string SelectTitle
    {
        get => selectTitle;
        set
        {
            if (string.Equals(selectTitle, value, StringComparison.Ordinal))
                return;

            selectTitle = value;
            OnPropertyChanged();
        }
    }
    public SelectRecordType(SelectRecordTypeViewModel selectRecordTypeViewModel)
    {
        InitializeComponent();
        BindingContext = selectRecordTypeViewModel;
        NavigateBindingContext.RecordType(this, BNB, webview);
        // The records tab starts out selected: teal background with white text, while the vaccine
        // tab is grey.
        RecordsFrame.BackgroundColor = Color.Parse("#43BFB5");
        Recordcolor.Color = Color.Parse("#FFFF");
        vaccineFrame.BackgroundColor = Color.Parse("#F6F6F6");
        Vaccinecolor.Color = Color.Parse("#888888");
        translator1 = App.RetrieveService<ITranslator>();
        SelectTitle = translator1.GetTranslation("Select");
        // The vaccine add button stays hidden until the vaccine tab is chosen.
        VaccineAddButton.IsVisible = false;
        NewVaccineUI.IsVisible = true;
        recordsToolAction.Text = SelectTitle;

        MRPage.BackgroundColor = Color.Parse("#ffffff");

        var infoIcon = new ToolbarItem();
        infoIcon.AutomationId = "Information";
        infoIcon.IconImageSource = (ImageSource)Application.Current.Resources["ScheduleIcon"];
        VaccineToolAction = infoIcon;

        recordsToolAction.Clicked += SelectedTitleCommand;
        VaccineToolAction.Clicked += CountryScheduleCommand;

        // The toolbar starts empty; tab taps or view model callbacks add items later.
        MRPage.ToolbarItems.Clear();
    }

    private void SelectedTitleCommand(object sender, EventArgs e)
    {
        var vm = this.BindingContext as SelectRecordTypeViewModel;

        if (vm == null)
            return;

        // The view model is told first, then the title flips. If the title equals the translated
        // "Select" it becomes "Cancel"; any other value goes back to "Select".
        vm.SelectedTitleCommand();
        if (SelectTitle == translator1.GetTranslation("Select"))
        {
            SelectTitle = translator1.GetTranslation("Cancel");
        }
        else
        {
            SelectTitle = translator1.GetTranslation("Select");
        }
        recordsToolAction.Text = SelectTitle;
    }

    private async void CountryScheduleCommand(object sender, EventArgs e)
    {
        var vm = this.BindingContext as SelectRecordTypeViewModel;
        if (vm == null)
            return;

        await vm.VaccineAppointment();
    }

    private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        var vm = this.BindingContext as SelectRecordTypeViewModel;
        if (vm == null)
            return;

        // The sender is compared by reference with the two tab items; a tap from any other sender
        // changes nothing.
        if (sender as SfTabItem == RecordsFrame)
        {
            RecordtabView.SelectedIndex = 0;
            RecordsFrame.BackgroundColor = Color.Parse("#43BFB5");
            Recordcolor.Color = Color.Parse("#FFFF");
            vaccineFrame.BackgroundColor = Color.Parse("#F6F6F6");
            Vaccinecolor.Color = Color.Parse("#888888");
            MRPage.ToolbarItems.Clear();
            // The toolbar is cleared in both branches. When the feature is enabled, the records
            // action is made visible and the background flag is cleared; otherwise the flag is
            // set.
            if (vm.IsMedicalRecordsFeatureEnableForUser)
            {
                MRPage.ToolbarItems.Clear();
                recordsToolAction.IsVisible = true;
                vm.IsBackGroundVailable = false;
            }
            else
            {
                MRPage.ToolbarItems.Clear();
                vm.IsBackGroundVailable = true;
            }
            RecordAddButton.IsVisible = true;
            VaccineAddButton.IsVisible = false;

        }
        else if (sender as SfTabItem == vaccineFrame)
        {
            RecordtabView.SelectedIndex = 1;
            vaccineFrame.BackgroundColor = Color.Parse("#43BFB5");
            Vaccinecolor.Color = Color.Parse("#FFFF");
            RecordsFrame.BackgroundColor = Color.Parse("#F6F6F6");
            Recordcolor.Color = Color.Parse("#888888");
            MRPage.ToolbarItems.Clear();
            // The toolbar is cleared before the schedule item is added, so the item appears only
            // once however often the tab is tapped.
            MRPage.ToolbarItems.Add(VaccineToolAction);
            vm.IsBackGroundVailable = false;
            RecordAddButton.IsVisible = false;
            VaccineAddButton.IsVisible = true;
        }
    }
    protected override void OnAppearing()
    {
        object ItemType = this.BindingContext;
        var vm = this.BindingContext as SelectRecordTypeViewModel;
        if (vm != null)
        {
            // The callbacks are reassigned on each appearance and capture this page's controls.
            // DeepLinkVaccine matches SwitchToVaccineTab except that it leaves
            // IsBackGroundVailable unchanged.
            vm.DeepLinkVaccine = async (obj) =>
            {
                RecordtabView.SelectedIndex = 1;
                vaccineFrame.BackgroundColor = Color.Parse("#43BFB5");
                Vaccinecolor.Color = Color.Parse("#FFFF");
                RecordsFrame.BackgroundColor = Color.Parse("#F6F6F6");
                Recordcolor.Color = Color.Parse("#888888");
                MRPage.ToolbarItems.Clear();
                MRPage.ToolbarItems.Add(VaccineToolAction);
                RecordAddButton.IsVisible = false;
                VaccineAddButton.IsVisible = true;
            };

            // Resets only the title text to "Select"; the selected tab is not changed.
            vm.SwitchToSelectTab = (obj) =>
            {

                SelectTitle = translator1.GetTranslation("Select");
                recordsToolAction.Text = SelectTitle;
            };
            vm.SwitchToVaccineTab = (obj) =>
            {
                RecordtabView.SelectedIndex = 1;
                vaccineFrame.BackgroundColor = Color.Parse("#43BFB5");
                Vaccinecolor.Color = Color.Parse("#FFFF");
                RecordsFrame.BackgroundColor = Color.Parse("#F6F6F6");
                Recordcolor.Color = Color.Parse("#888888");
                MRPage.ToolbarItems.Clear();
                MRPage.ToolbarItems.Add(VaccineToolAction);
                vm.IsBackGroundVailable = false;
                RecordAddButton.IsVisible = false;
                VaccineAddButton.IsVisible = true;
            };
            // The view model updates its URL before webview.Reload runs, so the reload picks up
            // the new address.
            vm.ReloadWebview = (obj) =>
            {
                vm.IsBackGroundVailable = false;
                VaccineAddButton.IsVisible = true;
                MRPage.ToolbarItems.Clear();
                MRPage.ToolbarItems.Add(VaccineToolAction);
                vm.ReloadWebviewUrl();
                webview.Reload();
            };
            if (vm.IsSelectTopBarItemAvailable == true)
            {
                MRPage.ToolbarItems.Clear();
            }

            // Runs only when BindingContext is the expected view model.
            base.OnAppearing();
        }

    }

    protected override void OnDisappearing()
    {
        // Puts the tab colours, buttons and title back to their starting state, so the next
        // appearance begins with the records look.
        RecordsFrame.BackgroundColor = Color.Parse("#43BFB5");
        Recordcolor.Color = Color.Parse("#FFFF");
        vaccineFrame.BackgroundColor = Color.Parse("#F6F6F6");
        Vaccinecolor.Color = Color.Parse("#888888");
        VaccineAddButton.IsVisible = false;
        NewVaccineUI.IsVisible = true;
        SelectTitle = translator1.GetTranslation("Select");
        recordsToolAction.Text = SelectTitle;

        // A new instance means CountryScheduleCommand is subscribed to this item, not to the
        // previous one.
        var infoIcon = new ToolbarItem();
        infoIcon.AutomationId = "Information";
        infoIcon.IconImageSource = (ImageSource)Application.Current.Resources["ScheduleIcon"];
        VaccineToolAction = infoIcon;

        // Removing before adding keeps SelectedTitleCommand subscribed once, so one click never
        // toggles the title twice.
        recordsToolAction.Clicked -= SelectedTitleCommand;
        recordsToolAction.Clicked += SelectedTitleCommand;
        VaccineToolAction.Clicked += CountryScheduleCommand;

        MRPage.ToolbarItems.Clear();

        base.OnDisappearing();
    }

    private async void WebView_Navigating(object sender, WebNavigatingEventArgs e)
    {
        var vm = this.BindingContext as SelectRecordTypeViewModel;
        if (vm == null)
            return;

        string url = e.Url;
        if (url.Contains("goToNewPage"))
        {
            string contactNumber = string.Empty;
            contactNumber = url.Substring(url.IndexOf('?') + 1);
            // Navigation is cancelled and the web view steps back before the view model opens the
            // new page.
            e.Cancel = true;
            webview.GoBack();
            await vm.GoToNewPage(contactNumber);
        }
    }

    private void OnSelectionChangedLocation(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        var vm = this.BindingContext as SelectRecordTypeViewModel;

        if (vm == null)
            return;

        // A selection is accepted only when it is non-empty, is not the translated placeholder and
        // has an index other than -1. It then hides the description, shows the save button and
        // stores the place.
        if (!string.IsNullOrEmpty(location.SelectedValue?.ToString()) && location.SelectedValue.ToString() != translator1.GetTranslation("SelectStorageLocation")
            && location.SelectedIndex != -1 && location.SelectedValue != null)
        {
            vm.IsDescriptionVisible = false;
            vm.IsSaveVisible = true;
            vm.SelectedLocation.Place = location.SelectedValue.ToString();
        }
    }

    private void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {
        Helper.MessagingCenter.Send<object, bool>(this, "Hide_keybaord", true);
    }

    private async void BackButtonPressed(object sender, EventArgs e)
    {
        var vm = this.BindingContext as SelectRecordTypeViewModel;
        if (vm == null)
            return;
        // The back button only closes the help page when it is open; otherwise it does nothing
        // here.
        if (vm.IsHelpPageEnabled == true)
        {
            vm.IsHelpPageEnabled = false;
        }
    }

    private async void Handle_SelectionChanged(object sender, TabSelectionChangedEventArgs e)
    {
        var vm = this.BindingContext as SelectRecordTypeViewModel;
        if (vm == null)
            return;

        // Index 1 is the vaccine tab. When both zones are set, TimeZone becomes "start - end" (for
        // example "UTC - CET"). The vaccine country is then loaded whether or not the zones were
        // set.
        if (e.NewIndex == 1)
        {
            if (vm.Appointment.TimeZone.StartTimeZone != null && vm.Appointment.TimeZone.EndTimeZone != null)
            {
                vm.TimeZone = string.Format("{0} - {1}", vm.Appointment.TimeZone.StartTimeZone.Value,
                vm.Appointment.TimeZone.EndTimeZone.Value);
            }

            await vm.GetVaccineCountry();
        }
    }
}
