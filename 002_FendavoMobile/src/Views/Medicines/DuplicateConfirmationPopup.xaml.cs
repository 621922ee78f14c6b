/*
 * Popup page whose layout comes entirely from its XAML; constructing it just loads that markup.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Medicines
{
    public partial class DuplicateConfirmationPopup : PopupPage
    {
        public DuplicateConfirmationPopup()
        {
            InitializeComponent();
        }
    }
}
