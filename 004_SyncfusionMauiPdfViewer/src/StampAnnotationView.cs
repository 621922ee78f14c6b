using Syncfusion.Maui.Core.Annotations;
using Syncfusion.Maui.Core.Helper;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    ///  Represent the view for the stamp annotation
    /// </summary>
    internal class StampAnnotationView : StampView, IAnnotationView
    {
        #region Fields

        private AnnotationSettings annotationSettings;

        #endregion

        #region Public Properties

        /// <summary>
        /// Getting and setting the stamp annotation
        /// </summary>
        public Annotation Annotation
        {
            get;
            set;
        }

        #endregion

        #region Internal Properties          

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

        internal override float Opacity
        {
            get
            {
                return this.Annotation.Opacity;
            }
        }

        internal override int OriginalZIndex { get { return this.Annotation.ZOrder; } }

        #endregion

        #region constructor

        /// <summary>
        /// Initializes annotation view with required stamp annotation.
        /// </summary>
        internal StampAnnotationView(StampAnnotation stampAnnotation, AnnotationSettings annotationSettings) : base(stampAnnotation.Opacity)
        {
            // The view opacity follows the annotation opacity when a view is present.
            if (stampAnnotation.View != null)
                stampAnnotation.View.Opacity = stampAnnotation.Opacity;
            this.Annotation = stampAnnotation;            
            this.annotationSettings = annotationSettings;
            SetAutomationId();
            Grid outerBorder = new Grid();
            Grid border = new Grid();
            // The padding reserves room for the selection margin and border so the selector does
            // not overlap the stamp content.
            border.Padding = AnnotationConstants.SelectionBorderMargin + AnnotationConstants.SelectionBorderThickness;
            if (stampAnnotation.View != null)
            {
                // A view can have only one parent, so it is detached from any earlier Grid before
                // being added here; parents that are not a Grid are left untouched.
                this.RemoveParent(stampAnnotation);
                border.Children.Add(stampAnnotation.View);
            }
            outerBorder.Children.Add(border);
            Children.Add(outerBorder);
        }

        #endregion

        #region methods

        /// <summary>
        /// Setting the automation id for the stamp annotation
        /// </summary>
        public void SetAutomationId()
        {
            if (string.IsNullOrEmpty(this.AutomationId))
                this.AutomationId = this.Annotation.GetType().ToString().Replace("Syncfusion.Maui.PdfViewer.", string.Empty);
        }

        /// <summary>
        /// Removes the existing parent of the annotation view, if any.
        /// </summary>
        /// <param name="stampAnnotation">The annotation view from which the existing parent needs to be removed.</param>
        private void RemoveParent(StampAnnotation stampAnnotation)
        {
            if (stampAnnotation.View != null && stampAnnotation.View.Parent != null)
            {
                (stampAnnotation.View.Parent as Grid)?.Children.Remove(stampAnnotation.View);
            }
        }

        #endregion
    }
}
