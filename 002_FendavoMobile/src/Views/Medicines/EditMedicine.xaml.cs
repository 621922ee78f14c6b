using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Medicines;

public partial class EditMedicine : CustomPageNew
{
    public EditMedicine()
    {
        InitializeComponent();
        // The view model reads the chosen end date from EndDateInput before saving.
        endDatePicker.DateSelected += (sender, e) =>
        {
            if (BindingContext is EditMedicineViewModel editMedicineViewModel)
                editMedicineViewModel.EndDateInput = e.NewDate?.ToString();
        };
    }
}
