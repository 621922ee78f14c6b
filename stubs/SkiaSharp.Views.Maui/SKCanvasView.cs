// Stand-in for SkiaSharp.Views.Maui.Controls(.Hosting): SKCanvasView paints into a SkiaSharp raster surface of the
// view's size (no platform view exists here), and UseSkiaSharp, which has no platform handlers to register.
using SkiaSharp.Views.Maui;

namespace SkiaSharp.Views.Maui
{
    public class SKPaintSurfaceEventArgs : EventArgs
    {
        public SKPaintSurfaceEventArgs(SKSurface surface, SKImageInfo info)
        {
            Surface = surface;
            Info = info;
        }

        public SKSurface Surface { get; }
        public SKImageInfo Info { get; }
    }
}

namespace SkiaSharp.Views.Maui.Controls
{
    public class SKCanvasView : View
    {
        public event EventHandler<SKPaintSurfaceEventArgs> PaintSurface;

        /// <summary>Paints the view now (its size, or its requested size before layout); nothing when it has no size.</summary>
        public void InvalidateSurface()
        {
            int w = (int)(Width > 0 ? Width : WidthRequest), h = (int)(Height > 0 ? Height : HeightRequest);
            if (w <= 0 || h <= 0)
                return;
            var info = new SKImageInfo(w, h);
            using var surface = SKSurface.Create(info);
            PaintSurface?.Invoke(this, new SKPaintSurfaceEventArgs(surface, info));
        }
    }
}

namespace SkiaSharp.Views.Maui.Controls.Hosting
{
    public static class AppHostBuilderExtensions
    {
        public static MauiAppBuilder UseSkiaSharp(this MauiAppBuilder builder) => builder;
    }
}
