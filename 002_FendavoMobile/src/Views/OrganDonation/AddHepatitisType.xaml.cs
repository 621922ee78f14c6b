/*
 * Code-behind page that only builds its XAML-defined layout.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.OrganDonation
{
    public partial class AddHepatitisType : CustomPageNew
    {
        public AddHepatitisType()
        {
            // Creates the named XAML elements before anything uses them.
            InitializeComponent();
        }
    }
}
