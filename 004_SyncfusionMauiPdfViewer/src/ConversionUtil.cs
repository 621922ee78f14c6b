using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>Coordinate conversions between PDF page space (points, unrotated, top-left origin) and the viewer.</summary>
    internal static class ConversionUtil
    {
        internal static double ConvertPdfRotateAngleToDouble(PdfPageRotateAngle angle) => (int)angle * 90d;

        /// <summary>A rectangle on the unrotated page to where it shows on the page as displayed (rotated).</summary>
        internal static RectF AdjustForRotation(float width, float height, PdfPageRotateAngle rotation, RectF r) => rotation switch
        {
            PdfPageRotateAngle.RotateAngle90 => new RectF(height - r.Y - r.Height, r.X, r.Height, r.Width),
            PdfPageRotateAngle.RotateAngle180 => new RectF(width - r.X - r.Width, height - r.Y - r.Height, r.Width, r.Height),
            PdfPageRotateAngle.RotateAngle270 => new RectF(r.Y, width - r.X - r.Width, r.Height, r.Width),
            _ => r,
        };

        /// <summary>A rectangle on the displayed (rotated) page back to the unrotated page.</summary>
        internal static RectF ReverseRotation(float width, float height, PdfPageRotateAngle rotation, RectF r) => rotation switch
        {
            PdfPageRotateAngle.RotateAngle90 => new RectF(r.Y, height - r.X - r.Width, r.Height, r.Width),
            PdfPageRotateAngle.RotateAngle180 => new RectF(width - r.X - r.Width, height - r.Y - r.Height, r.Width, r.Height),
            PdfPageRotateAngle.RotateAngle270 => new RectF(width - r.Y - r.Height, r.X, r.Height, r.Width),
            _ => r,
        };

        internal static Point ReverseRotation(float width, float height, PdfPageRotateAngle rotation, double x, double y)
        {
            var r = ReverseRotation(width, height, rotation, new RectF((float)x, (float)y, 0, 0));
            return new Point(r.X, r.Y);
        }

        internal static Point ReverseRotation(float width, float height, PdfPageRotateAngle rotation, float x, float y) => ReverseRotation(width, height, rotation, (double)x, (double)y);

        /// <summary>A point relative to the crop box back to the page's media box.</summary>
        internal static Point ReverseCropBox(float cropX, float cropY, PdfPageRotateAngle rotation, double x, double y) => new Point(x + cropX, y + cropY);

        internal static Point ReverseCropBox(float cropX, float cropY, PdfPageRotateAngle rotation, float x, float y) => ReverseCropBox(cropX, cropY, rotation, (double)x, (double)y);

        /// <summary>The page number (from 1) under a point of the scrolled content at the current zoom; 0 when none.</summary>
        internal static int GetPageNumberFromClientPoint(Point point, ViewportManager? viewportManager)
        {
            if (viewportManager?.PagesBoundsInfo == null)
                return 0;
            var p = new Point(point.X / viewportManager.ZoomFactor, point.Y / viewportManager.ZoomFactor);
            foreach (var pair in viewportManager.PagesBoundsInfo)
                if (pair.Value.Contains(p))
                    return pair.Key + 1;
            return 0;
        }

        /// <summary>A point of the scrolled content to PDF points on the given page.</summary>
        internal static Point ConvertClientPointToPagePoint(Point point, int pageNumber, Size contentSize, double documentHeight, ViewportManager? viewportManager, double pageSizeMultiplier)
        {
            if (viewportManager?.PagesBoundsInfo == null || !viewportManager.PagesBoundsInfo.TryGetValue(pageNumber - 1, out var bounds) || pageSizeMultiplier <= 0)
                return Point.Zero;
            var zoom = viewportManager.ZoomFactor;
            return new Point((point.X / zoom - bounds.X) / pageSizeMultiplier, (point.Y / zoom - bounds.Y) / pageSizeMultiplier);
        }

        /// <summary>PDF points on the given page to a point of the scrolled content at the current zoom.</summary>
        internal static PointF ConvertPagePointToClientPoint(PointF point, int pageNumber, Size contentSize, double documentHeight, ViewportManager? viewportManager, double pageSizeMultiplier)
        {
            if (viewportManager?.PagesBoundsInfo == null || !viewportManager.PagesBoundsInfo.TryGetValue(pageNumber - 1, out var bounds))
                return PointF.Zero;
            var zoom = viewportManager.ZoomFactor;
            return new PointF((float)((bounds.X + point.X * pageSizeMultiplier) * zoom), (float)((bounds.Y + point.Y * pageSizeMultiplier) * zoom));
        }
    }
}
