/*
 * Code-behind for a Mopups popup page whose constructor only loads its XAML-defined layout.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class MedicalDeletePopUpPage : PopupPage
{
    public MedicalDeletePopUpPage()
    {
        InitializeComponent();
    }
}
