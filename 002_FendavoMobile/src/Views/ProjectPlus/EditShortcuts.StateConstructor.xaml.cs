/*
 * Builds the shortcut-editing page from its XAML, then swaps the view model set there for a new
 * instance that carries state.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Prism.Ioc;

namespace Fendavo.Mobile.Views.ProjectPlus;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditShortcuts : CustomPageNew
{
    public EditShortcuts()
    {
        InitializeComponent();
        // Must follow InitializeComponent, which must have set an EditShortcutsViewmodel as the
        // binding context, or this cast throws.
        BindingContext = ((EditShortcutsViewmodel)base.BindingContext).GetNewInstanceWithState();
    }
}
