/*
 * Draws a dry ink annotation and keeps its strokes in step with its on-screen bounds. The
 * constructor scales each stroke's page-unit points by the page-size multiplier and passes them to
 * the base drawable. The override properties read colour, opacity and z-order from the wrapped
 * annotation, and scale the border width the same way. When the view gets a positive size,
 * OnSizeAllocated converts the bounds back to page units and has the annotation move its points
 * into them. It then rescales the points and redraws.
 */
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represent the view for the ink annotation
    /// </summary>
    internal class InkAnnotationView : InkDrawableView, IAnnotationView
    {
        #region Fields

        private AnnotationSettings annotationSettings;

        #endregion

        #region Internal Properties

        internal override int OriginalZIndex { get { return this.Annotation.ZOrder; } }

        /// <summary>
        /// Gets the native annotation selector color.
        /// </summary>
        internal override Color SelectorColor
        {
            get
            {
                // Editable annotations get the normal selector colour, and locked ones get the
                // settings' locked colour.
                if (annotationSettings.CanEdit(Annotation))
                    return annotationSettings.Selector.Color;
                else
                    return annotationSettings.Selector.LockedColor;
            }
        }

        internal override Color StrokeColor
        {
            get
            {
                return this.Annotation.Color;
            }
        }

        internal override float Opacity
        {
            get
            {
                return this.Annotation.Opacity;
            }
        }

        internal override float StrokeThickness
        {
            get
            {
                // Border width is in page units, so it is scaled into view units to match the
                // scaled points; any non-ink annotation gives zero.
                if (this.Annotation is InkAnnotation annotation)
                    return (float)(annotation.BorderWidth * AnnotationConstants.PageSizeMultiplier);
                else
                    return 0;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Getting and setting the ink annotation
        /// </summary>
        public Annotation Annotation
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes annotation view with required ink annotation.
        /// </summary>
        internal InkAnnotationView(InkAnnotation inkAnnotation, AnnotationSettings annotationSettings) : base(inkAnnotation.BorderWidth, inkAnnotation.Opacity, inkAnnotation.Color)
        {
            // Annotation must be set before SetAutomationId, because that method reads the
            // annotation's type.
            this.Annotation = inkAnnotation;
            SetAutomationId();
            this.annotationSettings = annotationSettings;
            List<List<float>> points = new List<List<float>>();

            // Each point group is scaled into its own list so separate strokes stay separate; for
            // example, if the multiplier were 2, a group [10, 20] would become [20, 40].
            foreach (List<float> pointGroup in inkAnnotation.PointsCollection)
            {
                List<float> multipliedPoints = new List<float>();
                for (int i = 0; i < pointGroup.Count; i++)
                    multipliedPoints.Add((float)(pointGroup[i] * AnnotationConstants.PageSizeMultiplier));

                points.Add(multipliedPoints);
            }

            SetPointsCollection(points);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Setting the automation id for the ink annotation
        /// </summary>
        public void SetAutomationId()
        {
            // An existing automation id is kept; otherwise the full type name loses its namespace
            // prefix, so "Syncfusion.Maui.PdfViewer.InkAnnotation" becomes "InkAnnotation".
            if (string.IsNullOrEmpty(this.AutomationId))
                this.AutomationId = this.Annotation.GetType().ToString().Replace("Syncfusion.Maui.PdfViewer.", string.Empty);
        }

        /// <summary>
        /// Called when the view is allocated.
        /// </summary>
        protected override void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            //// Here we need to check whether the control is loaded or not. Because the width and height will be changed while
            //// loading and then the ink will be drawn twice with wrong dimensions.
            if (Width > 0 && Height > 0)
            {
                if (Annotation is InkAnnotation inkAnnotation && inkAnnotation.State == InkState.Dry)
                {
                    if (inkAnnotation.CanTransformPoints)
                    {
                        int selectionBorderMargin = AnnotationConstants.SelectionBorderMargin;
                        double pageMultiplier = AnnotationConstants.PageSizeMultiplier;
                        double borderWidth = 0;
                        if (Annotation is InkAnnotation pathAnnotation)
                            borderWidth = pathAnnotation.BorderWidth;

                        //// This variable manages the padding around the ink stroke.
                        double internalValue = ((borderWidth / 2) * pageMultiplier) - selectionBorderMargin;

                        float xPosition = (float)((Bounds.X - internalValue) / pageMultiplier);
                        float yPosition = (float)((Bounds.Y - internalValue) / pageMultiplier);

                        float width1 = (float)((Bounds.Width + (internalValue * 2)) / pageMultiplier);
                        float height1 = (float)((Bounds.Height + (internalValue * 2)) / pageMultiplier);

                        RectF bounds = new RectF(xPosition, yPosition, width1, height1);

                        // The annotation rewrites its own PointsCollection to fit the new bounds,
                        // so it must run before the collection is read below.
                        inkAnnotation.TransformInkPointsOnBoundsChange(bounds);
                        List<List<float>> points = new List<List<float>>();

                        foreach (List<float> pointGroup in inkAnnotation.PointsCollection)
                        {
                            List<float> multipliedPoints = new List<float>();
                            //// Multiply the points with the page size multiplier.
                            for (int i = 0; i < pointGroup.Count; i++)
                                multipliedPoints.Add((float)(pointGroup[i] * AnnotationConstants.PageSizeMultiplier));

                            points.Add(multipliedPoints);
                        }

                        SetPointsCollection(points);
                        // The point set is replaced without a layout change, so the drawable is
                        // invalidated to repaint with the moved strokes.
                        InvalidateDrawable();
                    }

                    inkAnnotation.CanTransformPoints = true;
                }
            }
        }

        #endregion
    }
}
