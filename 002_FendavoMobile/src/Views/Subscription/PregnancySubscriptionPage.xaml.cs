/*
 * A Mopups popup page whose content is built from its XAML markup.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Subscription;

public partial class PregnancySubscriptionPage : PopupPage
{
    public PregnancySubscriptionPage()
    {
        // Builds the XAML-declared controls before any of them are used.
        InitializeComponent();
    }
}
