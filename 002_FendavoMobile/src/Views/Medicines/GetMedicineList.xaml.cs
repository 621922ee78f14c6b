/*
 * Code-behind for the medicine list page; construction only builds the XAML-declared layout.
 */
using Fendavo.Mobile.Extensions;
using Syncfusion.Maui.ListView;
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Medicines;

public partial class GetMedicineList
{
    public GetMedicineList()
    {
        // Named XAML elements exist only after this call.
        InitializeComponent();
    }
}
