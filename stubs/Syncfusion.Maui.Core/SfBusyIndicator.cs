// Stands in for Syncfusion.Maui.Core.SfBusyIndicator: a running indicator with a title.
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core;

public enum AnimationType { Cupertino, LinearMaterial, CircularMaterial, SingleCircle, DoubleCircle, HorizontalPulsingBox, SwingingBox }

public partial class SfBusyIndicator : ContentView
{
    public static readonly BindableProperty IsRunningProperty = BindableProperty.Create(nameof(IsRunning), typeof(bool), typeof(SfBusyIndicator), false);
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SfBusyIndicator));
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfBusyIndicator));
    /// <summary>
    /// This stub always shows the platform ActivityIndicator and ignores AnimationType. The
    /// Syncfusion indicator uses AnimationType to pick what it draws.
    /// </summary>
    public static readonly BindableProperty AnimationTypeProperty = BindableProperty.Create(nameof(AnimationType), typeof(AnimationType), typeof(SfBusyIndicator), AnimationType.CircularMaterial);

    public SfBusyIndicator()
    {
        var indicator = new ActivityIndicator();
        indicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding(nameof(IsRunning), source: this));
        indicator.SetBinding(ActivityIndicator.ColorProperty, new Binding(nameof(TextColor), source: this));
        var title = new Label();
        title.SetBinding(Label.TextProperty, new Binding(nameof(Title), source: this));
        title.SetBinding(Label.TextColorProperty, new Binding(nameof(TextColor), source: this));
        title.SetBinding(IsVisibleProperty, new Binding(nameof(IsRunning), source: this));
        Content = new VerticalStackLayout { Children = { indicator, title } };
    }

    public bool IsRunning { get => (bool)GetValue(IsRunningProperty); set => SetValue(IsRunningProperty, value); }
    public string Title { get => (string)GetValue(TitleProperty); set => SetValue(TitleProperty, value); }
    public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
    public AnimationType AnimationType { get => (AnimationType)GetValue(AnimationTypeProperty); set => SetValue(AnimationTypeProperty, value); }
}
