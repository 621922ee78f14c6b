/*
 * Mopups popup page whose layout is declared in its paired XAML markup.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Subscription;

public partial class QuickShareSubscriptionPage : PopupPage
{

    public QuickShareSubscriptionPage()
    {
        // Builds the XAML-declared controls, so it must run before they are used.
        InitializeComponent();
    }
}
