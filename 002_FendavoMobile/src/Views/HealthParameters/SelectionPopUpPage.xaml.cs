/*
 * Code-behind for a Mopups popup page whose content is defined in its compiled XAML.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

using Mopups.Pages;

namespace Fendavo.Mobile.Views.HealthParameters
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectionPopUpPage : PopupPage
    {
        public SelectionPopUpPage()
        {
            // Builds the XAML-defined content; named elements are only usable after this call.
            InitializeComponent();
        }
    }
}
