// Stands in for Syncfusion.Maui.Core.Internals as the PDF viewer uses it: touch/gesture listener contracts and
// their event args, and SfInteractiveScrollView (a ScrollView that reports its viewport, extent and zoom).
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core.Internals
{
    public enum PointerActions { Pressed, Moved, Released, Cancelled, Entered, Exited }

    public class PointerEventArgs : EventArgs
    {
        public PointerEventArgs(PointerActions action, Point touchPoint) { Action = action; TouchPoint = touchPoint; }
        public PointerActions Action { get; }
        public Point TouchPoint { get; }
    }

    public class TapEventArgs : EventArgs
    {
        public TapEventArgs(Point tapPoint, int tapCount = 1) { TapPoint = tapPoint; TapCount = tapCount; }
        public Point TapPoint { get; }
        public int TapCount { get; }
    }

    public class LongPressEventArgs : EventArgs
    {
        public LongPressEventArgs(Point touchPoint) { TouchPoint = touchPoint; }
        public Point TouchPoint { get; }
    }

    public class KeyEventArgs : EventArgs
    {
        public KeyEventArgs(string key) { Key = key; }
        public string Key { get; }
        public bool Handled { get; set; }
    }

    public class ScrollChangedEventArgs : EventArgs
    {
        public ScrollChangedEventArgs(double horizontalChange, double verticalChange) { HorizontalChange = horizontalChange; VerticalChange = verticalChange; }
        public double HorizontalChange { get; }
        public double VerticalChange { get; }
    }

    public class ZoomEventArgs : EventArgs
    {
        public ZoomEventArgs(double zoomFactor, Point zoomOrigin) { ZoomFactor = zoomFactor; ZoomOrigin = zoomOrigin; }
        public double ZoomFactor { get; }
        public Point ZoomOrigin { get; }
    }

    public interface ITouchListener
    {
        void OnTouch(PointerEventArgs e);
    }

    public interface ILongPressGestureListener
    {
        void OnLongPress(LongPressEventArgs e);
    }

    public interface IDoubleTapGestureListener
    {
        void OnDoubleTap(TapEventArgs e);
    }

    public static class TouchListenerExtensions
    {
        private static readonly ConditionalWeakTable<View, List<ITouchListener>> listeners = new();

        /// <summary>Registers a listener that gets the pointer actions of the view.</summary>
        public static void AddTouchListener(this View view, ITouchListener listener) => listeners.GetOrCreateValue(view).Add(listener);

        /// <summary>Hands a pointer action of the view to its listeners (the platform touch handler calls this).</summary>
        public static void RaiseTouch(this View view, PointerEventArgs e)
        {
            if (listeners.TryGetValue(view, out var list))
                foreach (var listener in list.ToList())
                    listener.OnTouch(e);
        }
    }

    /// <summary>Raises Tapped for the content presented by an interactive scroll view.</summary>
    public class PresentedContentView
    {
        public event EventHandler<TapEventArgs> Tapped;
        public void RaiseTapped(TapEventArgs e) => Tapped?.Invoke(this, e);
    }

    public class PanZoomListener
    {
        public bool AllowDoubleTapZoom { get; set; } = true;
    }

    public class SfInteractiveScrollView : ScrollView
    {
        private double viewportWidth;
        private double viewportHeight;
        private double zoomFactor = 1;
        private double scrollYProportion;
        private double scrollXProportion;
        private double lastScrollX;
        private double lastScrollY;

        public SfInteractiveScrollView()
        {
            Scrolled += (s, e) =>
            {
                var dx = e.ScrollX - lastScrollX;
                var dy = e.ScrollY - lastScrollY;
                lastScrollX = e.ScrollX;
                lastScrollY = e.ScrollY;
                ScrollChanged?.Invoke(this, new ScrollChangedEventArgs(dx, dy));
            };
        }

        public event EventHandler<ScrollChangedEventArgs> ScrollChanged;
        public event EventHandler<ZoomEventArgs> ZoomStarted;
        public event EventHandler<ZoomEventArgs> ZoomChanged;
        public event EventHandler<ZoomEventArgs> ZoomEnded;

        internal PanZoomListener m_panZoomListener = new PanZoomListener();

        public PresentedContentView PresentedContent { get; } = new PresentedContentView();

        public bool AllowZoom { get; set; }
        public bool IsScrolling { get; set; }
        public double MinZoomFactor { get; set; } = 1;
        public double MaxZoomFactor { get; set; } = 4;
        public Size? ExtentSize { get; set; }

        public double ViewportWidth
        {
            get => viewportWidth;
            private set { if (viewportWidth != value) { viewportWidth = value; OnPropertyChanged(); } }
        }

        public double ViewportHeight
        {
            get => viewportHeight;
            private set { if (viewportHeight != value) { viewportHeight = value; OnPropertyChanged(); } }
        }

        public double ZoomFactor
        {
            get => zoomFactor;
            private set { if (zoomFactor != value) { zoomFactor = value; OnPropertyChanged(); } }
        }

        /// <summary>Horizontal scroll position as a share of the scrollable width (0..1); setting it scrolls.</summary>
        public double ScrollXProportion
        {
            get => scrollXProportion;
            set { scrollXProportion = value; OnPropertyChanged(); ScrollToProportion(); }
        }

        /// <summary>Vertical scroll position as a share of the scrollable height (0..1); setting it scrolls.</summary>
        public double ScrollYProportion
        {
            get => scrollYProportion;
            set { scrollYProportion = value; OnPropertyChanged(); ScrollToProportion(); }
        }

        public void ZoomTo(double factor) => ZoomTo(factor, new Point(ScrollX, ScrollY));

        public void ZoomTo(double factor, Point origin)
        {
            factor = Math.Clamp(factor, MinZoomFactor, Math.Max(MinZoomFactor, MaxZoomFactor));
            var args = new ZoomEventArgs(factor, origin);
            ZoomStarted?.Invoke(this, args);
            ZoomFactor = factor;
            ZoomChanged?.Invoke(this, args);
            ZoomEnded?.Invoke(this, args);
        }

        public void ScrollTo(double x, double y, bool animated) => _ = ScrollToAsync(x, y, animated);

        /// <summary>Scrolls; with no platform view (no handler) the position is set at once.</summary>
        public new Task ScrollToAsync(double x, double y, bool animated)
        {
            if (Handler != null)
                return base.ScrollToAsync(x, y, animated);
            if (Orientation != ScrollOrientation.Neither)
                SetScrolledPosition(Math.Max(0, x), Math.Max(0, y));
            return Task.CompletedTask;
        }

        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);
            if (width > 0 && height > 0)
            {
                ViewportHeight = height;
                ViewportWidth = width;
            }
        }

        /// <summary>
        /// Until a layout pass gives the view a size, the viewport is the device screen (a phone screen
        /// when the device reports none), so a document can load before or without a layout.
        /// </summary>
        protected override void OnParentSet()
        {
            base.OnParentSet();
            if (Parent != null && ViewportWidth <= 0)
            {
                var display = DeviceDisplay.Current.MainDisplayInfo;
                double density = display.Density > 0 ? display.Density : 1;
                double w = display.Width > 0 ? display.Width / density : 360;
                double h = display.Height > 0 ? display.Height / density : 640;
                ViewportHeight = Math.Max(w, h);
                ViewportWidth = Math.Min(w, h);
            }
        }

        private void ScrollToProportion()
        {
            if (!ExtentSize.HasValue)
                return;
            var x = scrollXProportion * ExtentSize.Value.Width;
            var y = scrollYProportion * ExtentSize.Value.Height;
            if (x != ScrollX || y != ScrollY)
                ScrollTo(x, y, false);
        }
    }
}
