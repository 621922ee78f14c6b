using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.Allergies;

public partial class Allergies : CustomPageNew
{
    public Allergies()
    {
        // Controls named in the XAML exist only after this call.
        InitializeComponent();
    }
}
