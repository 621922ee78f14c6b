using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.PdfViewer.Annotations;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    internal class SquareAnnotationView : ShapeAnnotationView
    {
        internal SquareAnnotationView(SquareAnnotation annotation, AnnotationSettings settings) : base(annotation, ShapeType.Square, settings) { }
    }

    internal class CircleAnnotationView : ShapeAnnotationView
    {
        internal CircleAnnotationView(CircleAnnotation annotation, AnnotationSettings settings) : base(annotation, ShapeType.Circle, settings) { }
    }

    internal class LineAnnotationView : ShapeAnnotationView
    {
        internal LineAnnotationView(LineAnnotation annotation, ShapeType shapeType, AnnotationSettings settings) : base(annotation, shapeType, settings) { }
    }

    internal class PolylineAnnotationView : ShapeAnnotationView
    {
        internal PolylineAnnotationView(PolylineAnnotation annotation, AnnotationSettings settings) : base(annotation, ShapeType.PolyLine, settings) { }
    }

    internal class PolygonAnnotationView : ShapeAnnotationView
    {
        internal PolygonAnnotationView(PolygonAnnotation annotation, AnnotationSettings settings) : base(annotation, ShapeType.Polygon, settings) { }
    }

    /// <summary>A sticky note: its icon on the page.</summary>
    internal class StickyNoteAnnotationView : StickyNoteView, IAnnotationView
    {
        internal StickyNoteAnnotationView(StickyNoteAnnotation annotation, AnnotationSettings settings)
        {
            Annotation = annotation;
            Children.Add(GetStickyNoteView(annotation));
        }

        public Annotation? Annotation { get; set; }

        public void SetAutomationId() => AutomationId = "StickyNote_" + Annotation?.Name;

        internal View GetStickyNoteView(StickyNoteAnnotation annotation)
        {
            var grid = new Grid { BackgroundColor = annotation.Color.WithAlpha(annotation.Opacity) };
            grid.Add(new Label { Text = annotation.Icon.ToString()[..1], HorizontalOptions = LayoutOptions.Center, VerticalOptions = LayoutOptions.Center });
            return grid;
        }
    }

    /// <summary>A free-text box: a border holding the text label (or an editor while editing).</summary>
    internal class FreeTextAnnotationView : FreeTextView, IAnnotationView
    {
        private readonly ViewportManager viewportManager;

        internal FreeTextAnnotationView(FreeTextAnnotation annotation, AnnotationSettings settings, ViewportManager viewportManager)
        {
            Annotation = annotation;
            this.viewportManager = viewportManager;
            Children.Add(new Border
            {
                Stroke = annotation.BorderColor,
                StrokeThickness = annotation.BorderWidth,
                BackgroundColor = annotation.FillColor,
                Content = GetLabel(annotation.Text, annotation.FontSize * AnnotationConstants.PageSizeMultiplier, null, annotation.Color),
            });
        }

        public Annotation? Annotation { get; set; }

        public void SetAutomationId() => AutomationId = "FreeText_" + Annotation?.Name;

        internal Label GetLabel(string text, double fontSize, string? fontFamily, Color color)
            => new Label { Text = text, FontSize = fontSize, FontFamily = fontFamily, TextColor = color, LineBreakMode = LineBreakMode.WordWrap };

        /// <summary>Bounds that fit the text: the current position, grown to the text's measured size.</summary>
        internal RectF GetConstraintTextBounds(View textView)
        {
            var size = textView.Measure(double.PositiveInfinity, double.PositiveInfinity);
            var b = AbsoluteLayout.GetLayoutBounds(this);
            return new RectF((float)b.X, (float)b.Y, (float)Math.Max(b.Width, size.Width), (float)Math.Max(b.Height, size.Height));
        }

        internal void SetBoundsSilently(RectF bounds) => AbsoluteLayout.SetLayoutBounds(this, bounds);
    }

    /// <summary>Draws a new ink stroke from pointer input and hands it over as an ink annotation.</summary>
    internal class InkCanvasExt : AnnotationCanvas
    {
        private readonly AnnotationSettings settings;
        private readonly InkAnnotation? unconfirmedInk;
        private List<float>? stroke;

        internal InkCanvasExt(AnnotationSettings settings, InkAnnotation? unconfirmedInk)
        {
            this.settings = settings;
            this.unconfirmedInk = unconfirmedInk;
        }

        internal event EventHandler<AnnotationEventArgs>? AnnotationDrawingCompleted;

        public override void OnTouch(PointerEventArgs e)
        {
            var m = (float)AnnotationConstants.PageSizeMultiplier;
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    stroke = new List<float> { (float)e.TouchPoint.X / m, (float)e.TouchPoint.Y / m };
                    IsPressed = true;
                    break;
                case PointerActions.Moved when stroke != null:
                    stroke.Add((float)e.TouchPoint.X / m);
                    stroke.Add((float)e.TouchPoint.Y / m);
                    IsMoved = true;
                    InvalidateDrawable();
                    break;
                case PointerActions.Released when stroke != null:
                    var ink = new InkAnnotation(new List<List<float>> { stroke }, 0)
                    {
                        Color = settings.Ink.Color,
                        BorderWidth = settings.Ink.BorderWidth,
                        Opacity = settings.Ink.Opacity,
                    };
                    ink.State = InkState.Wet;
                    stroke = null;
                    IsPressed = IsMoved = false;
                    AnnotationDrawingCompleted?.Invoke(this, new AnnotationEventArgs(ink));
                    break;
                default:
                    stroke = null;
                    IsPressed = IsMoved = false;
                    break;
            }
        }

        internal void Reset() { stroke = null; IsPressed = IsMoved = false; InvalidateDrawable(); }
    }

    /// <summary>Turns the shape the base canvas has drawn into a shape annotation.</summary>
    internal class ShapeCanvasExt : ShapeCanvas
    {
        private readonly AnnotationSettings settings;
        private readonly ShapeType shapeType;
        private Point start;

        internal ShapeCanvasExt(AnnotationSettings settings, ShapeType shapeType) : base(settings)
        {
            this.settings = settings;
            this.shapeType = shapeType;
            DragEnded += OnDragEnded;
        }

        internal event EventHandler<AnnotationEventArgs>? AnnotationDrawingCompleted;

        public override void OnTouch(PointerEventArgs e)
        {
            if (e.Action == PointerActions.Pressed)
                start = e.TouchPoint;
            base.OnTouch(e);
        }

        private void OnDragEnded(object? sender, PointerEventArgs e)
        {
            var m = (float)AnnotationConstants.PageSizeMultiplier;
            var a = new PointF((float)start.X / m, (float)start.Y / m);
            var b = new PointF((float)e.TouchPoint.X / m, (float)e.TouchPoint.Y / m);
            var bounds = new RectF(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Abs(b.X - a.X), Math.Abs(b.Y - a.Y));
            ShapeAnnotation annotation;
            ShapeAnnotationSettings kind;
            switch (shapeType)
            {
                case ShapeType.Square: annotation = new SquareAnnotation(bounds, 0); kind = settings.Square; break;
                case ShapeType.Circle: annotation = new CircleAnnotation(bounds, 0); kind = settings.Circle; break;
                case ShapeType.Arrow: annotation = new LineAnnotation(a, b, 0) { LineEndingStyle = LineEndingStyle.Open }; kind = settings.Arrow; break;
                case ShapeType.Polygon: annotation = new PolygonAnnotation(new List<PointF> { a, new PointF(b.X, a.Y), b }, 0); kind = settings.Polygon; break;
                case ShapeType.PolyLine: annotation = new PolylineAnnotation(new List<PointF> { a, b }, 0); kind = settings.Polyline; break;
                default: annotation = new LineAnnotation(a, b, 0); kind = settings.Line; break;
            }
            annotation.Color = kind.Color;
            annotation.FillColor = kind.FillColor;
            annotation.BorderWidth = kind.BorderWidth;
            annotation.Opacity = kind.Opacity;
            AnnotationDrawingCompleted?.Invoke(this, new AnnotationEventArgs(annotation));
        }
    }

    /// <summary>Base of the on-page views of form field widgets.</summary>
    internal class FormWidgetView : ContentView
    {
        internal FormWidgetView(FormWidget widget)
        {
            Widget = widget;
            BackgroundColor = widget.BackColor;
        }

        internal FormWidget Widget { get; }

        internal virtual void OnTap(Point point) { }
    }

    internal class TextBoxWidgetView : FormWidgetView
    {
        private readonly Entry entry = new Entry();

        internal TextBoxWidgetView(FormWidget widget) : base(widget)
        {
            if (widget.Field is TextFormField field)
            {
                entry.Text = field.Text;
                entry.IsReadOnly = field.ReadOnly;
                entry.TextChanged += (s, e) => field.Text = e.NewTextValue;
            }
            Content = entry;
        }

        internal override void OnTap(Point point) => entry.Focus();

        internal void RemoveFocus() => entry.Unfocus();
    }

    internal class CheckboxWidgetView : FormWidgetView
    {
        internal CheckboxWidgetView(FormWidget widget) : base(widget) { }

        internal override void OnTap(Point point)
        {
            if (Widget.Field is CheckboxFormField field && !field.ReadOnly)
                field.IsChecked = !field.IsChecked;
        }
    }

    internal class RadioButtonWidgetView : FormWidgetView
    {
        internal RadioButtonWidgetView(RadioButtonWidget widget) : base(widget) { }

        internal override void OnTap(Point point)
        {
            if (Widget.Field is RadioButtonFormField field && Widget is RadioButtonWidget radio && !field.ReadOnly)
                field.SelectedItem = radio.Value;
        }
    }

    internal class ComboBoxWidgetView : FormWidgetView
    {
        internal ComboBoxWidgetView(FormWidget widget) : base(widget) { }

        internal bool IsInEditMode { get; set; }

        internal override void OnTap(Point point) => IsInEditMode = !IsInEditMode;
    }

    internal class ListBoxWidgetView : FormWidgetView
    {
        internal ListBoxWidgetView(FormWidget widget) : base(widget) { }

        internal bool IsInEditMode { get; set; }

        internal override void OnTap(Point point) => IsInEditMode = true;
    }

    internal class SignatureWidgetView : FormWidgetView
    {
        internal SignatureWidgetView(FormWidget widget) : base(widget) { }
    }

    internal class ButtonItemView : FormWidgetView
    {
        internal ButtonItemView(FormWidget widget) : base(widget) { }
    }

    /// <summary>The drop-down list of a combo box field.</summary>
    internal class ComboBoxListView : ContentView { }

    /// <summary>Base of the tappable areas laid over a page (links).</summary>
    internal class InteractiveElement : ContentView { }
}
