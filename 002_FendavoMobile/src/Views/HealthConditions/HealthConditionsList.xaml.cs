using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.HealthConditions;

public partial class HealthConditionsList : CustomPageNew
{
    public HealthConditionsList()
    {
        // Controls named in the XAML exist only after this call.
        InitializeComponent();
    }
}
