/*
 * Code-behind whose constructor only loads the XAML-defined user interface.
 */
using Syncfusion.Maui.ListView;

namespace Fendavo.Mobile.Views.Medicines;

public partial class ShareMedicines
{
    public ShareMedicines()
    {
        InitializeComponent();
    }
}
