/*
 * Code-behind for a Mopups popup page whose XAML layout is compiled at build time.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Mopups.Pages;

namespace Fendavo.Mobile.Views.MedicalRecords;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditMedicalCaseName : PopupPage
{
    public EditMedicalCaseName()
    {
        // Builds the XAML-declared controls, so named elements stay null until this runs.
        InitializeComponent();
    }
}
