using Mopups.Pages;

namespace Fendavo.Mobile.Views.KidsSignUp;

public partial class AuthorizationEmailSentPopUp : PopupPage
{
    public AuthorizationEmailSentPopUp()
    {
        // Controls named in the XAML exist only after this call.
        InitializeComponent();
    }
}
