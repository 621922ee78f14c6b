// Stands in for Syncfusion.Maui.NavigationDrawer (SfNavigationDrawer, DrawerSettings): the main content, and the drawer's
// content shown over it while the drawer is open.
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.NavigationDrawer;

public partial class DrawerSettings : BindableObject
{
    public static readonly BindableProperty DrawerContentViewProperty = BindableProperty.Create(nameof(DrawerContentView), typeof(View), typeof(DrawerSettings));

    public View DrawerContentView { get => (View)GetValue(DrawerContentViewProperty); set => SetValue(DrawerContentViewProperty, value); }
}

public partial class SfNavigationDrawer : ContentView
{
    public static readonly BindableProperty DrawerSettingsProperty = BindableProperty.Create(nameof(DrawerSettings), typeof(DrawerSettings), typeof(SfNavigationDrawer));
    public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(SfNavigationDrawer), false, BindingMode.TwoWay);

    public SfNavigationDrawer()
    {
        ControlTemplate = new ControlTemplate(() =>
        {
            var drawer = new ContentView();
            drawer.SetBinding(ContentView.ContentProperty, new Binding("DrawerSettings.DrawerContentView", source: this));
            drawer.SetBinding(IsVisibleProperty, new Binding(nameof(IsOpen), source: this));
            // The drawer covers the content at once here, with no slide animation or swipe
            // gesture, unlike SfNavigationDrawer.
            return new Grid { Children = { new ContentPresenter(), drawer } };
        });
    }

    public DrawerSettings DrawerSettings { get => (DrawerSettings)GetValue(DrawerSettingsProperty); set => SetValue(DrawerSettingsProperty, value); }
    public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

    /// <summary>Opens a closed drawer, closes an open one.</summary>
    public void ToggleDrawer() => IsOpen = !IsOpen;
}
