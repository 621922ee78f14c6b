/*
 * Hosts the annotation views and form-field views of one PDF page inside an absolute layout and
 * converts page coordinates into layout bounds by scaling with
 * AnnotationConstants.PageSizeMultiplier and padding for the selection border. An annotation gets
 * a view through AddAnnotation, either directly or when a drawing canvas created by
 * StartDrawingAnnotation (chosen by SetAnnotationMode) raises its completion event. Later property
 * changes arrive as a property name at UpdateAnnotationView, which adjusts the matching child
 * found by GetAnnotationView. Taps run through OnTapToSelect in a fixed order: leave free text
 * editing, let the parent PdfPageView handle the tap, try base selection, then route the tap to a
 * form widget. The annotationMode, annotationCanvas and selectedFreeTextView fields carry state
 * between these calls, and view additions are posted through DispatcherUtils.Dispatch.
 */
#nullable disable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Internals;
using PointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the container that holds annotation views for a page in the PDF document.
    /// </summary>
    internal class AnnotationContainerExt : AnnotationContainer, ILongPressGestureListener, IDoubleTapGestureListener
    {
        /// <summary>
        /// Holds the point of the last long press.
        /// </summary>
        private Point longPressedPoint = Point.Zero;

        /// <summary>
        /// Indicates the current annotation mode of the container.
        /// </summary>
        private AnnotationMode annotationMode;

        /// <summary>
        /// Holds the reference of the annotation canvas view associated with the container.
        /// </summary>
        private AnnotationCanvas? annotationCanvas;

        /// <summary>
        /// Holds the reference of the viewport manager.
        /// </summary>
        private ViewportManager? viewportManager;

        /// <summary>
        /// Represents the free text view that is currently selected.
        /// </summary>
        internal InteractiveGraphicsView? selectedFreeTextView = null;

        /// <summary>
        /// Only the page number and settings are stored here; a free text annotation gets no view
        /// until AssignViewportManager has supplied a viewport manager.
        /// </summary>
        internal AnnotationContainerExt(int pageNumber, AnnotationSettings settings)
        {
            // Each drawing-completed handler stamps this number onto newly drawn annotations, so
            // it must match the page this container sits on.
            this.PageNumber = pageNumber;
            // The settings feed every annotation view and canvas created here, plus the
            // edit-permission checks and minimum sizes.
            this.settings = settings;
        }

        /// <summary>
        /// Occurs when the annotation container is tapped.
        /// </summary>
        internal event EventHandler<TapEventArgs>? Tapped;

        /// <summary>
        /// Occurs when the annotation container is touched.
        /// </summary>
        internal event EventHandler<PointerEventArgs> Touched;

        /// <summary>
        /// Gets a value indicating whether the page of the current annotation is zooming.
        /// </summary>
        internal override bool IsZooming => (Parent as PdfPageView).IsZoomStarted;

        /// <summary>
        /// Gets the pagesize multiplier.
        /// </summary>
        internal override double PageSizeMultiplier
        {
            // This multiplier converts page coordinates into layout units in every bounds, point
            // and font-size calculation in this class, so all of them change together if it
            // changes.
            get { return AnnotationConstants.PageSizeMultiplier; }
        }

        /// <summary>
        /// Gets an indication whether a selected annotation can be moved.
        /// </summary>
        internal override bool CanMoveSelectedAnnotation
        {
            // With no selected view, or a selected view without an annotation, moving is allowed;
            // otherwise the annotation type and the edit permission in the settings decide.
            get
            {
                // The pattern match also guards against a selected view that is not an
                // IAnnotationView, which falls through to true.
                if (SelectedAnnotationView is IAnnotationView selectedView && selectedView.Annotation != null)
                {
                    var annotation = selectedView.Annotation;
                    // The four text markup kinds follow text runs, so they can never be moved,
                    // whatever their edit permission.
                    if ((annotation is HighlightAnnotation) || (annotation is StrikeOutAnnotation) || (annotation is UnderlineAnnotation) || (annotation is SquigglyAnnotation))
                    {
                        return false;
                    }

                    // For every other type the permission check in AnnotationSettings has the
                    // final say.
                    return settings.CanEdit(annotation);
                }

                // With nothing selected there is nothing to forbid, so the default is permissive.
                return true;
            }
        }

        /// <summary>
        /// Gets an indication whether a selected annotation can be resized.
        /// </summary>
        internal override bool CanResizeSelectedAnnotation
        {
            // Sticky notes are the only annotations that cannot be resized; text markup is not
            // blocked here, unlike in CanMoveSelectedAnnotation.
            get
            {
                if (SelectedAnnotationView is IAnnotationView selectedView && selectedView.Annotation != null)
                {
                    var annotation = selectedView.Annotation;
                    // A sticky note keeps the size returned by GetDefualtStickyNoteSize, which is
                    // reapplied in the Icon branch of UpdateAnnotationView.
                    if (annotation is StickyNoteAnnotation)
                    {
                        return false;
                    }

                    return true;
                }

                // With no selection or no annotation, resizing is allowed.
                return true;
            }
        }

        /// <summary>
        /// Gets the zoom factor.
        /// </summary>
        internal override float ZoomFactor
        {
            // The value is narrowed to float; tap points in OnTapToSelect are divided by it, and
            // AddAnnotation scales sticky notes by its reciprocal.
            get { return (float)AnnotationConstants.ZoomFactor; }
        }

        /// <summary>
        /// Gets maximum size of the annotation.
        /// </summary>
        internal override Size AnnotationMaxSize
        {
            // The maximum is a single constant shared by every annotation type, unlike the
            // per-type minimum below.
            get { return AnnotationConstants.DefaultMaximumSize; }
        }

        /// <summary>
        /// Gets minimum size of the annotation.
        /// </summary>
        internal override Size AnnotationMinimumSize
        {
            // The minimum comes from the settings entry for the selected annotation's type, so a
            // resize cannot shrink a shape below what the user configured for that type.
            get
            {
                // With no selection this falls straight through to the default minimum.
                if (SelectedAnnotationView is IAnnotationView selectedView && selectedView.Annotation != null)
                {
                    var annotation = selectedView.Annotation;
                    if (annotation is SquareAnnotation)
                    {
                        return settings.Square.MinimumSize;
                    }
                    else if (annotation is LineAnnotation lineAnnotation)
                    {
                        // A line with LineEndingStyle.None uses the Line settings and any other
                        // ending uses the Arrow settings, the same split AddAnnotation uses to
                        // pick the ShapeType.
                        if (lineAnnotation.LineEndingStyle == LineEndingStyle.None)
                        {
                            return settings.Line.MinimumSize;
                        }
                        else
                        {
                            return settings.Arrow.MinimumSize;
                        }
                    }
                    else if (annotation is CircleAnnotation)
                    {
                        return settings.Circle.MinimumSize;
                    }
                    else if (annotation is InkAnnotation)
                    {
                        return settings.Ink.MinimumSize;
                    }
                    else if (annotation is StampAnnotation)
                    {
                        return settings.Stamp.MinimumSize;
                    }
                }

                // Polylines, polygons, text markup, sticky notes, free text and any other type get
                // the default minimum.
                return AnnotationConstants.DefaultMinimumSize;
            }
        }

        /// <summary>
        /// Set once by the constructor and read by the view factories, the canvases, the
        /// minimum-size lookup and the permission checks.
        /// </summary>
        private AnnotationSettings settings
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the page number.
        /// </summary>
        internal int PageNumber { get; set; }

        /// <summary>
        /// Assigns viewport manager to the annotation container.
        /// </summary>
        /// <param name="manager">Specifies viewport manager.</param>
        internal void AssignViewportManager(ViewportManager manager)
        {
            // Must be called before free text annotations are added, because AddAnnotation skips a
            // FreeTextAnnotation while this is null.
            this.viewportManager = manager;
        }

        /// <summary>
        /// Maps the field type behind a widget to its view class; a field type not listed here
        /// yields null, and AddFormWidget then adds nothing.
        /// </summary>
        private FormWidgetView? GetFormWidgetView(FormWidget formItem)
        {
            FormWidgetView? formItemView = null;
            if (formItem.Field is TextFormField)
            {
                formItemView = new TextBoxWidgetView(formItem);
            }
            else if (formItem.Field is ComboBoxFormField)
            {
                formItemView = new ComboBoxWidgetView(formItem);
            }
            else if (formItem.Field is RadioButtonFormField)
            {
                // A radio button field gets a view only when the widget itself is a
                // RadioButtonWidget, because that view's constructor needs the derived type.
                if (formItem is RadioButtonWidget item)
                    formItemView = new RadioButtonWidgetView(item);
            }
            else if (formItem.Field is CheckboxFormField)
            {
                formItemView = new CheckboxWidgetView(formItem);
            }
            else if (formItem.Field is ListBoxFormField)
            {
                formItemView = new ListBoxWidgetView(formItem);
            }
            else if (formItem.Field is SignatureFormField)
            {
                formItemView = new SignatureWidgetView(formItem);
            }
            else if (formItem.Field is ButtonFormField)
            {
                formItemView = new ButtonItemView(formItem);
            }

            return formItemView;
        }

        /// <summary>
        /// Gets height of ComboBox ListView based on item count.
        /// </summary>
        /// <param name="comboBoxField">comboBox form field.</param>
        /// <returns>ListView height in float.</returns>
        private float GetComboBoxListViewHeight(ComboBoxFormField comboBoxField)
        {
            // The list asks for 25 units per item, so a combo box with 4 items asks for 100, and
            // any total above MaxComboBoxListViewHeight is clamped to it.
            float height = comboBoxField.Items.Count() * 25;
            if (height > FormConstants.MaxComboBoxListViewHeight)
            {
                // Set maximum height.
                height = FormConstants.MaxComboBoxListViewHeight;
            }

            return height;
        }

        /// <summary>
        /// Gets the bounds of Combobox's listView based on its field and bounds.
        /// </summary>
        /// <param name="field">Combobox form field.</param>
        /// <param name="uiBounds">Combobox uiBounds.</param>
        /// <returns>Rect of new listView bounds.</returns>
        private Rect GetComboBoxListViewBounds(FormField field, Rect uiBounds)
        {
            // Returns Rect.Zero for any field that is not a combo box, so callers comparing
            // against these bounds will match nothing for other fields.
            var viewBounds = Rect.Zero;
            if (field is ComboBoxFormField comboBoxField)
            {
                var listViewHeight = this.GetComboBoxListViewHeight(comboBoxField);
                // By default the drop-down list opens directly beneath the combo box, sharing its
                // X and width.
                viewBounds = new Rect(uiBounds.X, uiBounds.Y + uiBounds.Height, uiBounds.Width, listViewHeight);
                if (this.Parent is PdfPageView pageView)
                {
                    // The list flips above the box only when the space left below the box is
                    // smaller than MiniComboBoxListViewHeight and the list itself is at least that
                    // tall; for example, on a page 800 high, a box ending at 780 leaves 20, so a
                    // long list opens upward.
                    if ((pageView.Height - (uiBounds.Y + uiBounds.Height)) < FormConstants.MiniComboBoxListViewHeight && listViewHeight >= FormConstants.MiniComboBoxListViewHeight)
                    {
                        // The flipped list ends exactly at the top edge of the combo box.
                        viewBounds = new Rect(uiBounds.X, uiBounds.Y - listViewHeight, uiBounds.Width, listViewHeight);
                    }
                }
            }

            return viewBounds;
        }

        /// <summary>
        /// Adds form item to the container.
        /// </summary>
        /// <param name="formWidget">Form widget to be added.</param>
        internal void AddFormWidget(FormWidget formWidget)
        {
            // A null view from GetFormWidgetView means the field type is not supported and the
            // widget is skipped silently.
            var formItemView = GetFormWidgetView(formWidget);
            if (formItemView != null)
            {
                // Form widgets are scaled by the page multiplier only, with no selection margin,
                // because they have no selection border.
                var zoomFactor = AnnotationConstants.PageSizeMultiplier;
                var posX = formWidget.Bounds.X * zoomFactor;
                var posY = formWidget.Bounds.Y * zoomFactor;
                var width = formWidget.Bounds.Width * zoomFactor;
                var height = formWidget.Bounds.Height * zoomFactor;
                var uiBounds = new Rect(posX, posY, width, height);
                if (formItemView != null)
                {
                    // Both the child insertion and its layout bounds are posted to the dispatcher,
                    // so the widget appears only after the dispatched action runs.
                    DispatcherUtils.Dispatch(this, () =>
                    {
                        this.Children.Add(formItemView);
                        // The layout bounds must be set after the view is a child of this absolute
                        // layout so they apply to the positioned view.
                        AbsoluteLayout.SetLayoutBounds(formItemView, uiBounds);
                    });
                }
            }
        }

        /// <summary>
        /// Adds an annotation to the container.
        /// </summary>
        /// <param name="annotation">The annotation to be added.</param>
        internal void AddAnnotation(Annotation annotation)
        {
            // Chooses a view class from the annotation's runtime type; an unlisted type leaves
            // this null and nothing is added.
            InteractiveGraphicsView? annotationView = null;
            if (annotation is SquareAnnotation squareAnnotation)
            {
                annotationView = new SquareAnnotationView(squareAnnotation, settings);
            }
            else if (annotation is CircleAnnotation circleAnnotation)
            {
                annotationView = new CircleAnnotationView(circleAnnotation, settings);
            }
            else if (annotation is LineAnnotation lineAnnotation)
            {
                // Line annotations are drawn as an arrow whenever they have any line ending,
                // matching the Line/Arrow minimum-size split.
                ShapeType shapeType = lineAnnotation.LineEndingStyle == LineEndingStyle.None ? ShapeType.Line : ShapeType.Arrow;
                annotationView = new LineAnnotationView(lineAnnotation, shapeType, settings);
            }
            else if (annotation is PolylineAnnotation polylineAnnotation)
            {
                annotationView = new PolylineAnnotationView(polylineAnnotation, settings);
            }
            else if (annotation is PolygonAnnotation polygonAnnotation)
            {
                annotationView = new PolygonAnnotationView(polygonAnnotation, settings);
            }
            else if (annotation is InkAnnotation inkAnnotation)
            {
                annotationView = new InkAnnotationView(inkAnnotation, settings);
            }
            else if (annotation is StampAnnotation stampAnnotation)
            {
                annotationView = new StampAnnotationView(stampAnnotation, settings);
            }
            else if (annotation is HighlightAnnotation || annotation is StrikeOutAnnotation || annotation is UnderlineAnnotation || annotation is SquigglyAnnotation)
            {
                // All four text markup kinds share a single view class that takes the base
                // Annotation.
                annotationView = new TextMarkupAnnotationView(annotation, settings);
            }
            else if (annotation is StickyNoteAnnotation stickyNoteAnnotation)
            {
                annotationView = new StickyNoteAnnotationView(stickyNoteAnnotation, settings);
            }
            else if (annotation is FreeTextAnnotation freeTextAnnotation)
            {
                // Without a viewport manager a free text annotation silently gets no view.
                if (viewportManager != null)
                    annotationView = new FreeTextAnnotationView(freeTextAnnotation, settings, viewportManager);
            }

            if (annotationView != null)
            {
                double zoomFactor = AnnotationConstants.PageSizeMultiplier;
                int selectionBorderMargin = AnnotationConstants.SelectionBorderMargin;

                // The bounding box is in page coordinates; everything below converts it into
                // layout units around the drawn shape.
                Rect boundingRect = (Rect)annotation.BoundingBox;
                double posX, posY, width, height;
                // Text markup boxes grow by the selection margin on every side, giving width plus
                // twice the margin.
                if (annotation is HighlightAnnotation || annotation is StrikeOutAnnotation || annotation is UnderlineAnnotation || annotation is SquigglyAnnotation)
                {
                    posX = (boundingRect.X * zoomFactor) - selectionBorderMargin;
                    posY = (boundingRect.Y * zoomFactor) - selectionBorderMargin;
                    width = (boundingRect.Width * zoomFactor) + (2 * selectionBorderMargin);
                    height = (boundingRect.Height * zoomFactor) + (2 * selectionBorderMargin);
                }
                else
                {
                    // The inset starts as a negative margin, which pads the view outward; ink and
                    // shape annotations then move half their scaled border width back inward.
                    double selectionBorderInset = -selectionBorderMargin;
                    // With a multiplier of 2, a margin of 5 and a border width of 4, the inset is
                    // 4/2*2 - 5 = -1, so a box at X 10 with width 50 becomes X 19 with width 102.
                    if (annotation is InkAnnotation inkAnnotation)
                        selectionBorderInset = (((inkAnnotation.BorderWidth / 2) * zoomFactor) - selectionBorderMargin);
                    else if (annotation is ShapeAnnotation shape)
                        selectionBorderInset = (((shape.BorderWidth / 2) * zoomFactor) - selectionBorderMargin);

                    posX = (boundingRect.X * zoomFactor) + selectionBorderInset;
                    posY = (boundingRect.Y * zoomFactor) + selectionBorderInset;
                    // Subtracting twice the inset widens the rectangle when the inset is negative
                    // and narrows it when the border is thick enough to make it positive.
                    width = (boundingRect.Width * zoomFactor) - (2 * selectionBorderInset);
                    height = (boundingRect.Height * zoomFactor) - (2 * selectionBorderInset);
                }

                var uiBounds = new Rect(posX, posY, width, height);

                // The rest runs on the dispatcher, so ZOrder and selection are applied only when
                // the view is really added.
                DispatcherUtils.Dispatch(this, () =>
                {
                    // While a drawing canvas is present, the new view is added at the canvas's
                    // current index, and that index is also stored as the annotation's ZOrder.
                    if (annotationCanvas != null && this.Children.Contains(annotationCanvas))
                    {
                        var annotationCanvasIndex = Children.IndexOf(annotationCanvas);
                        annotation.ZOrder = annotationCanvasIndex;
                        this.AddAnnotationView(annotationView, (RectF)uiBounds, annotationCanvasIndex);
                    }
                    else
                    {
                        // Without a canvas, the annotation's own ZOrder decides where the view is
                        // inserted.
                        this.AddAnnotationView(annotationView, (RectF)uiBounds, annotation.ZOrder);
                        // Sticky notes are scaled by the reciprocal of ZoomFactor so their icon
                        // keeps a fixed size; this happens only in the branch without a canvas.
                        if (annotation is StickyNoteAnnotation)
                            annotationView.Scale = ((float)(1 / this.ZoomFactor));
                    }

                    // An annotation already flagged as selected is selected again once its view
                    // exists, which keeps the selection when ChangeHighlightProperty rebuilds a
                    // view.
                    if (annotation.IsSelected)
                        this.Select(annotationView, true);
                });
            }
        }

        /// <summary>
        /// Selects the annotation view if tapped annotation is annotation view.
        /// </summary>
        /// <param name="annotation">TappedAnnotation.</param>
        internal void SelectAnnotation(Annotation annotation)
        {
            // Does nothing when the annotation has no view on this page or its view is not an
            // InteractiveGraphicsView.
            var view = GetAnnotationView(annotation);
            if (view is InteractiveGraphicsView graphicsView)
            {
                this.Select(graphicsView, false);
            }
        }

        /// <summary>
        /// Deselects the annotation view if tapped annotation is annotation view.
        /// </summary>
        /// <param name="annotation">TappedAnnotation.</param>
        internal void DeselectAnnotation(Annotation annotation)
        {
            // Like SelectAnnotation, this is a no-op for annotations not shown in this container.
            var view = GetAnnotationView(annotation);
            if (view is InteractiveGraphicsView graphicsView)
            {
                this.Deselect(graphicsView);
            }
        }

        /// <summary>
        /// Removes a selected annotation from the container. 
        /// </summary>
        /// <param name="annotation">The selected annotation.</param>
        public void RemoveAnnotation(Annotation annotation)
        {
            // Only the view is taken out of the children; the annotation object and its properties
            // are left as they are.
            if (this.GetAnnotationView(annotation) is View selectedView)
            {
                this.Children.Remove(selectedView);
            }
        }

        /// <summary>
        /// Updates a particular annotation view based on the property that has been to the annotation.
        /// </summary>
        /// <param name="annotation">Annotation.</param>
        /// <param name="propertyToUpdate">Name of the property to update.</param>
        internal void UpdateAnnotationView(Annotation annotation, string propertyToUpdate)
        {
            // The property name decides the branch; the BoundingBox branch runs even when no view
            // is found, while every other branch needs a view.
            var annotationView = GetAnnotationView(annotation) as InteractiveGraphicsView;
            var zoomFactor = (float)AnnotationConstants.PageSizeMultiplier;
            // BoundingBox changes reposition the view first and then move the stored points of
            // line, polyline and polygon annotations by the same offset.
            if (propertyToUpdate == "BoundingBox")
            {
                // The layout bounds are recomputed from the new bounding box before the points are
                // shifted.
                UpdateAnnotationBounds(annotation);
                if (annotationView is ShapeDrawableView view)
                {
                    if (annotation is LineAnnotation line)
                    {
                        // The offset is the new bounding box origin minus ChangingBounds, the
                        // baseline saved by the Points branch; if ChangingBounds.X is 100 and
                        // BoundingBox.X is 130, every X point moves by 30.
                        var diffX = (float)(line.BoundingBox.X - line.ChangingBounds!.Value.X);
                        var diffY = (float)(line.BoundingBox.Y - line.ChangingBounds.Value.Y);
                        // The baseline points are copied before Points is written, so after the
                        // assignment ChangingPoints is a separate array from Points and later
                        // moves still start from the same baseline.
                        var changingPoints = new float[4];
                        changingPoints[0] = line.ChangingPoints[0];
                        changingPoints[1] = line.ChangingPoints[1];
                        changingPoints[2] = line.ChangingPoints[2];
                        changingPoints[3] = line.ChangingPoints[3];
                        // Each new point is its baseline point plus the offset; a baseline X of
                        // 110 with diffX 30 becomes 140.
                        line.Points[0] = (float)(line.ChangingPoints![0] + diffX);
                        line.Points[1] = (float)(line.ChangingPoints![1] + diffY);
                        line.Points[2] = (float)(line.ChangingPoints![2] + diffX);
                        line.Points[3] = (float)(line.ChangingPoints![3] + diffY);
                        line.ChangingPoints = changingPoints;
                        // The view receives the moved points scaled into layout units, in the
                        // order X1, Y1, X2, Y2.
                        view.LinePoints = new[] { line.Points[0] * zoomFactor, line.Points[1] * zoomFactor, line.Points[2] * zoomFactor, line.Points[3] * zoomFactor };
                    }
                    else if (annotation is PolylineAnnotation polyline)
                    {
                        // Polylines are moved only while a baseline exists; without ChangingBounds
                        // only the layout bounds above change.
                        if (polyline.ChangingBounds.HasValue)
                        {
                            var diffX = (float)(polyline.BoundingBox.X - polyline.ChangingBounds!.Value.X);
                            var diffY = (float)(polyline.BoundingBox.Y - polyline.ChangingBounds.Value.Y);
                            var changingPoints = new List<PointF>();
                            changingPoints.AddRange(polyline.ChangingPoints);
                            // The loop runs over the baseline count and writes Points at the same
                            // indexes, so Points needs at least that many entries.
                            for (var i = 0; i < changingPoints.Count; i++)
                            {
                                polyline.Points[i] = new PointF((float)(changingPoints[i].X + diffX), (float)(changingPoints[i].Y + diffY));
                            }

                            // Storing the copied list keeps the baseline independent of Points, as
                            // in the line branch.
                            polyline.ChangingPoints = changingPoints;
                            var points = new List<PointF>();
                            // The scaled list given to the view follows the same count and order
                            // as the baseline.
                            for (var i = 0; i < changingPoints.Count; i++)
                            {
                                points.Add(new PointF(polyline.Points[i].X * zoomFactor, polyline.Points[i].Y * zoomFactor));
                            }

                            view.PolylinePoints = points;
                        }
                    }
                    else if (annotation is PolygonAnnotation polygon)
                    {
                        // Polygons are moved exactly like polylines and use the same
                        // PolylinePoints property on the view.
                        if (polygon.ChangingBounds.HasValue)
                        {
                            var diffX = (float)(polygon.BoundingBox.X - polygon.ChangingBounds!.Value.X);
                            var diffY = (float)(polygon.BoundingBox.Y - polygon.ChangingBounds.Value.Y);
                            var changingPoints = new List<PointF>();
                            changingPoints.AddRange(polygon.ChangingPoints);
                            for (var i = 0; i < changingPoints.Count; i++)
                            {
                                polygon.Points[i] = new PointF((float)(changingPoints[i].X + diffX), (float)(changingPoints[i].Y + diffY));
                            }

                            polygon.ChangingPoints = changingPoints;
                            var points = new List<PointF>();
                            for (var i = 0; i < changingPoints.Count; i++)
                            {
                                points.Add(new PointF(polygon.Points[i].X * zoomFactor, polygon.Points[i].Y * zoomFactor));
                            }

                            view.PolylinePoints = points;
                        }
                    }
                }
            }
            else if (annotationView != null)
            {
                // A new ink stroke set is scaled point by point into layout units before it
                // reaches the ink view; each inner list keeps its alternating X and Y floats.
                if (annotation is InkAnnotation inkAnnotation && propertyToUpdate == "PointsCollection")
                {
                    List<List<float>> pointsCollection = new List<List<float>>();
                    foreach (List<float> item in inkAnnotation.PointsCollection)
                    {
                        List<float> floatPointCollection = new List<float>();
                        for (int i = 0; i < item.Count; i++)
                            floatPointCollection.Add((float)(item[i] * AnnotationConstants.PageSizeMultiplier));
                        pointsCollection.Add(floatPointCollection);
                    }

                    (annotationView as InkDrawableView)!.SetPointsCollection(pointsCollection);
                    // A redraw is requested after the strokes are replaced so the new path shows.
                    annotationView.InvalidateDrawable();

                    int selectionBorderMargin = AnnotationConstants.SelectionBorderMargin;

                    Rect boundingRect = (Rect)annotation.BoundingBox;
                    // The same ink inset as in AddAnnotation: half the border width scaled, minus
                    // the selection margin.
                    double selectionBorderInset = ((inkAnnotation.BorderWidth / 2) * (float)zoomFactor) - selectionBorderMargin;
                    double posX = (boundingRect.X * zoomFactor) + selectionBorderInset;
                    double posY = (boundingRect.Y * zoomFactor) + selectionBorderInset;
                    double width = (boundingRect.Width * zoomFactor) - (2 * selectionBorderInset);
                    double height = (boundingRect.Height * zoomFactor) - (2 * selectionBorderInset);
                    // The result is stored as the ink view's InitialBounds only; this branch does
                    // not call AbsoluteLayout.SetLayoutBounds.
                    Rect uiBounds = new Rect(posX, posY, width, height);
                    (annotationView as InkAnnotationView)!.InitialBounds = uiBounds;
                }
                else if (annotation is LineAnnotation lineAnnotation && propertyToUpdate == "Points")
                {
                    // Moving the points changes the extent, so the bounding box is recomputed from
                    // them before the layout is updated.
                    lineAnnotation.UpdateBounds();
                    UpdateAnnotationBounds(annotation);
                    // The current points and bounds become the new baseline that later BoundingBox
                    // updates offset from.
                    lineAnnotation.ChangingPoints = lineAnnotation.Points;
                    lineAnnotation.ChangingBounds = lineAnnotation.BoundingBox;
                    (annotationView as ShapeDrawableView)!.LinePoints = new[] { lineAnnotation.Points[0] * zoomFactor, lineAnnotation.Points[1] * zoomFactor, lineAnnotation.Points[2] * zoomFactor, lineAnnotation.Points[3] * zoomFactor };
                }
                else if (annotation is PolylineAnnotation polylineAnnotation && propertyToUpdate == "Points")
                {
                    // Polylines recompute their bounds and then reset the baseline, as lines do.
                    polylineAnnotation.UpdateBounds();
                    UpdateAnnotationBounds(annotation);
                    polylineAnnotation.ChangingBounds = polylineAnnotation.BoundingBox;
                    polylineAnnotation.ChangingPoints = polylineAnnotation.Points;
                    var points = new List<PointF>();
                    // A new list is built only when the view already has points, and its length
                    // follows the view's existing count, not the annotation's.
                    if (annotationView is ShapeDrawableView view && view.PolylinePoints != null)
                    {
                        for (var i = 0; i < view.PolylinePoints.Count; i++)
                            points.Add(new PointF(polylineAnnotation.Points[i].X * zoomFactor, polylineAnnotation.Points[i].Y * zoomFactor));
                        view.PolylinePoints = points;
                    }

                    // A redraw is requested whether or not the point list was rebuilt.
                    annotationView.InvalidateDrawable();
                }
                else if (annotation is PolygonAnnotation polygonAnnotation && propertyToUpdate == "Points")
                {
                    // Polygons use the same steps as polylines.
                    polygonAnnotation.UpdateBounds();
                    UpdateAnnotationBounds(annotation);
                    polygonAnnotation.ChangingBounds = polygonAnnotation.BoundingBox;
                    polygonAnnotation.ChangingPoints = polygonAnnotation.Points;
                    var points = new List<PointF>();
                    if (annotationView is ShapeDrawableView view && view.PolylinePoints != null)
                    {
                        for (var i = 0; i < view.PolylinePoints.Count; i++)
                            points.Add(new PointF(polygonAnnotation.Points[i].X * zoomFactor, polygonAnnotation.Points[i].Y * zoomFactor));
                        view.PolylinePoints = points;
                    }

                    annotationView.InvalidateDrawable();
                }
                else if (annotation is LineAnnotation lineAnnotations && propertyToUpdate == "BorderWidth")
                {
                    // The layout inset depends on the border width, so a new width needs
                    // recomputed bounds even though the points stay the same.
                    lineAnnotations.UpdateBounds();
                    UpdateAnnotationBounds(annotation);
                }
                else if (annotation is PolylineAnnotation polylineAnnotations && propertyToUpdate == "BorderWidth")
                {
                    polylineAnnotations.UpdateBounds();
                    UpdateAnnotationBounds(annotation);
                }
                else if (annotation is PolygonAnnotation polygonAnnotations && propertyToUpdate == "BorderWidth")
                {
                    polygonAnnotations.UpdateBounds();
                    UpdateAnnotationBounds(annotation);
                }
                else if (annotation is HighlightAnnotation)
                {
                    // Highlight views draw with Path children; only those children are recoloured.
                    var highlightView = annotationView as TextMarkupAnnotationView;
                    if (propertyToUpdate == "Opacity" || propertyToUpdate == "Color")
                    {
                        for (int i = 0; i < highlightView?.Children.Count; i++)
                        {
                            if (highlightView.Children[i] is Microsoft.Maui.Controls.Shapes.Path path)
                            {
                                // The fill alpha is the colour's alpha times 0.3 times the
                                // opacity, so an opacity of 1 gives 30 percent of the colour's
                                // alpha.
                                path.BackgroundColor = annotation.Color.MultiplyAlpha(annotation.Opacity * 0.3f);
                            }
                        }
                    }
                    else if (propertyToUpdate == "IsLocked")
                    {
                        // Locking changes only how the view draws, so a redraw is enough.
                        annotationView.InvalidateDrawable();
                    }
                }
                else if (annotation is UnderlineAnnotation || annotation is StrikeOutAnnotation)
                {
                    // Underline and strike-out draw with Line children, and both background and
                    // stroke take the colour at the annotation's full opacity.
                    var underlineViewTextMarkupAnnotationView = annotationView as TextMarkupAnnotationView;
                    if (propertyToUpdate == "Opacity" || propertyToUpdate == "Color")
                    {
                        for (int i = 0; i < underlineViewTextMarkupAnnotationView?.Children.Count; i++)
                        {
                            if (underlineViewTextMarkupAnnotationView.Children[i] is Microsoft.Maui.Controls.Shapes.Line line)
                            {
                                line.BackgroundColor = annotation.Color.MultiplyAlpha(annotation.Opacity);
                                line.Stroke = annotation.Color.MultiplyAlpha(annotation.Opacity);
                            }
                        }
                    }
                    else if (propertyToUpdate == "IsLocked")
                    {
                        annotationView.InvalidateDrawable();
                    }
                }
                else if (annotation is SquigglyAnnotation)
                {
                    // Squiggly views draw with Path children, but only the stroke is recoloured
                    // here, without the 0.3 factor used for highlights.
                    var squigglyViewTextMarkupAnnotationView = annotationView as TextMarkupAnnotationView;
                    if (propertyToUpdate == "Opacity" || propertyToUpdate == "Color")
                    {
                        for (int i = 0; i < squigglyViewTextMarkupAnnotationView?.Children.Count; i++)
                        {
                            if (squigglyViewTextMarkupAnnotationView.Children[i] is Microsoft.Maui.Controls.Shapes.Path path)
                            {
                                path.Stroke = annotation.Color.MultiplyAlpha(annotation.Opacity);
                            }
                        }
                    }
                    else if (propertyToUpdate == "IsLocked")
                    {
                        annotationView.InvalidateDrawable();
                    }
                }
                else if (annotation is StickyNoteAnnotation)
                {
                    // The sticky note's visual content is expected as a Grid in its first child;
                    // each branch checks this before touching it.
                    var stickyNoteAnnotationView = annotationView as StickyNoteAnnotationView;
                    if (propertyToUpdate == "Opacity")
                    {
                        if (stickyNoteAnnotationView?.Children.Count > 0)
                        {
                            if (stickyNoteAnnotationView.Children[0] is Microsoft.Maui.Controls.Grid grid)
                            {
                                // Opacity is applied to the grid, not to the sticky note view
                                // itself.
                                grid.Opacity = annotation.Opacity;
                            }
                        }
                    }
                    else if (propertyToUpdate == "Color")
                    {
                        if (stickyNoteAnnotationView?.Children.Count > 0)
                        {
                            if (stickyNoteAnnotationView.Children[0] is Microsoft.Maui.Controls.Grid grid)
                            {
                                // The colour fills only the first Path inside the grid.
                                if (grid.Children[0] is Microsoft.Maui.Controls.Shapes.Path path)
                                {
                                    path.Fill = annotation.Color;
                                }
                            }
                        }
                    }
                    else if (propertyToUpdate == "Icon")
                    {
                        if (stickyNoteAnnotationView?.Children.Count > 0)
                        {
                            if (stickyNoteAnnotationView.Children[0] is Microsoft.Maui.Controls.Grid grid)
                            {
                                // A new icon is shown by removing the grid, resetting Bounds to
                                // the default sticky note size and adding the freshly built icon
                                // view.
                                stickyNoteAnnotationView.Children.Remove(grid);
                                stickyNoteAnnotationView.Annotation!.Bounds = ((StickyNoteAnnotation)stickyNoteAnnotationView.Annotation!).GetDefualtStickyNoteSize();
                                stickyNoteAnnotationView.Children.Add(stickyNoteAnnotationView.GetStickyNoteView(((StickyNoteAnnotation)stickyNoteAnnotationView.Annotation!))!);
                            }
                        }
                    }
                    else if (propertyToUpdate == "Position")
                    {
                        if (stickyNoteAnnotationView?.Children.Count > 0)
                        {
                            // A position change only recomputes the layout bounds from the
                            // bounding box.
                            UpdateAnnotationBounds(annotation);
                        }
                    }
                    else if (propertyToUpdate == "IsLocked")
                    {
                        annotationView.InvalidateDrawable();
                    }
                }
                else if (annotation is FreeTextAnnotation freeTextAnnotation)
                {
                    // The free text view is expected to hold a Border whose Frame holds a Label
                    // while showing text or a CustomizedEditor while being edited; each branch
                    // handles both.
                    var freeTextView = annotationView as FreeTextAnnotationView;
                    if (freeTextView?.Children.Count > 0)
                    {
                        if (freeTextView.Children[0] is Border border)
                        {
                            if (border.Content is Frame borderFrame)
                            {
                                if (propertyToUpdate == "Color")
                                {
                                    if (borderFrame.Content is Label freeTextLabel)
                                    {
                                        freeTextLabel.TextColor = freeTextAnnotation.Color;
                                    }
                                    else if (borderFrame.Content is CustomizedEditor freeTextEditor)
                                    {
                                        freeTextEditor.TextColor = freeTextAnnotation.Color;
                                    }
                                }
                                else if (propertyToUpdate == "Text")
                                {
                                    if (borderFrame.Content is Label freeTextLabel)
                                    {
                                        freeTextLabel.Text = freeTextAnnotation.Text;
                                        // After the text changes, the view's bounds are reset
                                        // quietly to fit the new text and then laid out again.
                                        freeTextView.SetBoundsSilently(freeTextView.GetConstraintTextBounds(freeTextLabel));
                                        this.UpdateAnnotationBounds(annotation);
                                    }
                                    else if (borderFrame.Content is CustomizedEditor freeTextEditor)
                                    {
                                        freeTextEditor.Text = freeTextAnnotation.Text;
                                        freeTextView.SetBoundsSilently(freeTextView.GetConstraintTextBounds(freeTextEditor));
                                        this.UpdateAnnotationBounds(annotation);
                                    }
                                }
                                else if (propertyToUpdate == "FontSize")
                                {
                                    if (borderFrame.Content is Label freeTextLabel)
                                    {
                                        // Font sizes are stored in page units and scaled into
                                        // layout units like every other measure here.
                                        freeTextLabel.FontSize = freeTextAnnotation.FontSize * AnnotationConstants.PageSizeMultiplier;
                                    }
                                    else if (borderFrame.Content is CustomizedEditor freeTextEditor)
                                    {
                                        freeTextEditor.FontSize = freeTextAnnotation.FontSize * AnnotationConstants.PageSizeMultiplier;
                                    }
                                }
                                else if (propertyToUpdate == "BorderWidth")
                                {
                                    // The border is taken out and added back after its stroke
                                    // thickness and label padding change.
                                    freeTextView.Children.Remove(border);
                                    var uiBorderWidth = freeTextAnnotation.BorderWidth * AnnotationConstants.PageSizeMultiplier;
                                    border.StrokeThickness = uiBorderWidth;
                                    if (border.Content is Label label)
                                        label.Padding = new Thickness(uiBorderWidth, uiBorderWidth, uiBorderWidth, uiBorderWidth);
                                    freeTextView.Children.Add(border);
                                    annotationView.InvalidateDrawable();
                                }
                                else if (propertyToUpdate == "BorderColor")
                                {
                                    border.Stroke = freeTextAnnotation.BorderColor;
                                }
                                else if (propertyToUpdate == "FillColor")
                                {
                                    // The frame's border colour also takes the fill colour, so the
                                    // frame edge does not show a different colour.
                                    borderFrame.BackgroundColor = freeTextAnnotation.FillColor;
                                    borderFrame.BorderColor = freeTextAnnotation.FillColor;
                                }
                                else if (propertyToUpdate == "Opacity")
                                {
                                    // Opacity is applied to the Border, so the stroke, fill and
                                    // text fade together.
                                    border.Opacity = freeTextAnnotation.Opacity;
                                }
                                else if (propertyToUpdate == "IsLocked")
                                {
                                    annotationView.InvalidateDrawable();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Stamps also copy their opacity onto the annotation's own View before the
                    // redraw.
                    if (annotation is StampAnnotation stampAnnotation)
                        stampAnnotation.View!.Opacity = stampAnnotation.Opacity;

                    // All other types and properties end in a plain redraw of the view.
                    annotationView.InvalidateDrawable();
                    // A dirty notification is cleared once the view has been redrawn, so the flag
                    // does not stay set.
                    if (propertyToUpdate == "MarkAnnotationViewDirty" && annotation.MarkAnnotationViewDirty)
                        annotation.SetMarkAnnotationViewDirty(false);
                }
            }
        }

        /// <summary>
        /// Updates annotation size based on selection margin and bounding box. 
        /// </summary>
        /// <param name="annotation">Selected annotation.</param>
        internal void UpdateAnnotationBounds(Annotation annotation)
        {
            // Recomputes the layout bounds of an existing view from its bounding box; text markup
            // falls through to the -margin inset, which gives the same padding as its branch in
            // AddAnnotation.
            var selectedView = GetAnnotationView(annotation);
            if (selectedView is View selectedAnnotationView)
            {
                double zoomFactor = AnnotationConstants.PageSizeMultiplier;
                int selectionBorderMargin = AnnotationConstants.SelectionBorderMargin;

                Rect boundingRect = (Rect)annotation.BoundingBox;
                double selectionBorderInset = -selectionBorderMargin;
                if (annotation is InkAnnotation inkAnnotation)
                    selectionBorderInset = ((inkAnnotation.BorderWidth / 2) * (float)zoomFactor) - selectionBorderMargin;
                else if (annotation is ShapeAnnotation shape)
                    selectionBorderInset = ((shape.BorderWidth / 2) * (float)zoomFactor) - selectionBorderMargin;

                double posX = (boundingRect.X * zoomFactor) + selectionBorderInset;
                double posY = (boundingRect.Y * zoomFactor) + selectionBorderInset;
                double width = (boundingRect.Width * zoomFactor) - (2 * selectionBorderInset);
                double height = (boundingRect.Height * zoomFactor) - (2 * selectionBorderInset);
                Rect uiBounds = new Rect(posX, posY, width, height);
                // Only the layout bounds change; points, the baseline and the drawing are left
                // untouched.
                AbsoluteLayout.SetLayoutBounds(selectedAnnotationView, uiBounds);
            }
        }

        /// <summary>
        /// Returns the view corresponding to the given annotation. 
        /// </summary>
        /// <param name="annotation">Annotation.</param>
        /// <returns>View.</returns>
        internal IAnnotationView? GetAnnotationView(Annotation annotation)
        {
            // A linear search over the children compares each view's annotation with ==, and the
            // first match wins; null is returned when no child belongs to the annotation.
            var view = this.Children.Where(x => (x is IAnnotationView annotationView && annotationView.Annotation == annotation)).FirstOrDefault();
            if (view is IAnnotationView annotationView1)
            {
                return annotationView1;
            }

            return null;
        }

        /// <summary>
        /// Invoked when ink eraser thickness is changed.
        /// </summary>
        internal void InkEraserThicknessChanged()
        {
            // Nothing happens until an eraser view exists, which AddInkEraserView creates when
            // InkEraser mode is entered.
            if (InkEraserView != null)
            {
                float posX = (float)InkEraserView.Bounds.X;
                float posY = (float)InkEraserView.Bounds.Y;
                // The eraser keeps its current top-left corner and becomes a square whose side is
                // the configured thickness.
                float width = settings.InkEraser.Thickness;
                float height = settings.InkEraser.Thickness;
                AbsoluteLayout.SetLayoutBounds(InkEraserView, new RectF(posX, posY, width, height));
                // The view's own thickness is updated too, and a redraw shows the new size.
                InkEraserView.Thickness = settings.InkEraser.Thickness;
                InkEraserView.InvalidateDrawable();
            }
        }

        /// <summary>
        /// Sets the annotation mode according to the property set by user.
        /// </summary>
        /// <param name="annotationMode">annotation mode to be set.</param>
        /// <param name="unconfirmedInk">Specifies unconfirmed ink.</param>
        internal void SetAnnotationMode(AnnotationMode annotationMode, InkAnnotation? unconfirmedInk = null)
        {
            // Setting the current mode again does nothing, so canvases are not rebuilt and
            // unconfirmed ink is not replaced.
            if (this.annotationMode != annotationMode)
            {
                // Any combo box still open in edit mode is closed before the mode changes.
                var combox = this.Children.FirstOrDefault(child => child is ComboBoxWidgetView box && box.IsInEditMode);
                if (combox is ComboBoxWidgetView comboBoxWidget)
                    comboBoxWidget.IsInEditMode = false;
                // The eraser view is added when InkEraser mode is entered and removed only on a
                // switch away from InkEraser.
                if (annotationMode == AnnotationMode.InkEraser)
                {
                    AddInkEraserView(settings.InkEraser.Thickness);
                }
                else if (annotationMode != AnnotationMode.InkEraser && this.annotationMode == AnnotationMode.InkEraser)
                {
                    RemoveInkEraserView();
                }
                // The field must hold the new mode before drawing starts, because later taps and
                // ResetInkCanvas read it.
                this.annotationMode = annotationMode;
                // These modes do not draw on a canvas, so drawing is switched off and any canvas
                // is removed; every other mode starts drawing.
                if (annotationMode is AnnotationMode.None or AnnotationMode.Highlight or AnnotationMode.Underline or 
                    AnnotationMode.StrikeOut or AnnotationMode.Squiggly or AnnotationMode.InkEraser or 
                    AnnotationMode.FreeText)
                {
                    IsDrawingModeOn = false;
                    this.EndDrawingAnnotation();
                }
                else
                {
                    // Drawing mode is switched on before the canvas is created.
                    IsDrawingModeOn = true;
                    this.StartDrawingAnnotation(annotationMode, unconfirmedInk);
                }
            }
        }

        /// <summary>
        /// Invoked when the user tries to start drawing annotation.
        /// </summary>
        /// <param name="annotationMode">annotation mode.</param>
        /// <param name="unconfirmedInk">Specifies unconfirmed ink.</param>
        internal void StartDrawingAnnotation(AnnotationMode annotationMode, InkAnnotation? unconfirmedInk = null)
        {
            // Any earlier canvas is removed first, so at most one canvas from this method sits in
            // the children at a time.
            if (annotationCanvas != null && this.Children.Contains(annotationCanvas))
                this.Children.Remove(annotationCanvas);

            // Ink mode gets an ink canvas that can carry on an unconfirmed ink annotation;
            // settings must not be null for this branch.
            if (annotationMode == AnnotationMode.Ink && settings != null)
            {
                // The ink canvas reports a finished stroke through AnnotationDrawingCompleted,
                // which turns it into a real annotation view.
                this.annotationCanvas = new InkCanvasExt(settings, unconfirmedInk);
                ((InkCanvasExt)this.annotationCanvas).AnnotationDrawingCompleted += InkCanvas_AnnotationDrawingCompleted;
                this.Children.Add(annotationCanvas);
            }
            else
            {
                // Modes that map to no shape fall back to Square, so a shape canvas is still
                // created.
                ShapeType shapeType = ShapeType.Square;
                switch (annotationMode)
                {
                    case AnnotationMode.Square:
                        shapeType = ShapeType.Square;
                        break;
                    case AnnotationMode.Circle:
                        shapeType = ShapeType.Circle;
                        break;
                    case AnnotationMode.Line:
                        shapeType = ShapeType.Line;
                        break;
                    case AnnotationMode.Arrow:
                        shapeType = ShapeType.Arrow;
                        break;
                    case AnnotationMode.Polyline:
                        shapeType = ShapeType.PolyLine;
                        break;
                    case AnnotationMode.Polygon:
                        shapeType = ShapeType.Polygon;
                        break;
                }

                // The shape canvas reports each finished shape the same way as the ink canvas.
                this.annotationCanvas = new ShapeCanvasExt(settings, shapeType);
                ((ShapeCanvasExt)this.annotationCanvas).AnnotationDrawingCompleted += ShapeCanvas_AnnotationDrawingCompleted;
                this.Children.Add(annotationCanvas);
            }
        }

        /// <summary>
        /// A finished ink drawing is stamped with this page number, given a view through
        /// AddAnnotation and reported through OnAnnotationViewAdded.
        /// </summary>
        private void InkCanvas_AnnotationDrawingCompleted(object? sender, AnnotationEventArgs e)
        {
            if (e.Annotation != null)
                e.Annotation.PageNumber = this.PageNumber;

            this.AddAnnotation(e.Annotation);
            // The view is looked up afterwards because AddAnnotation does not return it.
            var annotationView = this.GetAnnotationView(e.Annotation!) as InteractiveGraphicsView;
            this.OnAnnotationViewAdded(annotationView);
        }

        /// <summary>
        /// Resets the ink canvas points to null after ink annotation drawing has been completed.
        /// </summary>
        internal void ResetInkCanvas()
        {
            // The ink canvas is reset only while Ink mode is active and the current canvas is an
            // ink canvas.
            if (annotationCanvas != null && annotationCanvas is InkCanvasExt inkCanvas && annotationMode == AnnotationMode.Ink)
            {
                inkCanvas.Reset();
            }
        }

        /// <summary>
        /// Invoked when the type of highlight annotation is changed.
        /// </summary>
        /// <param name="annotation">annotation.</param>
        internal void ChangeHighlightProperty(Annotation annotation)
        {
            // Removing and adding again rebuilds the view from scratch; an annotation flagged as
            // selected is selected again by AddAnnotation.
            RemoveAnnotation(annotation);
            AddAnnotation(annotation);
        }

        /// <summary>
        /// Handles finished shapes exactly like finished ink drawings.
        /// </summary>
        private void ShapeCanvas_AnnotationDrawingCompleted(object? sender, AnnotationEventArgs e)
        {
            if (e.Annotation != null)
                e.Annotation.PageNumber = this.PageNumber;
            this.AddAnnotation(e.Annotation);
            var annotationView = this.GetAnnotationView(e.Annotation!) as InteractiveGraphicsView;
            this.OnAnnotationViewAdded(annotationView);
        }

        /// <summary>
        /// Invoked when tapping on the canvas ends.
        /// </summary>
        internal void EndDrawingAnnotation()
        {
            // The canvas is removed and the field cleared, so later calls see no canvas.
            if (annotationCanvas != null)
                this.Children.Remove(annotationCanvas);
            annotationCanvas = null;
        }

        /// <summary>
        /// Invoked when tapping on the canvas.
        /// </summary>
        /// <param name="e">TapEventArgs.</param>
        /// <returns>True if tapping handled; otherwise, false.</returns>
        internal override bool OnTapToSelect(TapEventArgs e)
        {
            // Every path returns false; a tap is blocked entirely while any dialog is open.
            if (DialogBase.IsAnyDialogOpen)
            {
                return false;
            }

            // In FreeText mode taps are left to other handlers and do not select annotations or
            // form widgets.
            if (annotationMode == AnnotationMode.FreeText)
            {
                return false;
            }

            // Tapped is raised before any selection or editing logic, including for taps the later
            // steps ignore.
            this.Tapped?.Invoke(this, e);

            // While a free text is being edited, the tap first decides whether editing ends.
            if (selectedFreeTextView is FreeTextView freeTextView1)
            {
                var selectionViewBounds = freeTextView1.Bounds;
                float borderThickness = AnnotationConstants.SelectionBorderThickness;
                float selectionBorderMargin = AnnotationConstants.SelectionBorderMargin;
                // The hit area is the view bounds shrunk by the margin minus the border thickness
                // on each side; with a margin of 5 and a thickness of 1, a view 100 wide gives an
                // area 92 wide.
                float x = (float)selectionViewBounds.X + (selectionBorderMargin - borderThickness);
                float y = (float)selectionViewBounds.Y + (selectionBorderMargin - borderThickness);
                float width = (float)selectionViewBounds.Width - (2 * (selectionBorderMargin - borderThickness));
                float height = (float)selectionViewBounds.Height - (2 * (selectionBorderMargin - borderThickness));

                RectF viewBounds = new RectF(x, y, width, height);

                // These checks pass only while the view is in editing mode, that is, when the
                // frame holds an editor.
                if (selectedFreeTextView!.Children[0] is Border border && border.Content is Frame frame && frame.Content is CustomizedEditor editor)
                {
                    if (!viewBounds.Contains((PointF)e.TapPoint))
                    {
                        // A tap outside the text ends editing, writes the text back and clears the
                        // selected free text view.
                        DisableEditingMode(freeTextView1);
                        selectedFreeTextView = null;
                    }
                    else
                    {
                        // Moves the cursor to the last position after the layout has changed.
                        if (editor.IsFocused)
                        {
                            editor.CursorPosition = editor.Text.Length;
                        }
                        // A tap inside the editor stops here, so no other annotation or widget is
                        // selected.
                        return false;
                    }
                }
            }

            // The parent page gets the tap before the base selection logic and before form widget
            // routing.
            if (!(Parent as PdfPageView)!.OnTapped(e))
            {
                // Form widgets receive the tap only when base selection handled nothing and no
                // annotation mode is active.
                if (!base.OnTapToSelect(e) && annotationMode == AnnotationMode.None)
                {
                    var scaledPoint = e.TapPoint;
                    // The tap point is divided by ZoomFactor so it can be compared with the widget
                    // bounds.
                    scaledPoint = new Point(scaledPoint.X / this.ZoomFactor, scaledPoint.Y / this.ZoomFactor);

                    // Every text box loses focus before a widget is hit-tested.
                    var children = this.Children.Where(textView => textView is TextBoxWidgetView);
                    foreach (var child in children)
                    {
                        if (child is TextBoxWidgetView textView)
                            textView.RemoveFocus();
                    }

                    IView? selectedView = null;
                    // Only a tap that hits exactly one widget is routed; overlapping widgets leave
                    // selectedView null.
                    var tappedViews = this.Children.Where(child => child is FormWidgetView && child.Bounds.Contains(scaledPoint));
                    if (tappedViews != null && tappedViews.Count() > 0)
                    {
                        if (tappedViews.Count() == 1)
                            selectedView = tappedViews.FirstOrDefault();
                        if (selectedView != null && selectedView is FormWidgetView tappedView)
                        {
                            // A read-only field swallows the tap without notifying the page.
                            if (tappedView.Widget.Field.ReadOnly)
                            {
                                return false;
                            }

                            (Parent as PdfPageView)?.OnFormFieldTapped(tappedView.Widget);
                            // OnTap receives the point relative to the widget's top-left, built
                            // from scaledPoint so it matches the widget bounds.
                            var tappedPoint = new Point(scaledPoint.X - tappedView.Bounds.X, scaledPoint.Y - tappedView.Bounds.Y);
                            // The widget receives the point relative to its own top-left corner,
                            // so a scaled point (50, 60) on a widget at (40, 40) arrives as (10,
                            // 20).
                            tappedView.OnTap(tappedPoint);
                            // The tapped combo box's list is moved to the top of the child order
                            // so it draws over the other views.
                            SetComboBoxListViewZIndex(tappedView);
                            // Other list boxes and combo boxes are closed, using the scaled point.
                            ResetListBoxFormFieldState(scaledPoint);
                            ResetComboBoxFormFieldState(scaledPoint);
                            return false;
                        }
                    }
                }
            }

            // On every other path, open lists and combo boxes outside the raw tap point are
            // closed.
            ResetListBoxFormFieldState(e.TapPoint);
            ResetComboBoxFormFieldState(e.TapPoint);
            return false;
        }

        /// <summary>
        /// Resets the ListBox formField state.
        /// </summary>
        /// <param name="scaledPoint">Specifies the tapped point.</param>
        private void ResetListBoxFormFieldState(Point scaledPoint)
        {
            // Only list boxes whose bounds do not contain the point leave edit mode; the filter
            // guarantees the cast in the loop.
            var children = this.Children.Where(child => child is FormWidgetView && child is ListBoxWidgetView && !child.Bounds.Contains(scaledPoint));
            if (children != null && children.Count() > 0)
            {
                foreach (ListBoxWidgetView child in children)
                {
                    child.IsInEditMode = false;
                }
            }
        }

        /// <summary>
        /// Resets the ComboBox formField state.
        /// </summary>
        /// <param name="scaledPoint">Specifies the tapped point.</param>
        private void ResetComboBoxFormFieldState(Point scaledPoint)
        {
            // Combo boxes outside the point are candidates, but one stays open when the point
            // falls inside its drop-down list bounds.
            var children = this.Children.Where(child => child is FormWidgetView && child is ComboBoxWidgetView && !child.Bounds.Contains(scaledPoint));
            if (children != null && children.Count() > 0)
            {
                foreach (View child in children)
                {
                    if (child is FormWidgetView widgetView && widgetView.Widget.Field is ComboBoxFormField comboBoxField)
                    {
                        // The list bounds are computed again with the same rule that places the
                        // list, so a flipped list is hit-tested where it appears.
                        var listViewBounds = this.GetComboBoxListViewBounds(comboBoxField, child.Bounds);
                        if ((child as ComboBoxWidgetView)!.IsInEditMode && !listViewBounds.Contains(scaledPoint))
                        {
                            (child as ComboBoxWidgetView)!.IsInEditMode = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Changes the comboBoxView z-index for tapped item.
        /// </summary>
        /// <param name="tappedView">Specifies the tapped ComboBox.</param>
        private void SetComboBoxListViewZIndex(FormWidgetView tappedView)
        {
            // Set widget zIndex to topMost position.
            var topMostIndex = this.Children.Count - 1;
            // The index is taken before the list is removed, so inserting at it afterwards
            // appends: with 5 children it is 4, and after the removal 4 is the end of the list.
            if (tappedView.Widget.Field is ComboBoxFormField comboBoxField)
            {
                var listViewBounds = this.GetComboBoxListViewBounds(comboBoxField, tappedView.Bounds);
                // The drop-down list is found by exact bounds equality with the computed list
                // bounds; if several match, the last one is moved.
                var items = this.Children.Where(child => child is ComboBoxListView && child.Bounds == listViewBounds);

                ComboBoxListView? listView = null;
                foreach (var item in items)
                {
                    listView = item as ComboBoxListView;
                }

                if (listView != null)
                {
                    // Reset the zIndex.
                    this.Children.Remove(listView);
                    this.Children.Insert(topMostIndex, listView);
                }
            }
        }

        /// <summary>
        /// Resets the editMode on opened ComboBox widgets.
        /// </summary>
        internal void CloseAllComboBoxListView()
        {
            // Leaves edit mode on every combo box in this container, no matter where the user
            // tapped.
            var children = this.Children.Where(child => child is FormWidgetView && child is ComboBoxWidgetView);
            if (children != null && children.Count() > 0)
            {
                foreach (ComboBoxWidgetView child in children)
                {
                    if (child.IsInEditMode)
                        child.IsInEditMode = false;
                }
            }
        }

        /// <summary>
        /// Remove focus from formfields.
        /// </summary>
        internal void UnfocusFormFields()
        {
            // Text boxes lose focus, while list boxes and combo boxes leave edit mode; other
            // widget types are not touched.
            var children = this.Children.Where(child => child is FormWidgetView);
            foreach (var child in children)
            {
                if (child is TextBoxWidgetView textView)
                    textView.RemoveFocus();
                else if (child is ListBoxWidgetView listBoxView)
                    listBoxView.IsInEditMode = false;
                else if (child is ComboBoxWidgetView comboView)
                    comboView.IsInEditMode = false;
            }
        }

        /// <summary>
        /// Invoked when tapping is double tapped.
        /// </summary>
        /// <param name="e">TapEventArgs.</param>
        public void OnDoubleTap(TapEventArgs e)
        {
            // The double tap point is divided by the zoom constant before it is compared with
            // child bounds.
            double zoomFactor = AnnotationConstants.ZoomFactor;
            var scaledPoint = e.TapPoint;
            scaledPoint = new Point(scaledPoint.X / zoomFactor, scaledPoint.Y / zoomFactor);
            for (int i = 0; i < this.Children.Count; i++)
            {
                if (this.Children[i] is StickyNoteAnnotationView stickyNoteView)
                {
                    // Sticky note bounds are converted with GetUnscalableBounds, and the margin
                    // and thickness are divided by the zoom to match the fixed-size icon.
                    var actualBound = this.GetUnscalableBounds(stickyNoteView.Bounds);
                    var borderThickness = (float)(AnnotationConstants.SelectionBorderThickness / zoomFactor);
                    var selectionBorderMargin = (float)(AnnotationConstants.SelectionBorderMargin / zoomFactor);
                    var x = (float)actualBound.X + (selectionBorderMargin - borderThickness);
                    var y = (float)actualBound.Y + (selectionBorderMargin - borderThickness);
                    var width = (float)actualBound.Width - (2 * (selectionBorderMargin - borderThickness));
                    var height = (float)actualBound.Height - (2 * (selectionBorderMargin - borderThickness));

                    var viewBounds = new RectF(x, y, width, height);

                    // The first sticky note hit is handed to the page and ends the search, so a
                    // free text view later in the list is not checked.
                    if (viewBounds.Contains((PointF)scaledPoint))
                    {
                        (Parent as PdfPageView)?.OnStickyNoteDoubleTapped(stickyNoteView.Annotation!);
                        return;
                    }
                }
                else if (this.Children[i] is FreeTextAnnotationView freeTextAnnotationView)
                {
                    // Free text views use their raw bounds and undivided margins, unlike sticky
                    // notes.
                    var borderThickness = AnnotationConstants.SelectionBorderThickness;
                    var selectionBorderMargin = AnnotationConstants.SelectionBorderMargin;
                    var x = (float)freeTextAnnotationView.Bounds.X + (selectionBorderMargin - borderThickness);
                    var y = (float)freeTextAnnotationView.Bounds.Y + (selectionBorderMargin - borderThickness);
                    var width = (float)freeTextAnnotationView.Bounds.Width - (2 * (selectionBorderMargin - borderThickness));
                    var height = (float)freeTextAnnotationView.Bounds.Height - (2 * (selectionBorderMargin - borderThickness));
                    var viewBounds = new RectF(x, y, width, height);
                    // Only an already selected free text reacts to a double tap, and the loop
                    // carries on afterwards.
                    if (viewBounds.Contains((PointF)scaledPoint) && freeTextAnnotationView.Annotation!.IsSelected)
                    {
                        (Parent as PdfPageView)?.OnFreeTextDoubleTapped(freeTextAnnotationView.Annotation);
                    }
                }
            }
        }

        private void EnableEditingMode(FreeTextAnnotationView freeTextView)
        {
            // Swaps the label for an editor that copies its text, font and colour; this happens
            // only when the view holds a Border, Frame and Label in that order.
            if (freeTextView?.Children[0] is Border border && border.Content is Frame frame && frame.Content is Label label)
            {
                CustomizedEditor editor = CreateCustomizedEditor(label);
                // These handlers keep focus on the editor and write the text back;
                // CreateLabelFrame removes all three when editing ends.
                editor.Unfocused += Editor_Unfocused!;
                editor.ParentChanged += Editor_ParentChanged;
                editor.Completed += OnTextEntered;
                editor.SelectAllOnFocus = false;
                Frame labelFrame = CreateEditorFrame(frame, editor);
                // Border padding is cleared while editing; DisableEditingMode also sets it to 0.
                border.Padding = 0;
                border.Content = labelFrame;
            }
        }

        /// <summary>
        /// Once the editor is attached to a parent, it waits 10 ms, then selects the whole text and
        /// takes focus.
        /// </summary>
        private async void Editor_ParentChanged(object? sender, EventArgs e)
        {
            var editor = sender as Editor;
            if (editor != null && editor.Parent != null)
            {
                await Task.Delay(10);
                // The selection length is the full text length, so typing replaces the existing
                // text.
                editor.SelectionLength = editor.Text.Length;
                editor.Focus();
            }
        }

        private CustomizedEditor CreateCustomizedEditor(Label label)
        {
            // A transparent background lets the frame's fill colour show through behind the
            // editor.
            var editor = new CustomizedEditor()
            {
                Background = Colors.Transparent,
                Text = label.Text,
                FontFamily = label.FontFamily,
                FontSize = label.FontSize,
                VerticalTextAlignment = label.VerticalTextAlignment,
                TextColor = label.TextColor,
            };

            return editor;
        }

        private Frame CreateEditorFrame(Frame frame, CustomizedEditor editor)
        {
            // The frame copies the original frame's background into both background and border
            // colour, with no rounded corners.
            Frame labelFrame = new Frame()
            {
                Padding = new Thickness(0, -2, -2, -8),
                BackgroundColor = frame.BackgroundColor,
                BorderColor = frame.BackgroundColor,
                CornerRadius = 0,
                Content = editor
            };

            return labelFrame;
        }

        private void OnTextEntered(object? sender, EventArgs e)
        {
            // When the editor completes, its text is written back to the annotation of the
            // selected free text view, if that view holds a FreeTextAnnotation.
            if (this.selectedFreeTextView is IAnnotationView annotationView && annotationView.Annotation is FreeTextAnnotation annotation)
            {
                if (sender is CustomizedEditor editor)
                {
                    annotation.Text = editor.Text;
                }
            }
        }

        private void DisableEditingMode(FreeTextView view)
        {
            // Turns an editing view back into a label view; nothing happens unless the frame
            // currently holds an editor.
            if (view.Children[0] is Border border && border.Content is Frame frame && frame.Content is Editor editor)
            {
                border.Padding = 0;
                if (view is FreeTextAnnotationView freeTextView)
                {
                    border.Content = CreateLabelFrame(freeTextView, editor, frame);
                    if (freeTextView.Annotation is FreeTextAnnotation freeTextAnnotation)
                    {
                        // The annotation text is assigned only when it differs from the editor's
                        // text.
                        if (freeTextAnnotation.Text != editor.Text)
                            freeTextAnnotation.Text = editor.Text;
                    }
                }
            }
        }

        private Frame CreateLabelFrame(FreeTextAnnotationView view, Editor editor, Frame frame)
        {
            // The handlers are removed before Unfocus is called, so Editor_Unfocused does not put
            // focus back on an editor that is being dropped.
            editor.Unfocused -= Editor_Unfocused!;
            editor.ParentChanged -= Editor_ParentChanged;
            editor.Completed -= OnTextEntered;
            editor.Unfocus();
            // The new label is built from the editor's final text, font and colour.
            Label label = view.GetLabel(editor.Text, editor.FontSize, editor.FontFamily, editor.TextColor);
            Frame labelFrame = new Frame()
            {
                Content = label,
                CornerRadius = 0,
                Padding = 0,
                HorizontalOptions = LayoutOptions.Fill,
                BackgroundColor = frame.BackgroundColor,
                BorderColor = frame.BackgroundColor
            };

            return labelFrame;
        }

        /// <summary>
        /// While editing, losing focus waits 10 ms and then focuses the editor again, keeping it
        /// active until CreateLabelFrame removes this handler.
        /// </summary>
        private async void Editor_Unfocused(object? sender, FocusEventArgs e)
        {
            CustomizedEditor? editor = sender as CustomizedEditor;
            if (editor != null)
            {
                await Task.Delay(10);
                editor.Focus();
            }
        }

        /// <summary>
        /// Invoked when a long press occurs.
        /// </summary>
        /// <param name="e">LongPressEventArgs.</param>
        public void OnLongPress(LongPressEventArgs e)
        {
            // The long press only records its point; nothing else here reads it.
            longPressedPoint = e.TouchPoint;
        }

        /// <summary>
        /// Checks whether annotation can be selected based on tapped point and annotation view.
        /// </summary>
        /// <param name="annotationView">Tapped annotation view</param>
        /// <param name="scaledPoint">Tapped point</param>
        /// <returns>True if the annotation can be selected; otherwise, false.</returns>
        internal override bool CanSelectAnnotationOnTap(IView annotationView, Point scaledPoint)
        {
            // In InkEraser mode no annotation can be selected by tapping, so taps only erase.
            if ((Parent as PdfPageView)?.GetAnnotationMode() == AnnotationMode.InkEraser)
            {
                return false;
            }

            // Text markup is hit only on the rectangles its children occupy on the page, not on
            // its whole bounding view.
            if (annotationView is TextMarkupAnnotationView textMarkupView)
            {
                if (textMarkupView.Children != null && textMarkupView.Children.Count > 0)
                {
                    for (int i = 0; i < textMarkupView.ChildPlacedPageBounds.Count; i++)
                    {
                        if (textMarkupView.ChildPlacedPageBounds[i].Contains(scaledPoint))
                            return true;
                    }
                }

                return false;
            }
            else if (annotationView is StickyNoteView noteView)
            {
                // Sticky notes are hit-tested against their unscaled bounds, matching the
                // reciprocal scale applied in AddAnnotation.
                if (this.GetUnscalableBounds(noteView.Bounds).Contains(scaledPoint))
                {
                    return true;
                }

                return false;
            }

            // All other views fall back to the base hit test.
            return base.CanSelectAnnotationOnTap(annotationView, scaledPoint);
        }

        /// <inheritdoc />
        public override void OnTouch(PointerEventArgs e)
        {
            // The base class handles the touch before Touched is raised, so subscribers see the
            // state after base processing.
            base.OnTouch(e);
            Touched?.Invoke(this, e);
        }

        /// <summary>
        /// Gets selected annotation bounds in Rectangle.
        /// </summary>
        /// <returns>Selected annotation Rectangle.</returns>
        internal override RectF GetSelectedAnnotationBounds()
        {
            // Returns an empty rectangle when nothing is selected.
            if (SelectedAnnotationView == null)
                return new RectF();

            if (SelectedAnnotationView is IAnnotationView view && view.Annotation != null)
            {
                if (view.Annotation is StickyNoteAnnotation)
                {
                    // Sticky note bounds shrink by the border thickness divided by ZoomFactor on
                    // each side; a thickness of 2 at a zoom of 2 removes 1 unit from each edge.
                    var borderThickness = AnnotationConstants.SelectionBorderThickness;
                    var actualBounds = this.GetAnnotationBounds(SelectedAnnotationView);
                    var x = (float)actualBounds.X + (borderThickness / this.ZoomFactor);
                    var y = (float)actualBounds.Y + (borderThickness / this.ZoomFactor);
                    var width = (float)actualBounds.Width - (2 * (borderThickness / this.ZoomFactor));
                    var height = (float)actualBounds.Height - (2 * (borderThickness / this.ZoomFactor));
                    return new RectF(x, y, width, height);
                }
            }

            // Every other annotation uses the base bounds.
            return base.GetSelectedAnnotationBounds();
        }

        /// <summary>
        /// Checks whether an ink view can be erased based on its editing permissions.
        /// </summary>
        /// <param name="inkView">Tapped ink view.</param>
        /// <returns>True if it can be erased; otherwise false.</returns>
        internal override bool CanEraseInkView(InteractiveGraphicsView inkView)
        {
            // Ink is erasable only when the settings allow editing its annotation; views without
            // an annotation default to erasable.
            if (inkView is IAnnotationView annotationView && annotationView.Annotation != null)
            {
                var annotation = annotationView.Annotation;
                // The same permission check as CanMoveSelectedAnnotation, so locked or read-only
                // ink cannot be erased.
                return settings.CanEdit(annotation);
            }

            return true;
        }

        /// <summary>
        /// Gets the ink view and erases ink based on touchpoint collection.
        /// </summary>
        /// <param name="annotation"><see cref="Annotation"/> object.</param>
        /// <param name="touchPoint"><see cref="Point"/> to be erased.</param>
        /// <param name="eraserThickness">Ink eraser thickness.</param>
        internal void GetInkView(Annotation annotation, PointF touchPoint, float eraserThickness)
        {
            // Searches for the erasable ink view whose annotation has the same bounding box and
            // stroke collection as the given annotation.
            foreach (var child in this.Children)
            {
                if (child is InkDrawableView inkView && inkView is IAnnotationView inkAnnotationView && this.CanEraseInkView(inkView))
                {
                    if (inkAnnotationView.Annotation!.BoundingBox == annotation.BoundingBox)
                    {
                        // The touch point is given in page units and is scaled into layout units
                        // before erasing, matching the stroke points in the view.
                        float posX = (float)(touchPoint.X * AnnotationConstants.PageSizeMultiplier);
                        float posY = (float)(touchPoint.Y * AnnotationConstants.PageSizeMultiplier);
                        PointF outputPoint = new PointF(posX, posY);

                        if (annotation is InkAnnotation inkAnnotation && inkAnnotationView.Annotation is InkAnnotation renderedInkAnnotation)
                        {
                            // The stroke collections are compared with ==, which ties the erase to
                            // the annotation the view is drawing.
                            if (inkAnnotation.PointsCollection == renderedInkAnnotation.PointsCollection)
                            {
                                // The erased result is assigned back to the annotation's
                                // PointsCollection.
                                var updatedPoints = this.EraseInkPoints(outputPoint, inkView, eraserThickness);
                                inkAnnotation.PointsCollection = updatedPoints;
                            }
                        }
                    }
                }
            }
        }
    }
}
