/*
 * A Mopups popup page whose layout comes from XAML.
 */
using Mopups.Animations;
using Mopups.Enums;
using Mopups.Pages;
using PopupPage = Mopups.Pages.PopupPage;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class AddMedicalCase : PopupPage
{
    public AddMedicalCase()
    {
        // Loads the controls declared in the XAML markup.
        InitializeComponent();
    }
}
