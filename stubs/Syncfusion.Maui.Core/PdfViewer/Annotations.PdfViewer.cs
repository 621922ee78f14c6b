// Stands in for Syncfusion.Maui.Core.Annotations as the PDF viewer uses it: the annotation views (each a layout
// that draws its shape through a GraphicsView), the drawing canvases and the container that selects, moves and
// erases annotation views of a page.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.Core.Annotations
{
    public enum ShapeType { Line, Arrow, Square, Circle, Polygon, PolyLine }

    public class AnnotationViewEventArgs : EventArgs
    {
        public AnnotationViewEventArgs(InteractiveGraphicsView view) { View = view; }
        public InteractiveGraphicsView View { get; }
    }

    /// <summary>A view of one annotation: a layout whose drawable is redrawn on InvalidateDrawable.</summary>
    public class InteractiveGraphicsView : AbsoluteLayout
    {
        /// <summary>
        /// No drawable is set, so nothing is drawn. Syncfusion's view draws its annotation here.
        /// </summary>
        internal GraphicsView Canvas { get; } = new GraphicsView();

        public InteractiveGraphicsView() { Children.Add(Canvas); AbsoluteLayout.SetLayoutFlags(Canvas, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.SizeProportional); AbsoluteLayout.SetLayoutBounds(Canvas, new Rect(0, 0, 1, 1)); }

        internal virtual int OriginalZIndex => 0;
        internal virtual Color SelectorColor => Colors.Blue;
        internal new virtual float Opacity => (float)base.Opacity;
        internal bool IsSelected { get; set; }
        public void InvalidateDrawable() => Canvas.Invalidate();
    }

    public class InkDrawableView : InteractiveGraphicsView
    {
        /// <summary>
        /// The thickness, opacity and colour are ignored here. Syncfusion's view draws with them.
        /// </summary>
        public InkDrawableView(float thickness, float opacity, Color color) { }
        internal virtual Color StrokeColor => Colors.Black;
        internal virtual float StrokeThickness => 1;
        internal Rect InitialBounds { get; set; }
        internal List<List<float>> PointsCollection { get; private set; } = new List<List<float>>();
        internal void SetPointsCollection(List<List<float>> points) { PointsCollection = points; InvalidateDrawable(); }
    }

    public class ShapeDrawableView : InteractiveGraphicsView
    {
        /// <summary>
        /// Only the shape type is kept, and the thickness, opacity and colours are ignored, unlike
        /// Syncfusion's view.
        /// </summary>
        public ShapeDrawableView(ShapeType shapeType, float thickness, float opacity, Color strokeColor, Color fillColor) { ShapeType = shapeType; }
        internal ShapeType ShapeType { get; }
        internal virtual Color StrokeColor => Colors.Black;
        internal virtual Color FillColor => Colors.Transparent;
        internal virtual float StrokeThickness => 1;
        internal virtual float PageMultiplier => 1;
        internal float[] LinePoints { get; set; }
        internal List<PointF> PolylinePoints { get; set; }
    }

    public class StampView : InteractiveGraphicsView
    {
        /// <summary>
        /// The opacity is ignored here, unlike Syncfusion's stamp.
        /// </summary>
        public StampView(float opacity) { }
        internal virtual float PageMultiplier => 1;
    }

    public class TextMarkupView : InteractiveGraphicsView { }

    public class FreeTextView : InteractiveGraphicsView { }

    public class StickyNoteView : InteractiveGraphicsView { }

    /// <summary>The eraser circle shown while erasing ink.</summary>
    public class InkEraserView : GraphicsView
    {
        public InkEraserView(float thickness) { Thickness = thickness; }
        public float Thickness { get; set; }
        public void InvalidateDrawable() => Invalidate();
    }

    /// <summary>A canvas that takes pointer input to draw a new annotation.</summary>
    public class AnnotationCanvas : GraphicsView, ITouchListener
    {
        public event EventHandler<AnnotationViewEventArgs> DrawingCompleted;
        public event EventHandler<PointerEventArgs> DragBegan;
        public event EventHandler<PointerEventArgs> DragEnded;

        public AnnotationCanvas() { this.AddTouchListener(this); }

        internal bool IsPressed { get; set; }
        internal bool IsMoved { get; set; }

        /// <summary>
        /// This body is empty, so no touch draws anything. Syncfusion's canvas draws the annotation
        /// and raises these events from the touches.
        /// </summary>
        public virtual void OnTouch(PointerEventArgs e) { }
        public void InvalidateDrawable() => Invalidate();
        internal void OnDrawingCompleted(AnnotationViewEventArgs e) => DrawingCompleted?.Invoke(this, e);
        internal void OnDragBegan(PointerEventArgs e) => DragBegan?.Invoke(this, e);
        internal void OnDragEnded(PointerEventArgs e) => DragEnded?.Invoke(this, e);
    }

    /// <summary>Holds the annotation views of a page; selects, moves and erases them.</summary>
    public class AnnotationContainer : AbsoluteLayout, ITouchListener
    {
        private Point? pressedPoint;

        public AnnotationContainer()
        {
            Children = new ViewChildren(base.Children);
            this.AddTouchListener(this);
        }

        /// <summary>The child views (as views, so their bounds can be read), kept in step with the layout's children.</summary>
        internal new ViewChildren Children { get; }

        internal class ViewChildren : System.Collections.ObjectModel.Collection<View>
        {
            private readonly IList<IView> layoutChildren;

            internal ViewChildren(IList<IView> layoutChildren) { this.layoutChildren = layoutChildren; }

            protected override void InsertItem(int index, View item) { base.InsertItem(index, item); layoutChildren.Insert(index, item); }

            protected override void RemoveItem(int index) { base.RemoveItem(index); layoutChildren.RemoveAt(index); }

            protected override void SetItem(int index, View item) { base.SetItem(index, item); layoutChildren[index] = item; }

            protected override void ClearItems() { base.ClearItems(); layoutChildren.Clear(); }
        }

        internal InteractiveGraphicsView SelectedAnnotationView { get; private set; }
        internal InkEraserView InkEraserView { get; private set; }
        internal bool IsDrawingModeOn { get; set; }

        internal virtual bool IsZooming => false;
        internal virtual double PageSizeMultiplier => 1;
        internal virtual float ZoomFactor => 1;
        internal virtual bool CanMoveSelectedAnnotation => true;
        internal virtual bool CanResizeSelectedAnnotation => true;
        internal virtual Size AnnotationMaxSize => new Size(double.MaxValue, double.MaxValue);
        internal virtual Size AnnotationMinimumSize => new Size(1, 1);

        internal virtual bool CanEraseInkView(InteractiveGraphicsView inkView) => true;

        /// <summary>A view can be selected when the scaled point falls inside its bounds.</summary>
        internal virtual bool CanSelectAnnotationOnTap(IView annotationView, Point scaledPoint)
            => annotationView is View view && GetUnscalableBounds(view.Bounds).Contains(scaledPoint);

        internal virtual RectF GetSelectedAnnotationBounds() => SelectedAnnotationView == null ? RectF.Zero : GetAnnotationBounds(SelectedAnnotationView);

        /// <summary>Selects the topmost annotation view under the tap; returns whether one was selected.</summary>
        internal virtual bool OnTapToSelect(TapEventArgs e)
        {
            var point = new Point(e.TapPoint.X / ZoomFactor, e.TapPoint.Y / ZoomFactor);
            var hit = Children.OfType<InteractiveGraphicsView>().Reverse().FirstOrDefault(v => CanSelectAnnotationOnTap(v, point));
            if (hit != null)
            {
                Select(hit, true);
                return true;
            }
            if (SelectedAnnotationView != null)
                Deselect(SelectedAnnotationView);
            return false;
        }

        /// <summary>Moves the selected view by the drag distance while it may be moved.</summary>
        public virtual void OnTouch(PointerEventArgs e)
        {
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    pressedPoint = e.TouchPoint;
                    break;
                case PointerActions.Moved:
                    // Only moving is done here. Syncfusion's container also resizes the selected
                    // view, which this stub never does.
                    if (pressedPoint.HasValue && SelectedAnnotationView != null && CanMoveSelectedAnnotation && !IsDrawingModeOn)
                    {
                        var bounds = AbsoluteLayout.GetLayoutBounds(SelectedAnnotationView);
                        bounds.X += (e.TouchPoint.X - pressedPoint.Value.X) / ZoomFactor;
                        bounds.Y += (e.TouchPoint.Y - pressedPoint.Value.Y) / ZoomFactor;
                        AbsoluteLayout.SetLayoutBounds(SelectedAnnotationView, bounds);
                        pressedPoint = e.TouchPoint;
                    }
                    break;
                default:
                    pressedPoint = null;
                    break;
            }
        }

        internal void AddAnnotationView(InteractiveGraphicsView view, RectF bounds, int zIndex)
        {
            if (view == null)
                return;
            AbsoluteLayout.SetLayoutBounds(view, bounds);
            view.ZIndex = zIndex;
            if (!Children.Contains(view))
                Children.Add(view);
        }

        internal void OnAnnotationViewAdded(InteractiveGraphicsView view) => view?.InvalidateDrawable();

        internal void Select(InteractiveGraphicsView view, bool raise)
        {
            if (view == null)
                return;
            if (SelectedAnnotationView != null && SelectedAnnotationView != view)
                SelectedAnnotationView.IsSelected = false;
            SelectedAnnotationView = view;
            view.IsSelected = true;
            view.InvalidateDrawable();
        }

        internal void Deselect(InteractiveGraphicsView view)
        {
            if (view == null)
                return;
            view.IsSelected = false;
            if (SelectedAnnotationView == view)
                SelectedAnnotationView = null;
            view.InvalidateDrawable();
        }

        internal RectF GetAnnotationBounds(View view)
        {
            var b = AbsoluteLayout.GetLayoutBounds(view);
            return new RectF((float)b.X, (float)b.Y, (float)b.Width, (float)b.Height);
        }

        /// <summary>Bounds in page units, undoing the zoom.</summary>
        internal RectF GetUnscalableBounds(Rect bounds)
        {
            var z = ZoomFactor <= 0 ? 1 : ZoomFactor;
            return new RectF((float)(bounds.X / z), (float)(bounds.Y / z), (float)(bounds.Width / z), (float)(bounds.Height / z));
        }

        internal void AddInkEraserView(float thickness)
        {
            if (InkEraserView == null)
            {
                InkEraserView = new InkEraserView(thickness) { InputTransparent = true };
                Children.Add(InkEraserView);
            }
            InkEraserView.Thickness = thickness;
        }

        internal void RemoveInkEraserView()
        {
            if (InkEraserView != null)
                Children.Remove(InkEraserView);
            InkEraserView = null;
        }

        /// <summary>
        /// Removes the points of the ink view (view units) that lie within the eraser circle; returns the strokes
        /// left, in page units.
        /// </summary>
        internal List<List<float>> EraseInkPoints(PointF point, InkDrawableView inkView, float thickness)
        {
            var radius = thickness / 2;
            var left = new List<List<float>>();
            foreach (var stroke in inkView.PointsCollection)
            {
                var kept = new List<float>();
                for (int i = 0; i + 1 < stroke.Count; i += 2)
                {
                    var dx = stroke[i] - point.X;
                    var dy = stroke[i + 1] - point.Y;
                    if (dx * dx + dy * dy > radius * radius)
                    {
                        kept.Add(stroke[i]);
                        kept.Add(stroke[i + 1]);
                    }
                }
                if (kept.Count > 0)
                    left.Add(kept);
            }
            inkView.SetPointsCollection(left);
            var m = (float)(PageSizeMultiplier <= 0 ? 1 : PageSizeMultiplier);
            return left.Select(s => s.Select(v => v / m).ToList()).ToList();
        }
    }
}
