/*
 * Page code-behind built on CustomPageNew, with its layout defined in XAML.
 */
using Fendavo.Mobile.Components;

namespace Fendavo.Mobile.Views.HealthParameters
{
    public partial class VitalSignTags : CustomPageNew
    {
        public VitalSignTags()
        {
            // Creates the controls declared in the page's XAML markup.
            InitializeComponent();
        }
    }
}
