/*
 * Code-behind for a pregnancy profile page: the constructor binds the injected view model and sets
 * up the bottom navigation bar, and the combo box handler copies the chosen gender into the view
 * model and darkens the text.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Microsoft.Maui.Graphics.Platform;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Inputs;
using Microsoft.Maui.Controls.Xaml;


namespace Fendavo.Mobile.Views.Pregnancy.PregnancyDashboard;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PregnancyProfilePage : CustomPageNew
{
    public PregnancyProfilePage(PregnancyProfilePageViewModel pregnancyProfilePageViewModel)
    {
        this.InitializeComponent();
        this.BindingContext = pregnancyProfilePageViewModel;
        NavigateBindingContext.PregnacyProfile(this, BNB);
    }

    

    protected override void OnAppearing()
    {
        base.OnAppearing(); 
    }
    private void OnSelectionChanged(object sender, Syncfusion.Maui.Inputs.SelectionChangedEventArgs e)
    {
        // Selection changes are ignored unless the binding context is the expected view model.
        if (BindingContext is not PregnancyProfilePageViewModel vm)
            return;

        // A cleared selection keeps the previous ChildGender instead of setting it to null.
        if (genderValue.SelectedValue!= null)
        {
            vm.ChildGender = genderValue.SelectedValue.ToString();
        }
        if (sender is SfComboBox comboBox)
        {
            comboBox.TextColor = Microsoft.Maui.Graphics.Color.FromRgba(0, 0, 0, 0.87);
            genderValue.TextColor = Colors.Black;
        }
        if (genderValue.SelectedValue != null)
            vm.ChildGender = genderValue.SelectedValue.ToString();
    }
}
