/*
 * Code-behind for a MAUI page whose constructor builds its XAML-defined layout.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;

namespace Fendavo.Mobile.Views.OrganDonation
{
    public partial class AddTransplants : CustomPageNew
    {
        public AddTransplants()
        {
            // Controls declared in the XAML exist only after this call.
            InitializeComponent();
        }
    }
}
