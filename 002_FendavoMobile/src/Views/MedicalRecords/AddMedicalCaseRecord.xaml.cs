/*
 * Builds the page, binds it to the injected view model, and passes the page and its BNB element to
 * NavigateBindingContext.AddMedicalCaseRecords.
 */
using Fendavo.Mobile.Components.BottomNavigationBar;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class AddMedicalCaseRecord
{
    public AddMedicalCaseRecord(AddMedicalCaseRecordViewModel addMedicalCaseRecordViewModel)
    {
        InitializeComponent();
        BindingContext = addMedicalCaseRecordViewModel;
        // Placed after InitializeComponent, which creates the page's XAML elements.
        NavigateBindingContext.AddMedicalCaseRecords(this, BNB);
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }
}
