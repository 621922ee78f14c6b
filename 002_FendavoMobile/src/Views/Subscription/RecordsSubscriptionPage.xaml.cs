/*
 * A popup page whose constructor only builds its XAML-declared layout.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Subscription;

public partial class RecordsSubscriptionPage : PopupPage
{
    public RecordsSubscriptionPage()
    {
        InitializeComponent();
    }
}
