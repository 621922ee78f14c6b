using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.IVF.Medications;

public partial class IVFMedications : CustomPageNew
{
    public IVFMedications()
    {
        // Controls named in the XAML exist only after this call.
        InitializeComponent();
    }
}
