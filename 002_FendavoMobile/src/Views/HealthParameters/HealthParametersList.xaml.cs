/*
 * Runs a page with two Syncfusion tab items, VitalSignFrame and DentalFrame, and keeps their
 * header colours in step with whichever tab is selected. Tapping a header selects its tab,
 * restyles both headers and sets the view model's isVitalSignSelected flag. Index_Changed restyles
 * the headers again on every selection change of the tab view. A separate handler passes a title
 * selection on to the view model's Submit.
 */
using Fendavo.Mobile.Models;
using Microsoft.Maui.Controls.Xaml;

namespace Fendavo.Mobile.Views.HealthParameters;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class HealthParametersList : Components.CustomPageNew
{
	public HealthParametersList()
	{
		InitializeComponent();
        // Starts on the first tab with its header styled as active, the same state the tap handler
        // sets for VitalSignFrame.
        tabView.SelectedIndex = 0;
        DentalFrame.BackgroundColor = Color.FromArgb("#F6F6F6");
       VitalSignFrame.BackgroundColor = Color.FromArgb("#43BFB5");
        VitalSignFrame.TextColor = Color.FromArgb("#FFFF");
        DentalFrame.TextColor = Color.FromArgb("#4e4e4e");
	}

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {

  
        // Without the expected view model the tap is ignored entirely, including the tab change,
        // so the selected tab and the flag cannot drift apart.
        if (BindingContext is not HealthParametersListViewModel viewModel)
        {
            return;
        }
        if (sender as Syncfusion.Maui.TabView.SfTabItem == VitalSignFrame)
        {
            tabView.SelectedIndex = 0;
            DentalFrame.BackgroundColor = Color.FromArgb("#F6F6F6");
          VitalSignFrame.BackgroundColor = Color.FromArgb("#43BFB5");
            VitalSignFrame.TextColor = Color.FromArgb("#FFFF");
            DentalFrame.TextColor = Color.FromArgb("#4e4e4e");
            viewModel.isVitalSignSelected = true;

        }
        else if (sender as Syncfusion.Maui.TabView.SfTabItem == DentalFrame)
        {
            tabView.SelectedIndex = 1;
          DentalFrame.BackgroundColor = Color.FromArgb("#43BFB5");
            VitalSignFrame.BackgroundColor = Color.FromArgb("#F6F6F6");
            DentalFrame.TextColor = Color.FromArgb("#FFFF");
            VitalSignFrame.TextColor = Color.FromArgb("#4e4e4e");
            viewModel.isVitalSignSelected = false;

        }
    }

    private async void SelectedTitleCommand(object sender, EventArgs e)
    {
        // Does nothing when the binding context is another type; otherwise awaits Submit on the
        // bound view model.
        if (BindingContext is not HealthParametersListViewModel viewModel)
        {
            return;
        }
        await viewModel.Submit();
    }

    private void Index_Changed(object sender, Syncfusion.Maui.TabView.TabSelectionChangedEventArgs e)
    {
        // Reads the tab item's own selection state rather than the event arguments, so every
        // selection change gets the same styling however it came about; inactive text here uses a
        // different colour than the tap handler sets.
        if (DentalFrame.IsSelected)
        {
            DentalFrame.BackgroundColor = Color.Parse("#43BFB5");
            VitalSignFrame.BackgroundColor = Color.Parse("#F6F6F6");
            DentalFrame.TextColor = Color.Parse("#FFFFFF");
            VitalSignFrame.TextColor = Color.Parse("#000000");
        }
        else
        {
          VitalSignFrame.BackgroundColor = Color.Parse("#43BFB5");
            DentalFrame.BackgroundColor = Color.Parse("#F6F6F6");
            VitalSignFrame.TextColor = Color.Parse("#FFFFFF");
            DentalFrame.TextColor = Color.Parse("#000000");
        }
    }
}
