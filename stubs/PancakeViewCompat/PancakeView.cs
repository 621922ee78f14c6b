// Stands in for PancakeView (assembly PancakeViewCompat): a content view whose background can be a gradient of stops.
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Maui.PancakeView
{
    /// <summary>A ContentView; BackgroundGradientStops become a left-to-right LinearGradientBrush background.</summary>
    public class PancakeView : ContentView
    {
        public static readonly BindableProperty BackgroundGradientStopsProperty =
            BindableProperty.Create(nameof(BackgroundGradientStops), typeof(GradientStopCollection), typeof(PancakeView),
                propertyChanged: OnBackgroundGradientStopsChanged);

        public GradientStopCollection BackgroundGradientStops
        {
            get => (GradientStopCollection)GetValue(BackgroundGradientStopsProperty);
            set => SetValue(BackgroundGradientStopsProperty, value);
        }

        static void OnBackgroundGradientStopsChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var view = (PancakeView)bindable;
            if (oldValue is GradientStopCollection oldStops)
                oldStops.CollectionChanged -= view.OnStopsChanged;
            if (newValue is GradientStopCollection newStops)
                newStops.CollectionChanged += view.OnStopsChanged;
            view.UpdateBackground();
        }

        void OnStopsChanged(object sender, NotifyCollectionChangedEventArgs e) => UpdateBackground();

        void UpdateBackground()
        {
            var stops = BackgroundGradientStops;
            if (stops == null || stops.Count == 0)
            {
                ClearValue(BackgroundProperty);
                return;
            }
            var brushStops = new Microsoft.Maui.Controls.GradientStopCollection();
            foreach (var stop in stops)
                brushStops.Add(new Microsoft.Maui.Controls.GradientStop(stop.Color, stop.Offset));
            Background = new LinearGradientBrush(brushStops, new Point(0, 0), new Point(1, 0));
        }
    }

    /// <summary>One colour of a PancakeView gradient, at Offset (0..1).</summary>
    public class GradientStop
    {
        public float Offset { get; set; }

        public Color Color { get; set; }
    }

    public class GradientStopCollection : ObservableCollection<GradientStop> { }
}
