using System.ComponentModel;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Base of every annotation the viewer shows; reports property changes (and lets them be vetoed) so that
    /// the viewer can record undo steps.
    /// </summary>
    public abstract class Annotation : INotifyPropertyChanged
    {
        private Color color = Colors.Black;
        private Color fillColor = Colors.Transparent;
        private float opacity = 1;
        private bool isLocked;
        private RectF boundingBox;

        public event PropertyChangedEventHandler? PropertyChanged;

        internal event EventHandler<AnnotationPropertyChangingEventArgs>? PropertyChanging;

        /// <summary>
        /// Each instance gets a fresh GUID, so two annotations never share a name unless one is
        /// assigned.
        /// </summary>
        public string Name { get; set; } = Guid.NewGuid().ToString();

        public string Author { get; set; } = string.Empty;

        public string Subject { get; set; } = string.Empty;

        public int PageNumber { get; internal set; }

        public RectF BoundingBox
        {
            get => boundingBox;
            // Unlike Change, this notifies on every set, even with an equal value, and no
            // PropertyChanging handler can cancel it.
            internal set { var old = boundingBox; boundingBox = value; Notify(nameof(BoundingBox), old, value); }
        }

        public Color Color { get => color; set => Change(nameof(Color), ref color, value); }

        public Color FillColor { get => fillColor; set => Change(nameof(FillColor), ref fillColor, value); }

        /// <summary>
        /// Clamping happens before the equality check, so setting 1.5 when opacity is already 1
        /// changes nothing and raises nothing.
        /// </summary>
        public float Opacity { get => opacity; set => Change(nameof(Opacity), ref opacity, Math.Clamp(value, 0, 1)); }

        public bool IsLocked { get => isLocked; set => Change(nameof(IsLocked), ref isLocked, value); }

        internal bool IsSelected { get; set; }

        /// <summary>Size of the annotation; setting it keeps the position.</summary>
        internal SizeF Bounds
        {
            get => BoundingBox.Size;
            // X and Y are kept; only width and height change, and BoundingBox raises its own
            // notification.
            set => BoundingBox = new RectF(BoundingBox.X, BoundingBox.Y, value.Width, value.Height);
        }

        internal int ZOrder { get; set; }

        internal bool MarkAnnotationViewDirty { get; private set; }

        internal void SetMarkAnnotationViewDirty(bool value) => MarkAnnotationViewDirty = value;

        /// <summary>Sets the colour without raising a change (used when undoing).</summary>
        internal void SetColor(Color value) => color = value;

        /// <summary>
        /// Like SetColor, this skips the veto, PropertyChanged and the dirty flag.
        /// </summary>
        internal void SetFillColor(Color value) => fillColor = value;

        internal void SetOpacity(float value) => opacity = value;

        /// <summary>Changes a value unless a PropertyChanging handler cancels it; then raises PropertyChanged with old and new value.</summary>
        protected bool Change<T>(string name, ref T field, T value)
        {
            // Equal values return before PropertyChanging, so handlers only ever see real changes.
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            var changing = new AnnotationPropertyChangingEventArgs(name);
            PropertyChanging?.Invoke(this, changing);
            // The field is written only after every handler has had the chance to cancel.
            if (changing.CancelChange)
                return false;
            var old = field;
            field = value;
            Notify(name, old, value);
            return true;
        }

        protected void Notify(string name, object? oldValue, object? newValue)
        {
            // Set on every notification; it is cleared only through SetMarkAnnotationViewDirty.
            MarkAnnotationViewDirty = true;
            PropertyChanged?.Invoke(this, new AnnotationPropertyChangedEventArgs(name, oldValue, newValue));
        }
    }

    public abstract class ShapeAnnotation : Annotation
    {
        private float borderWidth = 1;

        public float BorderWidth { get => borderWidth; set => Change(nameof(BorderWidth), ref borderWidth, value); }

        internal void SetThickness(float value) => borderWidth = value;
    }

    public class SquareAnnotation : ShapeAnnotation
    {
        /// <summary>
        /// No handler can be attached yet, so setting BoundingBox here only marks the view dirty.
        /// </summary>
        public SquareAnnotation(RectF bounds, int pageNumber) { BoundingBox = bounds; PageNumber = pageNumber; }
    }

    public class CircleAnnotation : ShapeAnnotation
    {
        public CircleAnnotation(RectF bounds, int pageNumber) { BoundingBox = bounds; PageNumber = pageNumber; }
    }

    public class LineAnnotation : ShapeAnnotation
    {
        public LineAnnotation(PointF start, PointF end, int pageNumber)
        {
            // Layout is x1, y1, x2, y2; UpdateBounds relies on exactly these four entries.
            Points = new[] { start.X, start.Y, end.X, end.Y };
            PageNumber = pageNumber;
            UpdateBounds();
        }

        public LineEndingStyle LineEndingStyle { get; internal set; }

        internal float[] Points { get; set; }

        internal float[]? ChangingPoints { get; set; }

        internal RectF? ChangingBounds { get; set; }

        internal void UpdateBounds()
        {
            // Start (10,40) and end (30,20) give (10,20,20,20); a horizontal or vertical line gets
            // zero height or width.
            BoundingBox = new RectF(Math.Min(Points[0], Points[2]), Math.Min(Points[1], Points[3]), Math.Abs(Points[2] - Points[0]), Math.Abs(Points[3] - Points[1]));
        }
    }

    public class PolylineAnnotation : ShapeAnnotation
    {
        public PolylineAnnotation(List<PointF> points, int pageNumber) { Points = points; PageNumber = pageNumber; UpdateBounds(); }

        public List<PointF> Points { get; internal set; }

        internal List<PointF>? ChangingPoints { get; set; }

        internal RectF? ChangingBounds { get; set; }

        internal void UpdateBounds() => BoundingBox = PointBounds(Points);

        internal static RectF PointBounds(List<PointF> points)
        {
            // An empty list gives a zero rectangle instead of letting Min throw.
            if (points.Count == 0)
                return RectF.Zero;
            // Points (2,5) and (8,1) give (2,1,6,4).
            float minX = points.Min(p => p.X), minY = points.Min(p => p.Y);
            return new RectF(minX, minY, points.Max(p => p.X) - minX, points.Max(p => p.Y) - minY);
        }
    }

    public class PolygonAnnotation : ShapeAnnotation
    {
        public PolygonAnnotation(List<PointF> points, int pageNumber) { Points = points; PageNumber = pageNumber; UpdateBounds(); }

        public List<PointF> Points { get; internal set; }

        internal List<PointF>? ChangingPoints { get; set; }

        internal RectF? ChangingBounds { get; set; }

        internal void UpdateBounds() => BoundingBox = PolylineAnnotation.PointBounds(Points);
    }

    public class InkAnnotation : ShapeAnnotation
    {
        private List<List<float>> pointsCollection;

        public InkAnnotation(List<List<float>> points, int pageNumber)
        {
            pointsCollection = points;
            PageNumber = pageNumber;
            // With the default width of 1 and scale 1, each side grows by 0.5.
            UpdateBoundsWithThickness(BorderWidth, 1);
        }

        public List<List<float>> PointsCollection
        {
            get => pointsCollection;
            // Bounds are recomputed first, so the BoundingBox notification fires before the
            // PointsCollection one.
            set { var old = pointsCollection; pointsCollection = value; UpdateBoundsWithThickness(BorderWidth, 1); Notify(nameof(PointsCollection), old, value); }
        }

        internal InkState State { get; set; }

        internal bool CanTransformPoints { get; set; }

        /// <summary>
        /// This hides the base Bounds with a read-only version; code typed as Annotation still
        /// reaches the settable one.
        /// </summary>
        internal new RectF Bounds => BoundingBox;

        /// <summary>Bounds of all points, grown by half the stroke thickness on each side.</summary>
        internal void UpdateBoundsWithThickness(float thickness, float scale)
        {
            // Every stroke is flattened into one list, so each stroke must hold an even count for
            // x and y to keep alternating.
            var all = pointsCollection?.SelectMany(s => s).ToList() ?? new List<float>();
            var xs = all.Where((v, i) => i % 2 == 0).ToList();
            var ys = all.Where((v, i) => i % 2 == 1).ToList();
            // A null or empty collection leaves the previous bounds in place.
            if (xs.Count == 0 || ys.Count == 0)
                return;
            // Thickness 2, scale 1, x from 10 to 30 and y from 5 to 15 give (9,4,22,12).
            var half = thickness * scale / 2;
            BoundingBox = new RectF(xs.Min() - half, ys.Min() - half, xs.Max() - xs.Min() + 2 * half, ys.Max() - ys.Min() + 2 * half);
        }

        /// <summary>Scales and moves every point so the strokes fill the new bounds.</summary>
        internal void TransformInkPointsOnBoundsChange(RectF newBounds)
        {
            var old = BoundingBox;
            // A box with no width or height would divide by zero, so points and bounds stay
            // unchanged.
            if (old.Width <= 0 || old.Height <= 0)
                return;
            // Old width 20 and new width 40 give sx 2; a point 5 from the old left edge ends up 10
            // from the new one.
            float sx = newBounds.Width / old.Width, sy = newBounds.Height / old.Height;
            foreach (var stroke in pointsCollection)
                for (int i = 0; i + 1 < stroke.Count; i += 2)
                {
                    // The strokes are changed in place, so anyone else holding these lists sees
                    // the moved points.
                    stroke[i] = newBounds.X + (stroke[i] - old.X) * sx;
                    stroke[i + 1] = newBounds.Y + (stroke[i + 1] - old.Y) * sy;
                }
            // The bounds are replaced directly, not rebuilt from the points, so the thickness
            // padding is scaled along with them.
            BoundingBox = newBounds;
        }
    }

    public class FreeTextAnnotation : ShapeAnnotation
    {
        private string text;
        private double fontSize = 12;
        private Color borderColor = Colors.Transparent;

        public FreeTextAnnotation(string text, int pageNumber, RectF bounds) { this.text = text; PageNumber = pageNumber; BoundingBox = bounds; }

        public string Text { get => text; set => Change(nameof(Text), ref text, value); }

        public double FontSize { get => fontSize; set => Change(nameof(FontSize), ref fontSize, value); }

        public Color BorderColor { get => borderColor; set => Change(nameof(BorderColor), ref borderColor, value); }

        internal bool IsNewlyAdded { get; set; }
    }

    public class StickyNoteAnnotation : Annotation
    {
        private string text;

        public StickyNoteAnnotation(StickyNoteIcon icon, string text, PointF position, int pageNumber)
        {
            Icon = icon;
            this.text = text;
            PageNumber = pageNumber;
            var size = GetDefualtStickyNoteSize();
            // The position is the top-left corner; the size is always 24 by 24.
            BoundingBox = new RectF(position.X, position.Y, size.Width, size.Height);
        }

        public StickyNoteIcon Icon { get; set; }

        public string Text { get => text; set => Change(nameof(Text), ref text, value); }

        internal bool IsNewlyAdded { get; set; }

        internal SizeF GetDefualtStickyNoteSize() => new SizeF(24, 24);
    }

    public class StampAnnotation : Annotation
    {
        public StampAnnotation(StampType stampType, PointF position, int pageNumber)
        {
            StampType = stampType;
            PageNumber = pageNumber;
            // The position is the top-left corner of a fixed 130 by 40 box.
            BoundingBox = new RectF(position.X, position.Y, 130, 40);
        }

        public StampAnnotation(Stream stream, int pageNumber, RectF bounds)
        {
            // A custom stamp keeps StampType at its default value and takes its size from the
            // bounds it is given.
            Stream = stream;
            IsCustomStamp = true;
            PageNumber = pageNumber;
            BoundingBox = bounds;
        }

        public StampType StampType { get; }

        internal bool IsCustomStamp { get; }

        internal Stream? Stream { get; }

        internal View? View { get; set; }
    }

    public abstract class TextMarkupAnnotation : Annotation
    {
        protected TextMarkupAnnotation(int pageNumber, List<RectF> textBounds, RectF boundingBox)
        {
            PageNumber = pageNumber;
            TextBoundsCollection = textBounds;
            BoundingBox = boundingBox;
        }

        public List<RectF> TextBoundsCollection { get; }

        internal Syncfusion.Pdf.PdfPageRotateAngle Rotation { get; set; }
    }

    public class HighlightAnnotation : TextMarkupAnnotation
    {
        public HighlightAnnotation(int pageNumber, List<RectF> textBounds, RectF boundingBox) : base(pageNumber, textBounds, boundingBox) { }
    }

    public class UnderlineAnnotation : TextMarkupAnnotation
    {
        public UnderlineAnnotation(int pageNumber, List<RectF> textBounds, RectF boundingBox) : base(pageNumber, textBounds, boundingBox) { }
    }

    public class StrikeOutAnnotation : TextMarkupAnnotation
    {
        public StrikeOutAnnotation(int pageNumber, List<RectF> textBounds, RectF boundingBox) : base(pageNumber, textBounds, boundingBox) { }
    }

    public class SquigglyAnnotation : TextMarkupAnnotation
    {
        public SquigglyAnnotation(int pageNumber, List<RectF> textBounds, RectF boundingBox) : base(pageNumber, textBounds, boundingBox) { }
    }
}
