/*
 * A popup page from the Mopups library, with its content defined in XAML.
 */
namespace Fendavo.Mobile.Views.KidsSignUp
{
    public partial class ConsentPopUp : Mopups.Pages.PopupPage
    {
        public ConsentPopUp()
        {
            // Builds the controls declared in the paired XAML markup.
            InitializeComponent();
        }
    }
}
