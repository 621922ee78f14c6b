/*
 * Code-behind for a popup whose content is defined in XAML markup.
 */
using Syncfusion.Maui.Core;

namespace Fendavo.Mobile.Views.Medicines;

public partial class AddNewMedicinePopup
{
    public AddNewMedicinePopup()
    {
        // Builds the controls declared in the paired XAML file.
        InitializeComponent();
    }
}
