using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.OrganDonation;

public partial class EditOrganDonation : CustomPageNew
{
    /// <summary>
    /// InitializeComponent builds the XAML-declared controls; named elements stay null until it
    /// runs.
    /// </summary>
    public EditOrganDonation()
    {
        InitializeComponent();
    }
}
