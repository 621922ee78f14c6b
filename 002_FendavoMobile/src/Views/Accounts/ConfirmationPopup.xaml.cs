using Mopups.Pages;

namespace Fendavo.Mobile.Views.Accounts;

public partial class ConfirmationPopup : PopupPage
{
    public ConfirmationPopup()
    {
        // Controls named in the XAML exist only after this call.
        InitializeComponent();
    }
}
