/*
 * Code-behind for a Mopups popup page; its layout is declared in XAML.
 */
using Mopups.Animations;
using Mopups.Enums;
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Medicines
{
    public partial class DeleteConfirmationPopUp : PopupPage
    {
        public DeleteConfirmationPopUp()
        {
            // Builds the controls declared in the paired XAML file.
            InitializeComponent();
        }
    }
}
