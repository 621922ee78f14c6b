/*
 * Code-behind that builds this ContentView from its compiled XAML layout, adding no other
 * behavior.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Fendavo.Mobile.Components.BottomNavigationBar {

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BottomNavigationBar : ContentView {

        public BottomNavigationBar() {

            // Builds the XAML-declared children; without this call the view shows nothing.
            InitializeComponent();
        }

    }

}
