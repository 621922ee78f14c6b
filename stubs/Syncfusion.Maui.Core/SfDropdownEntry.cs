// Stands in for Syncfusion.Maui.Core.SfDropdownEntry: the text entry part of the Syncfusion drop-down inputs.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core;

public partial class SfDropdownEntry : ContentView
{
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfDropdownEntry), Colors.Black);
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfDropdownEntry), 14d);
    public static readonly BindableProperty ClearButtonIconColorProperty = BindableProperty.Create(nameof(ClearButtonIconColor), typeof(Color), typeof(SfDropdownEntry), Colors.Black);
    public static readonly BindableProperty StrokeProperty = BindableProperty.Create(nameof(Stroke), typeof(Color), typeof(SfDropdownEntry), Colors.LightGray);

    /// <summary>The entry that shows and takes the text.</summary>
    protected readonly Entry entry = new Entry();

    public SfDropdownEntry()
    {
        entry.SetBinding(Entry.TextColorProperty, new Binding(nameof(TextColor), source: this));
        entry.SetBinding(Entry.FontSizeProperty, new Binding(nameof(FontSize), source: this));
    }

    public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
    public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
    public Color ClearButtonIconColor { get => (Color)GetValue(ClearButtonIconColorProperty); set => SetValue(ClearButtonIconColorProperty, value); }
    public Color Stroke { get => (Color)GetValue(StrokeProperty); set => SetValue(StrokeProperty, value); }
}
