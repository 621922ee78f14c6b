/*
 * Code-behind for a Mopups popup page whose constructor only loads its XAML-defined layout.
 */
using Mopups.Pages;
using Mopups.Services;

namespace Fendavo.Mobile.Views.Allergies;

public partial class AllergiesPopup : PopupPage
{
    public AllergiesPopup()
    {
        InitializeComponent();
    }
}
