/*
 * Popup page (via Mopups) with no logic; its constructor only loads the layout from the companion
 * XAML.
 */
using Mopups.Pages;

namespace Fendavo.Mobile.Views.Subscription;

public partial class FamilySubscriptionPage : PopupPage
{
    public FamilySubscriptionPage()
	{
		InitializeComponent();
	}
}
