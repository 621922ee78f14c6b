/*
 * Mopups popup page whose constructor just loads its XAML layout.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.MyFamily.ResendInvite;

public partial class ResentConfirmEmailPage : PopupPage
{
    public ResentConfirmEmailPage()
    {
        InitializeComponent();
    }
}
