/*
 * Renders a shape annotation by handing its shape type, border, opacity and colours to the base
 * drawable view. It feeds line, polyline and polygon annotations their vertices converted from
 * page units to view units with the page-size multiplier. Other shape types get no point
 * collection here. The override properties read colour, fill, opacity and z-order from the wrapped
 * annotation at each access, so they reflect later changes to it. Selector colour depends on
 * whether the settings allow the annotation to be edited.
 */
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represent the view for the shape annotation 
    /// </summary>
    internal class ShapeAnnotationView : ShapeDrawableView, IAnnotationView
    {
        #region Fields

        private AnnotationSettings annotationSettings;

        #endregion

        #region Internal Properties  

        /// <summary>
        /// The base view uses this factor to move between page units and view units.
        /// </summary>
        internal override float PageMultiplier => (float)AnnotationConstants.PageSizeMultiplier;

        internal override Color SelectorColor
        {
            get
            {
                if (annotationSettings.CanEdit(Annotation))
                    return annotationSettings.Selector.Color;
                else
                    return annotationSettings.Selector.LockedColor;
            }
        }

        internal override int OriginalZIndex { get { return this.Annotation.ZOrder; } }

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

        internal override Color FillColor
        {
            get
            {
                return this.Annotation.FillColor;
            }
        }

        internal override float StrokeThickness
        {
            get
            {
                // Border width is scaled into view units to match the scaled vertices; any
                // non-shape annotation reports zero thickness.
                if (Annotation is ShapeAnnotation annotation)
                    return (float)(annotation.BorderWidth * AnnotationConstants.PageSizeMultiplier);
                else
                    return 0;
            }
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Getting and setting the native shape annotation
        /// </summary>
        public Annotation Annotation
        {
            get;
            set;
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes annotation view with required shape annotation.
        /// </summary>
        internal ShapeAnnotationView(ShapeAnnotation shapeAnnotation, Syncfusion.Maui.Core.Annotations.ShapeType shapeType, AnnotationSettings annotationSettings) : base(shapeType, shapeAnnotation.BorderWidth, shapeAnnotation.Opacity, shapeAnnotation.Color, shapeAnnotation.FillColor)
        {
            this.Annotation = shapeAnnotation;
            // The annotation is assigned first because SetAutomationId reads its runtime type.
            SetAutomationId();
            this.annotationSettings = annotationSettings;
            var pageMultiplier = AnnotationConstants.PageSizeMultiplier;
            if (shapeAnnotation is LineAnnotation)
            {
                LineAnnotation lineAnnotation = shapeAnnotation as LineAnnotation;
                // Only the first four values of Points are scaled, so a line annotation is
                // expected to hold at least four; for example, with a multiplier of 2, the values
                // [1, 2, 3, 4] become [2, 4, 6, 8].
                LinePoints = new[] { (float)(lineAnnotation.Points[0] * pageMultiplier), (float)(lineAnnotation.Points[1] * pageMultiplier), (float)(lineAnnotation.Points[2] * pageMultiplier), (float)(lineAnnotation.Points[3] * pageMultiplier) };
            }
            else
            {
                if (shapeAnnotation is PolylineAnnotation)
                {
                    PolylineAnnotation polylineAnnotation = shapeAnnotation as PolylineAnnotation;
                    List<PointF> points = new List<PointF>();
                    // Each vertex keeps its order and has X and Y scaled separately.
                    for (int i = 0; i < polylineAnnotation?.Points.Count; i++)
                    {
                        points.Add(new PointF((float)(polylineAnnotation.Points[i].X * pageMultiplier), (float)(polylineAnnotation.Points[i].Y * pageMultiplier)));
                    }
                    PolylinePoints = points;
                }
                else if (shapeAnnotation is PolygonAnnotation)
                {
                    PolygonAnnotation polygonAnnotation = shapeAnnotation as PolygonAnnotation;
                    List<PointF> points = new List<PointF>();
                    for (int i = 0; i < polygonAnnotation?.Points.Count; i++)
                    {
                        points.Add(new PointF((float)(polygonAnnotation.Points[i].X * pageMultiplier), (float)(polygonAnnotation.Points[i].Y * pageMultiplier)));
                    }
                    // Polygon vertices go into the same PolylinePoints property as polyline
                    // vertices.
                    PolylinePoints = points;
                }
            }
        }

        #endregion

        #region Methods        

        /// <summary>
        /// Setting the automation id for the shape annotation
        /// </summary>
        public void SetAutomationId()
        {
            // An existing automation id is kept; otherwise the type name minus its namespace
            // prefix is used, such as "PolygonAnnotation".
            if (string.IsNullOrEmpty(this.AutomationId))
                this.AutomationId = this.Annotation.GetType().ToString().Replace("Syncfusion.Maui.PdfViewer.", string.Empty);
        }

        #endregion
    }
}
