/*
 * Page code-behind whose constructor only loads the layout declared in its XAML.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public partial class EditMedicalCaseRecord : CustomPageNew
    {
        public EditMedicalCaseRecord()
        {
            InitializeComponent();
        }
    }
}
