/*
 * Loads the compiled XAML dashboard page and makes the page its own binding context.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Fendavo.Mobile.Views.Dashboard;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Dashboard : CustomPageNew
{
    public Dashboard()
    {
        InitializeComponent();

        // Bindings in the markup resolve against this page's own members.
        BindingContext = this;
    }
}
