/*
 * Connects the family page's taps, page lifecycle and PDF text selection to the commands on its
 * view model. The constructor takes the view model from the BindingContext set by the XAML and
 * stores this page in GlobalConstants. OnAppearing subscribes to "RefreshUser" messages and
 * reloads the profile, program and notes data unless a list tap set the tap flag. OnDisappearing
 * removes that subscription and clears both view model flags.
 */
using FFImageLoading.Maui;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Views.Pregnancy;
using Microsoft.Extensions.Logging;
using Syncfusion.Maui.ListView;

namespace Fendavo.Mobile.Views.MyFamily;

public partial class MyFamily : CustomPageNew
{
	#region Consts

	/// <summary>
	/// Tile titles that SelectTabItem matches against a tapped tile's Title to choose a command.
	/// </summary>
	private const string ItemProfile = "itemProfile";
	private const string ItemProgram = "itemProgram";
	private const string ItemNotes = "itemNotes";
	private const string ItemNewProgram = "newProgramItem";
	private const string ItemMainImage = "mainImage";

	#endregion

	#region Fields
	public MyFamilyViewModel _viewModel;

	private SelectEventService _selectEventService;

	public bool prevLoggedIn;

	#endregion

	#region Properties

	public bool IsFirstLoad { get; set; } = true;

	#endregion

	#region Constructors

	public MyFamily()
	{
		InitializeComponent();

		// Must follow InitializeComponent, because the XAML sets the BindingContext there.
		_viewModel = BindingContext as MyFamilyViewModel;
		_selectEventService = IOC.Resolve<SelectEventService>();

		GlobalConstants.MyFamilyPageReference = this;

		cfViewer.SelectionChanged += viewer_SelectionChanged;
	}

	#endregion

    #region Page Events

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        // Each message starts a refresh without awaiting it, and messages arrive only while the
        // page is shown.
        MessagingCenter.Subscribe<object>(this, "RefreshUser", (sender) =>
        {
            _ = UpdateProfileProgramNotes(true);
        });

		IOC.Resolve<ILogger>().LogInformation($"MyFamily:OnAppearing");

		// The subscription above is already made when this early return skips the reload.
		if (_viewModel.ListItemTapCommandWasPressed)
            return;

        Console.WriteLine($"MyFamily OnAppearing");

        await UpdateProfileProgramNotes(true);
    }

    protected override async void OnDisappearing()
    {
        base.OnDisappearing();

		IOC.Resolve<ILogger>().LogInformation($"MyFamily:OnDisappearing");

        MessagingCenter.Unsubscribe<object>(this, "RefreshUser");

        // Clearing both flags means the next appearance starts with no pending tap.
        _viewModel.TabActivated = false;
        _viewModel.ListItemTapCommandWasPressed = false;
        return;
    }
    #endregion

    #region Other Methods / Event Handlers

    private void PregnancyState_Clicked(object sender, EventArgs e)
	{
		// The popup receives the current profile's Id under the "ProfileId" key.
		_ = NavigationService.OpenPopupAsync<PregnancyStatePopUp>(busyIndicator: BusyIndicator, parameters: new Dictionary<string, object>() { { "ProfileId", _viewModel.MyProfile.Id } });
	}

	protected void SyncDatagrid_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
	{
		// The flag is set before the type check, so any tap marks it, even on items rejected
		// below.
		_viewModel.ListItemTapCommandWasPressed = true;

		// Only profile tiles that have a RecordId go further.
		if (e.DataItem is not ProfileTile_item || (e.DataItem as ProfileTile_item).RecordId == null)
			return;

		string viewmodel = e.DataItem.GetType().Name;

		// For example, a tile titled "itemProgram" runs GoToResultsCommand.
		if(viewmodel == nameof(ProfileTile_item))
			SelectTabItem(((ProfileTile_item)e.DataItem).Title);

		Page page = viewmodel switch
		{
			"BabyLogEntry" => new BabySchedule(((ProfileTile_item)e.DataItem).RecordId),
			"ProfileTile_item" => new Profile.Profile(((ProfileTile_item)e.DataItem).RecordId),
			_ => null
		};
	}

    private void SelectTabItem(string tabItem)
    {
        switch (tabItem)
        {
            // The main image tile and unmatched titles run no command.
            case ItemMainImage:
                break;

            case ItemProfile:
                _viewModel.GoToDetailsCommand.Execute(null);
                break;

            case ItemProgram:
                _viewModel.GoToResultsCommand.Execute(null);
                break;
            case ItemNotes:
                _viewModel.GoToPregnancyResultCommand.Execute(null);
                break;
            default:
                break;
        }
    }

    protected void viewer_SelectionChanged(object sender, Syncfusion.Maui.PdfViewer.SelectionChangedEventArgs e)
	{
		_viewModel.PDFTextSelectionCommand.Execute(null);
	}

	private void AddEvent_Clicked(object sender, EventArgs e)
	{
		NavigationService.PushAsync(new AddEventPage(LocalizeUsedText.Add));
	}

	private void ProfileDetails_Tapped(object sender, TappedEventArgs e)
	{
		((BindingContext as MyFamilyViewModel)?.GoToDetailsCommand as Command).Execute(lblDate.BindingContext as ActiveEvent);
	}

	private void lblLocation_Tapped(object sender, TappedEventArgs e)
	{
		// The location comes from the tapped view's own ActiveEvent, not from the page's context.
		ActiveEvent _event = ((View)sender).BindingContext as ActiveEvent;

		((BindingContext as MyFamilyViewModel)?.GotoGeolocationCommand as Command).Execute(_event.Location);
	}

	private void Image_Tapped(object sender, TappedEventArgs e)
	{
		((BindingContext as MyFamilyViewModel)?.GotoMyFamilyImageCommand as Command).Execute(null);
	}

	#endregion
}
