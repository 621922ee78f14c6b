// Stands in for Syncfusion.Pdf.Interactive: bookmarks read from the document (PdfPig outlines) and the
// annotation objects the viewer fills in when it saves (kept on the page's Annotations list).
using System.Collections;
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Interactive
{
    public class PdfBookmarkBase : IEnumerable<PdfBookmark>
    {
        internal readonly List<PdfBookmark> Children = new List<PdfBookmark>();
        public int Count => Children.Count;
        public PdfBookmark this[int index] => Children[index];
        public IEnumerator<PdfBookmark> GetEnumerator() => Children.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class PdfBookmark : PdfBookmarkBase
    {
        public string Title { get; internal set; }
        public PdfDestination Destination { get; internal set; }
        public PdfNamedDestination NamedDestination { get; internal set; }
    }

    public class PdfDestination
    {
        public PdfPageBase Page { get; set; }
        public int PageIndex { get; set; }
        public PointF Location { get; set; }
    }

    public class PdfNamedDestination
    {
        public PdfDestination Destination { get; set; }
    }

    [Flags]
    public enum PdfAnnotationFlags { Default = 0, Invisible = 1, Hidden = 2, Print = 4, NoZoom = 8, NoRotate = 16, NoView = 32, ReadOnly = 64, Locked = 128, ToggleNoView = 256 }

    public enum PdfAnnotationRotateAngle { RotateAngle0, RotateAngle90, RotateAngle180, RotateAngle270 }

    public enum PdfLineEndingStyle { None, Square, Circle, Diamond, OpenArrow, ClosedArrow, Butt, ROpenArrow, RClosedArrow, Slash }

    public enum PdfTextMarkupAnnotationType { Highlight, Underline, StrikeOut, Squiggly }

    public class PdfAnnotationBorder
    {
        public float Width { get; set; }
        public float BorderWidth { get; set; }
        public float BorderLineWidth { get; set; }
    }

    public class LineBorder
    {
        public float BorderWidth { get; set; }
        public float BorderLineWidth { get; set; }
    }

    public class PdfAppearance
    {
        public PdfTemplate Normal { get; } = new PdfTemplate();
    }

    public class PdfAnnotation
    {
        public PdfAnnotationFlags AnnotationFlags { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Name { get; set; }
        public string Text { get; set; }
        public float Opacity { get; set; } = 1;
        public RectangleF Bounds { get; set; }
        public PdfColor Color { get; set; }
        public PdfColor InnerColor { get; set; }
        public PdfAnnotationBorder Border { get; set; } = new PdfAnnotationBorder();
        public bool HasAppearance { get; private set; }
        /// <summary>
        /// This only records the flag; no appearance stream is built here, unlike Syncfusion, which
        /// generates one when the flag is true.
        /// </summary>
        public void SetAppearance(bool value) => HasAppearance = value;
    }

    public class PdfSquareAnnotation : PdfAnnotation { public PdfSquareAnnotation(RectangleF bounds) { Bounds = bounds; } }

    public class PdfCircleAnnotation : PdfAnnotation { public PdfCircleAnnotation(RectangleF bounds) { Bounds = bounds; } }

    public class PdfLineAnnotation : PdfAnnotation
    {
        public PdfLineAnnotation(RectangleF bounds) { Bounds = bounds; }
        public LineBorder LineBorder { get; set; } = new LineBorder();
        public PdfLineEndingStyle EndLineStyle { get; set; }
        public int[] LinePoints { get; set; }
    }

    public class PdfPolygonAnnotation : PdfAnnotation
    {
        public PdfPolygonAnnotation(int[] points, string text) { PolygonPoints = points; Text = text; }
        public int[] PolygonPoints { get; set; }
    }

    public class PdfPolyLineAnnotation : PdfAnnotation
    {
        public PdfPolyLineAnnotation(int[] points, string text) { PolylinePoints = points; Text = text; }
        public int[] PolylinePoints { get; set; }
    }

    public class PdfInkAnnotation : PdfAnnotation
    {
        public List<List<float>> InkPointsCollection { get; set; }
        public int BorderWidth { get; set; }
        public int BorderLineWidth { get; set; }
    }

    public class PdfRubberStampAnnotation : PdfAnnotation
    {
        public PdfRubberStampAnnotation(RectangleF bounds) { Bounds = bounds; }
        public Enum Icon { get; set; }
        public PdfAnnotationRotateAngle Rotate { get; set; }
        public PdfAppearance Appearance { get; } = new PdfAppearance();
    }

    public class PdfPopupAnnotation : PdfAnnotation
    {
        public PdfPopupAnnotation(RectangleF bounds) { Bounds = bounds; }
        public Enum Icon { get; set; }
    }

    public class PdfFreeTextAnnotation : PdfAnnotation
    {
        public PdfFreeTextAnnotation(RectangleF bounds) { Bounds = bounds; }
        public string MarkupText { get; set; }
        public PdfColor BorderColor { get; set; }
        public PdfColor TextMarkupColor { get; set; }
        public PdfStandardFont Font { get; set; }
        public PdfAnnotationRotateAngle Rotate { get; set; }
    }

    public class PdfTextMarkupAnnotation : PdfAnnotation
    {
        public PdfTextMarkupAnnotationType TextMarkupAnnotationType { get; set; }
        public List<RectangleF> BoundsCollection { get; set; }
        public PdfColor TextMarkupColor { get; set; }
    }

    /// <summary>An annotation that came with the loaded document.</summary>
    public class PdfLoadedAnnotation : PdfAnnotation { }

    public class PdfLoadedStyledAnnotation : PdfLoadedAnnotation { }

    public class PdfLoadedSquareAnnotation : PdfLoadedStyledAnnotation { }

    public class PdfLoadedRectangleAnnotation : PdfLoadedStyledAnnotation { public LineBorder LineBorder { get; set; } = new LineBorder(); }

    public class PdfLoadedCircleAnnotation : PdfLoadedStyledAnnotation { }

    public class PdfLoadedEllipseAnnotation : PdfLoadedStyledAnnotation { }

    public class PdfLoadedLineAnnotation : PdfLoadedStyledAnnotation
    {
        public LineBorder LineBorder { get; set; } = new LineBorder();
        public int[] LinePoints { get; set; }
    }

    public class PdfLoadedPolygonAnnotation : PdfLoadedStyledAnnotation { public int[] PolygonPoints { get; set; } }

    public class PdfLoadedPolyLineAnnotation : PdfLoadedStyledAnnotation
    {
        public LineBorder LineBorder { get; set; } = new LineBorder();
        public int[] PolylinePoints { get; set; }
    }

    public class PdfLoadedInkAnnotation : PdfLoadedStyledAnnotation
    {
        public List<List<float>> InkPointsCollection { get; set; }
        public int BorderWidth { get; set; }
        public int BorderLineWidth { get; set; }
    }

    public class PdfLoadedRubberStampAnnotation : PdfLoadedStyledAnnotation { }

    public class PdfLoadedPopupAnnotation : PdfLoadedStyledAnnotation { public Enum Icon { get; set; } }

    public class PdfLoadedFreeTextAnnotation : PdfLoadedStyledAnnotation
    {
        public PdfColor BorderColor { get; set; }
        public PdfColor TextMarkupColor { get; set; }
        public PdfStandardFont Font { get; set; }
    }

    public class PdfLoadedTextMarkupAnnotation : PdfLoadedStyledAnnotation { public List<RectangleF> BoundsCollection { get; set; } }
}
