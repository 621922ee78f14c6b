/*
 * Popup page whose code-behind copies the value picked in the genderValue control into the bound
 * view model's GenderText each time the selection changes.
 */
using Fendavo.Mobile.Components;
using Mopups.Pages;
using Syncfusion.Maui.Inputs;

namespace Fendavo.Mobile.Views.MyFamily;

public partial class AddFamilyMemberAndProfile : PopupPage
{
    public AddFamilyMemberAndProfile()
    {
        InitializeComponent();
    }
    private async void OnSelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        var genderBinding = this.BindingContext as AddFamilyMemberAndProfileViewModel;
        // With any other binding context, or none, the selection change is ignored.
        if (genderBinding != null)
        {
            genderBinding.GenderText = genderValue.SelectedValue.ToString();
        }
    }
}
