/*
 * Code-behind whose constructor only builds the page's XAML-declared interface.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class MovingFilesPage : CustomPageNew
{
    public MovingFilesPage()
    {
        InitializeComponent();
    }
}
