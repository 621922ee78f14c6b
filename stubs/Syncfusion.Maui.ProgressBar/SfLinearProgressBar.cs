// Stands in for Syncfusion.Maui.ProgressBar.SfLinearProgressBar, drawn with a MAUI ProgressBar.
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.ProgressBar;

public partial class SfLinearProgressBar : ContentView
{
    public static readonly BindableProperty ProgressProperty = BindableProperty.Create(nameof(Progress), typeof(double), typeof(SfLinearProgressBar), 0d,
        propertyChanged: (b, o, n) => ((SfLinearProgressBar)b).bar.Progress = Math.Clamp((double)n / 100d, 0d, 1d));
    /// <summary>
    /// This is only stored, so the bar here never animates as indeterminate, unlike
    /// SfLinearProgressBar.
    /// </summary>
    public static readonly BindableProperty IsIndeterminateProperty = BindableProperty.Create(nameof(IsIndeterminate), typeof(bool), typeof(SfLinearProgressBar), false);
    public static readonly BindableProperty ProgressFillProperty = BindableProperty.Create(nameof(ProgressFill), typeof(Brush), typeof(SfLinearProgressBar),
        propertyChanged: (b, o, n) => ((SfLinearProgressBar)b).bar.ProgressColor = (n as SolidColorBrush)?.Color);
    public static readonly BindableProperty TrackFillProperty = BindableProperty.Create(nameof(TrackFill), typeof(Brush), typeof(SfLinearProgressBar),
        propertyChanged: (b, o, n) => ((SfLinearProgressBar)b).bar.Background = (Brush)n);
    public static readonly BindableProperty AnimationEasingProperty = BindableProperty.Create(nameof(AnimationEasing), typeof(Easing), typeof(SfLinearProgressBar), Easing.Linear);

    readonly Microsoft.Maui.Controls.ProgressBar bar = new Microsoft.Maui.Controls.ProgressBar();

    public SfLinearProgressBar()
    {
        Content = bar;
    }

    /// <summary>Progress from 0 to 100.</summary>
    public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }
    public bool IsIndeterminate { get => (bool)GetValue(IsIndeterminateProperty); set => SetValue(IsIndeterminateProperty, value); }
    public Brush ProgressFill { get => (Brush)GetValue(ProgressFillProperty); set => SetValue(ProgressFillProperty, value); }
    public Brush TrackFill { get => (Brush)GetValue(TrackFillProperty); set => SetValue(TrackFillProperty, value); }
    public Easing AnimationEasing { get => (Easing)GetValue(AnimationEasingProperty); set => SetValue(AnimationEasingProperty, value); }
}
