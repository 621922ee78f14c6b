using Mopups.Pages;

namespace Fendavo.Mobile.Views.HealthConditions;

public partial class HealthConditionsPopup : PopupPage
{
    public HealthConditionsPopup()
    {
        // Controls named in the XAML exist only after this call.
        InitializeComponent();
    }
}
