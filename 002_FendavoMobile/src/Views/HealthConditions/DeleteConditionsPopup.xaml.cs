/*
 * Code-behind for a Mopups popup page that only loads its XAML-defined content.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.HealthConditions;

public partial class DeleteConditionsPopup : PopupPage
{
    public DeleteConditionsPopup()
    {
        InitializeComponent();
    }
}
