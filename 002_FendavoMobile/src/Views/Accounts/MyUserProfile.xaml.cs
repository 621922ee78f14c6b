using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Accounts;

public partial class MyUserProfile : CustomPageNew
{
    public MyUserProfile()
    {
        // Controls named in the XAML exist only after this call.
        InitializeComponent();
    }
}
