/*
 * A DataTemplate subclass that builds its content through InitializeComponent when constructed.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
namespace Fendavo.Mobile.Components
{
    public partial class MedicineAndroidPlatformTemplate : global::Microsoft.Maui.Controls.DataTemplate
    {
        public MedicineAndroidPlatformTemplate()
        {
            // The template's content is set up here, so it exists before the template is used.
            InitializeComponent();
        }
    }
}
