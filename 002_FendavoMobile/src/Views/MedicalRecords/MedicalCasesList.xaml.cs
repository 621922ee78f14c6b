/*
 * Page code-behind that builds its XAML, uses the injected view model as its binding context, and
 * then sets up the bottom navigation bar.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public partial class MedicalCasesList : CustomPageNew
    {
        public MedicalCasesList(MedicalCasesListViewModel medicalCaseRecordsListViewModel)
        {
            InitializeComponent();
            BindingContext = medicalCaseRecordsListViewModel;
            Fendavo.Mobile.Components.BottomNavigationBar.NavigateBindingContext.MedicalCase(this, BNB);
        }
    }
}
