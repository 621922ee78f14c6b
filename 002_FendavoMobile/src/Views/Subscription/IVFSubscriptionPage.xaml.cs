using Mopups.Pages;

namespace Fendavo.Mobile.Views.Subscription;

public partial class IVFSubscriptionPage : PopupPage
{
    /// <summary>
    /// InitializeComponent builds the XAML-declared controls; named elements stay null until it
    /// runs.
    /// </summary>
    public IVFSubscriptionPage()
    {
        InitializeComponent();
    }
}
