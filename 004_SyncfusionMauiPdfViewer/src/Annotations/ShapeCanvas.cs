/*
 * Turns one press-drag-release gesture into a square, circle, line or arrow shape. OnTouch stores
 * the clamped press point in drawPoints and updates the end point on each move, redrawing as it
 * goes. On release it converts both points to page units by dividing by the page size multiplier.
 * It then reads the stroke, width, opacity and fill from the settings entry for the current
 * annotationMode and raises drawing-completed with a new ShapeDrawableView. The IsPressed and
 * IsMoved flags carry the gesture across calls, so a press with no move creates nothing.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;

using Math = System.Math;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer.Annotations
{
    /// <summary>
    /// Represents a class for drawing shape annotations.
    /// </summary>
    internal class ShapeCanvas : AnnotationCanvas
    {
        /// <summary>
        /// Gets or sets the annotation type.
        /// </summary>
        private ShapeType annotationMode { get; set; }

        /// <summary>
        /// A collection of start xy and end xy points.
        /// </summary>
        private float[] drawPoints = new float[4];

        /// <summary>
        /// A collection of start xy and end xy points.
        /// </summary>
        private float[] arrowPoints = new float[4];

        /// <summary>
        /// A input settings instance.
        /// </summary>
        private AnnotationSettings? settings;

        /// <summary>
        /// The settings are read only when a gesture completes, and the branch for the active shape
        /// type reads only its own entry.
        /// </summary>
        public ShapeCanvas(AnnotationSettings? settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// Event triggers on touch events.
        /// </summary>
        /// <param name="e">The touch event arguments.</param>
        public override void OnTouch(PointerEventArgs e)
        {
            // Dividing by this multiplier turns view coordinates into the page units used for the
            // bounds and line points built on release.
            float value = (float)AnnotationConstants.PageSizeMultiplier;
            switch (e.Action)
            {
                case PointerActions.Pressed:
                    float startX = (float)e.TouchPoint.X;
                    float startY = (float)e.TouchPoint.Y;
                    // The two comparisons per axis clamp the point into the canvas: with Width 200
                    // and Height 250, a touch at (-5, 300) is stored as (0, 250).
                    startX = startX < Width ? startX : (float)Width;
                    startY = startY < Height ? startY : (float)Height;
                    startX = startX > 0 ? startX : 0;
                    startY = startY > 0 ? startY : 0;
                    drawPoints[0] = startX;
                    drawPoints[1] = startY;
                    IsPressed = true;
                    break;
                case PointerActions.Moved:
                    // Moves before a press are ignored, and each accepted move overwrites only the
                    // end point, so the shape spans the press point and the latest position.
                    if (IsPressed)
                    {
                        IsMoved = true;
                        float x = (float)e.TouchPoint.X;
                        float y = (float)e.TouchPoint.Y;
                        x = x < Width ? x : (float)Width;
                        y = y < Height ? y : (float)Height;
                        x = x > 0 ? x : 0;
                        y = y > 0 ? y : 0;
                        drawPoints[2] = x;
                        drawPoints[3] = y;
                        this.InvalidateDrawable();
                        // Drag-began is raised on every accepted move, not only the first one.
                        this.OnDragBegan(e);
                    }

                    break;
                case PointerActions.Released:
                case PointerActions.Cancelled:
                    // Requiring both flags means a tap without a drag produces no shape.
                    if (IsPressed && IsMoved)
                    {
                        Color strokeColor = AnnotationConstants.DefaultStrokeColor;
                        float borderWidth = AnnotationConstants.DefaultStrokeThickness;
                        float opacity = AnnotationConstants.DefaultOpacity;
                        Color fillColor = AnnotationConstants.DefaultFillColor;
                        // Min and max put the corners in order, so a drag up and to the left still
                        // gives a positive size: start (100, 80), end (40, 20) and a multiplier of
                        // 2 give left 20, top 10, right 50 and bottom 40.
                        float pdfLeft = Math.Min(drawPoints[0], drawPoints[2]) / value;
                        float pdfTop = Math.Min(drawPoints[1], drawPoints[3]) / value;
                        float pdfRight = Math.Max(drawPoints[0], drawPoints[2]) / value;
                        float pdfBottom = Math.Max(drawPoints[1], drawPoints[3]) / value;
                        float[] pdfDrawPoints = new float[] { drawPoints[0] / value, drawPoints[1] / value,
                drawPoints[2] / value, drawPoints[3] / value };

                        // Below logic consider the space occupied by the border.
                        Annotation? defaultAnnotation = null;
                        if (annotationMode == ShapeType.Square)
                        {
                            // The rectangle grows by the border width on every side, in page
                            // units: with a width of 2, the bounds above become (18, 8) to (52,
                            // 42), a 34 by 34 box.
                            pdfLeft -= settings!.Square!.BorderWidth;
                            pdfTop -= settings!.Square!.BorderWidth;
                            pdfRight += settings!.Square!.BorderWidth;
                            pdfBottom += settings!.Square!.BorderWidth;
                            var boundingBox = new RectF(pdfLeft, pdfTop, pdfRight - pdfLeft, pdfBottom - pdfTop);
                            defaultAnnotation = new SquareAnnotation(boundingBox, 0);

                            strokeColor = settings!.Square!.Color!;
                            borderWidth = settings!.Square!.BorderWidth!;
                            opacity = settings!.Square!.Opacity!;
                            fillColor = settings!.Square!.FillColor!;
                        }
                        else if (annotationMode == ShapeType.Circle)
                        {
                            pdfLeft -= settings!.Circle!.BorderWidth;
                            pdfTop -= settings!.Circle!.BorderWidth;
                            pdfRight += settings!.Circle!.BorderWidth;
                            pdfBottom += settings!.Circle!.BorderWidth;
                            var boundingBox = new RectF(pdfLeft, pdfTop, pdfRight - pdfLeft, pdfBottom - pdfTop);
                            defaultAnnotation = new CircleAnnotation(boundingBox, 0);
                            
                            strokeColor = settings!.Circle!.Color!;
                            borderWidth = settings!.Circle!.BorderWidth!;
                            opacity = settings!.Circle!.Opacity!;
                            fillColor = settings!.Circle!.FillColor!;
                        }
                        else if (annotationMode == ShapeType.Line)
                        {
                            // Lines use the raw start and end points rather than the ordered
                            // bounds, so the drag direction is kept, and the fill stays at its
                            // default.
                            defaultAnnotation = new LineAnnotation(new PointF(pdfDrawPoints[0], pdfDrawPoints[1]), new PointF(pdfDrawPoints[2], pdfDrawPoints[3]), 0);
                            strokeColor = settings!.Line!.Color!;
                            borderWidth = settings!.Line!.BorderWidth!;
                            opacity = settings!.Line!.Opacity!;
                        }

                        else if (annotationMode == ShapeType.Arrow)
                        {
                            // An arrow is the same line annotation with an open line ending.
                            defaultAnnotation = new LineAnnotation(new PointF(pdfDrawPoints[0], pdfDrawPoints[1]), new PointF(pdfDrawPoints[2], pdfDrawPoints[3]), 0) { LineEndingStyle = LineEndingStyle.Open };
                            strokeColor = settings!.Arrow!.Color!;
                            borderWidth = settings!.Arrow!.BorderWidth!;
                            opacity = settings!.Arrow!.Opacity!;
                        }
                        // The view is built only from the mode and style values. The annotation
                        // serves here as the test that the mode matched one of the four shapes; if
                        // none matched, no drawing-completed event is raised.
                        if (defaultAnnotation != null)
                        {
                            ShapeDrawableView shapeView = new ShapeDrawableView(annotationMode, borderWidth, opacity, strokeColor, fillColor);
                            AnnotationViewEventArgs viewEventArgs = new AnnotationViewEventArgs(shapeView);
                            this.OnDrawingCompleted(viewEventArgs);
                        }

                        // The redraw and drag-ended still happen when no shape type matched.
                        this.InvalidateDrawable();
                        this.OnDragEnded(e);
                    }
                    // Both flags are reset on every release or cancel, whether or not a shape was
                    // made, so the next press starts a fresh gesture.
                    IsPressed = IsMoved = false;
                    break;
            }
        }
    }
}
