/*
 * Mopups popup page whose content is defined entirely in XAML.
 */
namespace Fendavo.Mobile.Views.MedicalRecords;
using Mopups.Animations;
using Mopups.Enums;
using Mopups.Pages;

public partial class SortPopup : PopupPage
{
    public SortPopup()
    {
        // Builds the XAML-declared elements; without it the popup shows nothing.
        InitializeComponent();
    }
}
