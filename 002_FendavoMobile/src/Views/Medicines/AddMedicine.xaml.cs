using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.Medicines;

public partial class AddMedicine : CustomPageNew
{
    public AddMedicine(AddMedicineViewModel addMedicineViewModel)
    {
        InitializeComponent();
        BindingContext = addMedicineViewModel;
        NavigateBindingContext.AddMedicines(this, BNB);
        // The view model reads the chosen end date from EndDateInput before saving.
        endDatePicker.DateSelected += (sender, e) => addMedicineViewModel.EndDateInput = e.NewDate?.ToString();
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
        // The view model reads the typed medicine name from this control.
        if (BindingContext is AddMedicineViewModel addMedicineViewModel)
            addMedicineViewModel.OnAppearing(medicineName);
    }
}
