/*
 * Code-behind for the friend profile page, which only loads its XAML-defined components.
 */
using Fendavo.Mobile.Components;
using Page = Microsoft.Maui.Controls.Page;

namespace Fendavo.Mobile.Views.Accounts;

public partial class FriendProfile : CustomPageNew
{
    public FriendProfile()
    {
        InitializeComponent();
    }
}
