// Stands in for Syncfusion.Maui.Charts (SfCartesianChart, series, axes, legend): keeps the series data and axes; draws nothing.
using System.Collections;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Charts;

public class ChartSeriesCollection : ObservableCollection<ChartSeries>
{
}

public partial class ChartSeries : BindableObject
{
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(object), typeof(ChartSeries));
    public static readonly BindableProperty XBindingPathProperty = BindableProperty.Create(nameof(XBindingPath), typeof(string), typeof(ChartSeries));
    public static readonly BindableProperty YBindingPathProperty = BindableProperty.Create(nameof(YBindingPath), typeof(string), typeof(ChartSeries));
    public static readonly BindableProperty LabelProperty = BindableProperty.Create(nameof(Label), typeof(string), typeof(ChartSeries));
    public static readonly BindableProperty EnableAnimationProperty = BindableProperty.Create(nameof(EnableAnimation), typeof(bool), typeof(ChartSeries), false);
    public static readonly BindableProperty EnableTooltipProperty = BindableProperty.Create(nameof(EnableTooltip), typeof(bool), typeof(ChartSeries), false);
    public static readonly BindableProperty ShowMarkersProperty = BindableProperty.Create(nameof(ShowMarkers), typeof(bool), typeof(ChartSeries), false);
    public static readonly BindableProperty TooltipTemplateProperty = BindableProperty.Create(nameof(TooltipTemplate), typeof(DataTemplate), typeof(ChartSeries));

    public object ItemsSource { get => GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public string XBindingPath { get => (string)GetValue(XBindingPathProperty); set => SetValue(XBindingPathProperty, value); }
    public string YBindingPath { get => (string)GetValue(YBindingPathProperty); set => SetValue(YBindingPathProperty, value); }
    public string Label { get => (string)GetValue(LabelProperty); set => SetValue(LabelProperty, value); }
    public bool EnableAnimation { get => (bool)GetValue(EnableAnimationProperty); set => SetValue(EnableAnimationProperty, value); }
    public bool EnableTooltip { get => (bool)GetValue(EnableTooltipProperty); set => SetValue(EnableTooltipProperty, value); }
    public bool ShowMarkers { get => (bool)GetValue(ShowMarkersProperty); set => SetValue(ShowMarkersProperty, value); }
    public DataTemplate TooltipTemplate { get => (DataTemplate)GetValue(TooltipTemplateProperty); set => SetValue(TooltipTemplateProperty, value); }
}

public partial class LineSeries : ChartSeries
{
}

public partial class SplineSeries : ChartSeries
{
}

public partial class ChartAxisTitle : BindableObject
{
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(ChartAxisTitle));

    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
}

public partial class ChartAxis : BindableObject
{
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(ChartAxisTitle), typeof(ChartAxis),
        propertyChanged: (b, o, n) => { if (n is ChartAxisTitle t) SetInheritedBindingContext(t, b.BindingContext); });

    public ChartAxisTitle Title { get => (ChartAxisTitle)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        if (Title != null)
            SetInheritedBindingContext(Title, BindingContext);
    }
}

public partial class NumericalAxis : ChartAxis
{
    public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double?), typeof(NumericalAxis));

    public double? Maximum { get => (double?)GetValue(MaximumProperty); set => SetValue(MaximumProperty, value); }
}

public partial class ChartLegend : BindableObject
{
    public static readonly BindableProperty ToggleSeriesVisibilityProperty = BindableProperty.Create(nameof(ToggleSeriesVisibility), typeof(bool), typeof(ChartLegend), false);

    public bool ToggleSeriesVisibility { get => (bool)GetValue(ToggleSeriesVisibilityProperty); set => SetValue(ToggleSeriesVisibilityProperty, value); }
}

/// <summary>The series, axes and legend share the chart's binding context (a series given its own keeps it).</summary>
[ContentProperty(nameof(Series))]
public partial class SfCartesianChart : ContentView
{
    public static readonly BindableProperty LegendProperty = BindableProperty.Create(nameof(Legend), typeof(ChartLegend), typeof(SfCartesianChart),
        propertyChanged: (b, o, n) => { if (n is ChartLegend l) SetInheritedBindingContext(l, b.BindingContext); });

    public SfCartesianChart()
    {
        Series.CollectionChanged += (s, e) => Inherit(e.NewItems);
        XAxes.CollectionChanged += (s, e) => Inherit(e.NewItems);
        YAxes.CollectionChanged += (s, e) => Inherit(e.NewItems);
    }

    public ChartSeriesCollection Series { get; } = new ChartSeriesCollection();
    public ObservableCollection<ChartAxis> XAxes { get; } = new ObservableCollection<ChartAxis>();
    public ObservableCollection<ChartAxis> YAxes { get; } = new ObservableCollection<ChartAxis>();
    public ChartLegend Legend { get => (ChartLegend)GetValue(LegendProperty); set => SetValue(LegendProperty, value); }

    void Inherit(IList items)
    {
        foreach (var item in items?.OfType<BindableObject>() ?? Enumerable.Empty<BindableObject>())
            SetInheritedBindingContext(item, BindingContext);
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        Inherit(Series);
        Inherit(XAxes);
        Inherit(YAxes);
        if (Legend != null)
            SetInheritedBindingContext(Legend, BindingContext);
    }
}
