/*
 * Code-behind for a .NET MAUI DataTemplate whose content is declared in the paired XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using PointCollection = Microsoft.Maui.Controls.PointCollection;

namespace Fendavo.Mobile.Components;

public partial class MedicineiOSPlatformTemplate : DataTemplate
{
    public MedicineiOSPlatformTemplate()
    {
        // Loads that XAML into this template; the template stays empty until this runs.
        InitializeComponent();
    }
}
