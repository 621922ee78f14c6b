/*
 * Code-behind for a Mopups popup page that only loads its XAML layout.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Medicines
{
    public partial class ConfirmationPopupHistoryMedicine : PopupPage
    {
        public ConfirmationPopupHistoryMedicine()
        {
            InitializeComponent();
        }
    }
}
