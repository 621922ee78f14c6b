using Syncfusion.Pdf;
using Syncfusion.Maui.Core.Helper;
using Microsoft.Maui.Controls.Shapes;
using Syncfusion.Maui.Core.Annotations;

namespace Syncfusion.Maui.PdfViewer
{
    internal class TextMarkupAnnotationView : TextMarkupView, IAnnotationView
    {
        #region Fields

        private AnnotationSettings annotationSettings;

        #endregion  

        #region Properties

        /// <summary>
        /// Getting and setting the text markup annotation
        /// </summary>
        public Annotation Annotation
        {
            get;
            set;
        }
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

        internal override float Opacity { get { return this.Annotation.Opacity; } }

        internal List<Rect> ChildPlacedPageBounds { get; set; } = new List<Rect>();

        #endregion

        #region  Constructor
        /// <summary>
        ///  Initializes annotation view with required text markup annotation.
        /// </summary>
        internal TextMarkupAnnotationView(Annotation textMarkupAnnotation, AnnotationSettings annotationSettings)
        {
            this.Annotation = textMarkupAnnotation;
            SetAutomationId();
            this.annotationSettings = annotationSettings;
            DrawMarkupAnnotations(textMarkupAnnotation);
        }
        #endregion

        #region Methods
        /// <summary>
        /// Setting the automation id for the text markup annotation
        /// </summary>
        public void SetAutomationId()
        {
            if (string.IsNullOrEmpty(this.AutomationId))
                this.AutomationId = this.Annotation.GetType().ToString().Replace("Syncfusion.Maui.PdfViewer.", string.Empty);
        }

        /// <summary>
        /// Preserves the quality of a squiggly annotation when zooming in the PDF view,
        /// provided the zoom factor is 200% or more.
        /// </summary>
        internal void PreserveSquigglyQualityOnZoom()
        {
            if (AnnotationConstants.ZoomFactor < 2) return;
            if (Annotation is SquigglyAnnotation)
            {
                foreach (var child in this.Children)
                {
                    if (child is Microsoft.Maui.Controls.Shapes.Path)
                    {
                        ViewUtils.PreserveQualityOnZoom((View)child, AnnotationConstants.ZoomFactor);
                    }
                }
            }
        }

        /// <summary>
        /// Renders an annotation based on the provided `textMarkupAnnotation` by decoding the supplied bounding box,
        /// adjusting it for the page size multiplier and any necessary margins, and then determining the annotation type to draw appropriately on the canvas.
        /// </summary>
        /// <param name="textMarkupAnnotation"></param>
        private void DrawMarkupAnnotations(Annotation textMarkupAnnotation)
        {
            // The bounding box is in page units; everything below is scaled by PageSizeMultiplier
            // before placement.
            Rect position = (Rect)textMarkupAnnotation.BoundingBox;

            // Calculate the annotation bounds, which will be used to get relative annotation position in view transformed annotation. 
            Rect annotationBounds = new Rect(position.X * AnnotationConstants.PageSizeMultiplier - AnnotationConstants.SelectionBorderMargin,
                position.Y * AnnotationConstants.PageSizeMultiplier - AnnotationConstants.SelectionBorderMargin,
                (position.Width * AnnotationConstants.PageSizeMultiplier) + (AnnotationConstants.SelectionBorderMargin * 2),
                (position.Height * AnnotationConstants.PageSizeMultiplier) + (AnnotationConstants.SelectionBorderMargin * 2));

            Color color = textMarkupAnnotation.Color;
            double opacity = textMarkupAnnotation.Opacity;
            // Stays Highlight with empty bounds when the annotation is none of the four markup
            // types, so no children are drawn.
            var annotationType = TextMarkupAnnotationType.Highlight;
            List<RectF> textBounds = new List<RectF>();
            PdfPageRotateAngle pdfRotateAngle = PdfPageRotateAngle.RotateAngle0;
            // Update other annotation properties
            var highlightAnnotation = textMarkupAnnotation as HighlightAnnotation;
            if (highlightAnnotation != null)
            {
                textBounds = highlightAnnotation.TextBoundsCollection;
                pdfRotateAngle = highlightAnnotation.Rotation;
                annotationType = TextMarkupAnnotationType.Highlight;
            }
            else
            {
                var underlineAnnotation = textMarkupAnnotation as UnderlineAnnotation;
                if (underlineAnnotation != null)
                {
                    textBounds = underlineAnnotation.TextBoundsCollection;
                    pdfRotateAngle = underlineAnnotation.Rotation;
                    annotationType = TextMarkupAnnotationType.Underline;
                }
                else
                {
                    var strikeOutAnnotation = textMarkupAnnotation as StrikeOutAnnotation;
                    if (strikeOutAnnotation != null)
                    {
                        textBounds = strikeOutAnnotation.TextBoundsCollection;
                        pdfRotateAngle = strikeOutAnnotation.Rotation;
                        annotationType = TextMarkupAnnotationType.StrikeOut;
                    }
                    else
                    {
                        var squigglyAnnotation = textMarkupAnnotation as SquigglyAnnotation;
                        if (squigglyAnnotation != null)
                        {
                            textBounds = squigglyAnnotation.TextBoundsCollection;
                            pdfRotateAngle = squigglyAnnotation.Rotation;
                            annotationType = TextMarkupAnnotationType.Squiggly;
                        }
                    }
                }
            }
            // One child shape is created per text line; an empty collection leaves the view
            // without children.
            for (int i = 0; i < textBounds.Count; i++)
            {
                double annotationStrokeThickness = 0;

                RectF line = textBounds[i];
                // Each line rectangle is converted from page units into view units, the same space
                // as annotationBounds.
                line = new Rect(line.X * AnnotationConstants.PageSizeMultiplier,
                                line.Y * AnnotationConstants.PageSizeMultiplier,
                                line.Width * AnnotationConstants.PageSizeMultiplier,
                                line.Height * AnnotationConstants.PageSizeMultiplier);

                // Thickness is 5% of the line's extent across the text, which is its height when
                // upright and its width when turned 90 or 270 degrees. Note that line is already
                // scaled, so the multiplier is applied a second time here: a 10-unit line height
                // at multiplier 2 becomes 20, giving 20*2*0.05 = 2.
                if (pdfRotateAngle == PdfPageRotateAngle.RotateAngle0 || pdfRotateAngle == PdfPageRotateAngle.RotateAngle180)
                    annotationStrokeThickness = line.Height * AnnotationConstants.PageSizeMultiplier * 0.05;
                else
                    annotationStrokeThickness = line.Width * AnnotationConstants.PageSizeMultiplier * 0.05;
                Rect bounds = GetTransformedBounds(line, annotationBounds, annotationType, pdfRotateAngle, annotationStrokeThickness);
                // Create the annotation based on its type
                if (annotationType == TextMarkupAnnotationType.Highlight)
                {
                    var highlight = CreateHighlightPath(color, opacity);
                    SetLayoutBounds(highlight, bounds);
                    Children.Add(highlight);
                }
                else if (annotationType == TextMarkupAnnotationType.Underline)
                {
                    if (pdfRotateAngle == PdfPageRotateAngle.RotateAngle90 || pdfRotateAngle == PdfPageRotateAngle.RotateAngle270)
                    {
                        // Lengthens the line along the text direction by half a stroke so its end
                        // is not cut short.
                        bounds.Height = bounds.Height + (annotationStrokeThickness / 2);
                    }
                    else
                    {
                        bounds.Width = bounds.Width + (annotationStrokeThickness / 2);
                    }
                    var underline = CreateUnderline(color, opacity, annotationStrokeThickness, bounds, pdfRotateAngle);
                    SetLayoutBounds(underline, bounds);
                    Children.Add(underline);
                }
                else if (annotationType == TextMarkupAnnotationType.StrikeOut)
                {
                    if (pdfRotateAngle == PdfPageRotateAngle.RotateAngle90 || pdfRotateAngle == PdfPageRotateAngle.RotateAngle270)
                    {
                        bounds.Height = bounds.Height + (annotationStrokeThickness / 2);
                    }
                    else
                    {
                        bounds.Width = bounds.Width + (annotationStrokeThickness / 2);
                    }
                    var strikeOut = CreateStrikeoutLine(color, opacity, annotationStrokeThickness, bounds, pdfRotateAngle);
                    SetLayoutBounds(strikeOut, bounds);
                    Children.Add(strikeOut);
                }
                else if (annotationType == TextMarkupAnnotationType.Squiggly)
                {
                    var squiggly = CreateSquigglyPath(color, opacity, bounds, pdfRotateAngle);
                    SetLayoutBounds(squiggly, bounds);
                    Children.Add(squiggly);
                }
                // Records the scaled, unshifted line rectangle, in the same order as the children
                // added above.
                this.ChildPlacedPageBounds.Add(line);
            }
        }

        /// <summary>
        /// Calculates the transformed boundaries of an annotation under specific rotation and zoom scenarios.
        /// This method adjusts the placement of annotations so that they remain accurately aligned within a rotatable PDF view.
        /// </summary>
        /// <param name="lineBounds">Rectangular area of the annotation being processed</param>
        /// <param name="annotationBounds">Original bounds of the annotation</param>
        /// <param name="annotationType">Specifies the type of text markup (such as underlining, striking out etc.) being transformed</param>
        /// <param name="rotation">Indicates the orientation of the PDF page</param>
        /// <param name="annotationStrokeThickness">Thickness of the stroke for the annotation line</param> 
        /// <returns>Returns a Rect struct specifying new placement area for annotation, taking all transformation factors into account</returns>
        private Rect GetTransformedBounds(Rect lineBounds,
            Rect annotationBounds,
            TextMarkupAnnotationType annotationType,
            PdfPageRotateAngle rotation,
            double annotationStrokeThickness)
        {
            // Set the relative line bounds to the annotation bounds
            Rect finalPosition = new Rect(lineBounds.X - annotationBounds.X,
                                          lineBounds.Y - annotationBounds.Y,
                                          lineBounds.Width,
                                          lineBounds.Height);
            // Convert zero degree position for squigglyAnnotation
            if (annotationType == TextMarkupAnnotationType.Squiggly)
            {
                // Squiggly geometry is always built horizontally and rotated later, so its
                // rectangle is first swapped back to an upright width and height.
                finalPosition = GetZeroDegreeSquigglyPosition(finalPosition, rotation);
            }
            // Perform the rotated text position
            return GetRotatedTextMarkUpPosition(finalPosition, annotationType, rotation, annotationStrokeThickness);
        }

        /// <summary>
        ///  Creates a highlighting rectangle with the specified color and opacity for text markup.
        /// </summary>
        /// <param name="color">The color to be used for the highlight.</param>
        /// <param name="opacity">The opacity level of the highlight.</param>
        /// <returns>The created highlight rectangle.</returns>
        private Microsoft.Maui.Controls.Shapes.Path CreateHighlightPath(Color color, double opacity)
        {
            Microsoft.Maui.Controls.Shapes.Path highlight = new Microsoft.Maui.Controls.Shapes.Path();
            // Highlights are drawn at 30% of the annotation opacity so the text underneath stays
            // readable; opacity 1 yields an alpha factor of 0.3.
            Color color1 = color.MultiplyAlpha((float)opacity * 0.3f);
            highlight.Fill = color1;
            highlight.BackgroundColor = color1;

           return highlight;
        }

        /// <summary>
        /// Creates an underline with the specified color and opacity for text markup.
        /// </summary>
        /// <param name="color">The color to be used for the underline.</param>
        /// <param name="opacity">The opacity level of the underline.</param>
        /// <param name="strokeThickness">The stroke thickness of the underline</param>
        /// <param name="bounds">The bounds of the underline.</param>
        /// <param name="rotation">The rotation of the PDF page.</param>
        /// <returns>The created underline.</returns>
        private Microsoft.Maui.Controls.Shapes.Line CreateUnderline(Color color, double opacity, double strokeThickness, Rect bounds, PdfPageRotateAngle rotation)
        {
            var underline = new Microsoft.Maui.Controls.Shapes.Line();
            //Set the underline position based on the page rotation
            if (rotation == PdfPageRotateAngle.RotateAngle0)
            {
               underline.VerticalOptions = LayoutOptions.End;
               underline.HeightRequest = strokeThickness;
            }
            else if (rotation == PdfPageRotateAngle.RotateAngle180)
            {
               underline.VerticalOptions = LayoutOptions.Start;
               underline.HeightRequest = strokeThickness;
            }
            else if (rotation == PdfPageRotateAngle.RotateAngle90)
            {
               underline.HorizontalOptions = LayoutOptions.Start;
               underline.WidthRequest = strokeThickness;
            }
            else
            {
               underline.HorizontalOptions = LayoutOptions.End;
               underline.WidthRequest = strokeThickness;
            }
            underline.BackgroundColor = color.MultiplyAlpha((float)opacity);
            underline.Fill = color.MultiplyAlpha((float)opacity);
            return underline;
        }

        /// <summary>
        /// Creates a strikeout line with the specified color and opacity for text markup.
        /// </summary>
        /// <param name="color">The color used for the strikeout line.</param>
        /// <param name="opacity">The opacity level of the strikeout line.</param>
        /// <param name="strokeThickness">The stroke thickness of the strikeout line.</param>
        /// <param name="bounds">The bounds of the strikeout line.</param>
        /// <param name="rotation">The rotation of the PDF page.</param>
        /// <returns>The created strikeout line.</returns>
        private Microsoft.Maui.Controls.Shapes.Line CreateStrikeoutLine(Color color, double opacity, double strokeThickness, Rect bounds, PdfPageRotateAngle rotation)
        {
            var strikeoutLine = new Microsoft.Maui.Controls.Shapes.Line();
            //Set the Strikeout position as vertical center for 0 and 180 degree page rotation
            if (rotation == PdfPageRotateAngle.RotateAngle0 || rotation == PdfPageRotateAngle.RotateAngle180)
            {
                strikeoutLine.VerticalOptions = LayoutOptions.Center;
                strikeoutLine.HeightRequest = strokeThickness;
            }
            else
            {
                strikeoutLine.HorizontalOptions = LayoutOptions.Center;
                strikeoutLine.WidthRequest = strokeThickness;
            }
            strikeoutLine.BackgroundColor = color.MultiplyAlpha((float)opacity);
            strikeoutLine.Fill = color.MultiplyAlpha((float)opacity);
            return strikeoutLine;
        }

        /// <summary>
        /// Creates a squiggly path with the specified color and opacity for text markup.
        /// </summary>
        /// <param name="color">The color used for the squiggly path.</param>
        /// <param name="opacity">The opacity level of the squiggly path.</param>
        /// <param name="bounds">The bounds of the squiggly path.</param>
        /// <param name="rotation">The rotation of the PDF page.</param>
        /// <returns>The created squiggly path.</returns>
        private Microsoft.Maui.Controls.Shapes.Path CreateSquigglyPath(Color color, double opacity, Rect bounds, PdfPageRotateAngle rotation)
        {
            // Starts the wave one amplitude (13% of the height) in from the left and top so its
            // first upward step stays inside the view; the end point lies bounds.Width further
            // along.
            var squigglyLine = GetSquigglyGeometry(new Point(bounds.Height * 0.13, bounds.Height * 0.13), new Point(bounds.Height * 0.13 + bounds.Width, bounds.Height * 0.13), bounds.Height);
            squigglyLine.Stroke = color.MultiplyAlpha((float)opacity);
            squigglyLine.StrokeThickness = 0.5;

            //Perform the squiggly segment rotation while page rotate
            if (rotation == PdfPageRotateAngle.RotateAngle90 || rotation == PdfPageRotateAngle.RotateAngle270)
            {
                squigglyLine.AnchorX = 0;
                squigglyLine.AnchorY = 0;
                squigglyLine.Rotation = ConversionUtil.ConvertPdfRotateAngleToDouble(rotation);
            }
            return squigglyLine;
        }

        /// <summary>
        /// Sets the layout bounds for the specified view.
        /// </summary>
        /// <param name="view">The view to set the layout bounds for.</param>
        /// <param name="bounds">The bounds of the view.</param>
        private void SetLayoutBounds(View view, Rect bounds)
        {
            AbsoluteLayout.SetLayoutBounds(view, bounds);
        }

        /// <summary>
        /// Calculates the position of the squiggly annotation when the page rotation is either 90 degrees or 270 degrees.
        /// </summary>
        /// <param name="squigglyRect">The rectangle coordinates of the squiggly annotation.</param>
        /// <param name="rotation">The rotation of the PDF page.</param>
        /// <returns>The calculated position of the squiggly annotation.</returns>
        private Rect GetZeroDegreeSquigglyPosition(Rect squigglyRect, PdfPageRotateAngle rotation)
        {
            Rect position = squigglyRect;
            // Swapping X with Y and width with height converts a sideways rectangle into its
            // upright form; 0 and 180 are returned unchanged.
            if (rotation == PdfPageRotateAngle.RotateAngle90 || rotation == PdfPageRotateAngle.RotateAngle270)
            {
                position.X = squigglyRect.Y;
                position.Y = squigglyRect.X;
                position.Width = squigglyRect.Height;
                position.Height = squigglyRect.Width;
            }
            return position;
        }

        /// <summary>
        /// Calculates the position of the annotation based on the rotation and annotation type.
        /// </summary>
        /// <param name="annotationPosition">The initial position of the annotation.</param>
        /// <param name="annotationType">The type of the annotation.</param>
        /// <param name="rotation">The rotation of the PDF page.</param>
        /// <param name="annotationStrokeThickness">The stroke thickness of the annotation.</param>
        /// <returns>The calculated position of the annotation.</returns>
        private Rect GetRotatedTextMarkUpPosition(Rect annotationPosition, TextMarkupAnnotationType annotationType, PdfPageRotateAngle rotation, double annotationStrokeThickness)
        {
            // Only squiggly needs offsets, because it is the only type whose geometry is rotated
            // instead of aligned by layout options.
            if (annotationType == TextMarkupAnnotationType.Squiggly)
            {
                if (rotation == PdfPageRotateAngle.RotateAngle0)
                {
                    //Perform the squiggly position while zero degree
                    annotationPosition.X = annotationPosition.X - (annotationPosition.Height * 0.13);
                    // Moves the top to the text bottom minus one amplitude, so the wave hangs
                    // along the baseline.
                    annotationPosition.Y = annotationPosition.Bottom - (annotationPosition.Height * 0.13);
                }
                else if (rotation == PdfPageRotateAngle.RotateAngle180)
                {
                    //Perform the squiggly position while 180 degree
                    annotationPosition.X = annotationPosition.X - (annotationPosition.Height * 0.13);
                }
                else if (rotation == PdfPageRotateAngle.RotateAngle90)
                {
                    //Perform the squiggly position while 90 degree
                    double swappedX = annotationPosition.X;
                    // After the swap, Height holds the upright line height, so the amplitude
                    // 0.13*Height matches the one used in CreateSquigglyPath.
                    annotationPosition.X = annotationPosition.Y + (annotationPosition.Height * 0.13);
                    annotationPosition.Y = swappedX - (annotationPosition.Height * 0.13);
                }
                else if (rotation == PdfPageRotateAngle.RotateAngle270)
                {
                    //Perform the squiggly position while 270 degree
                    double swappedX = annotationPosition.X;
                    // For 270 degrees the pivot corner ends up on the far side, so the origin
                    // moves to the opposite edges.
                    annotationPosition.X = (annotationPosition.Y + annotationPosition.Height) - (annotationPosition.Height * 0.13);
                    annotationPosition.Y = (swappedX + annotationPosition.Width) + (annotationPosition.Height * 0.13);
                }
                return annotationPosition;
            }
            else
                return annotationPosition;
        }

        /// <summary>
        /// Generates a path for a squiggly line given the start and end points and the height of the line.
        /// </summary>
        /// <param name="startPoint">The starting point of the squiggly line.</param>
        /// <param name="endPoint">The ending point of the squiggly line.</param>
        /// <param name="height">The height of the squiggly line.</param>
        /// <returns>The path representing the squiggly line.</returns>
        private Microsoft.Maui.Controls.Shapes.Path GetSquigglyGeometry(Point startPoint, Point endPoint, double height)
        {

            // Only the distance matters here; the points are advanced along X, which assumes a
            // horizontal start-to-end line.
            var dx = startPoint.X - endPoint.X;
            var dy = startPoint.Y - endPoint.Y;
            var dist = System.Math.Sqrt(dx * dx + dy * dy);

            double X = startPoint.X;
            double Y = startPoint.Y;

            PathGeometry squigglyGeometry = new PathGeometry();
            PathFigure pathFigure = new PathFigure();
            pathFigure.StartPoint = startPoint;
            pathFigure.IsClosed = false;
            LineSegment lineSegment;

            bool check = false;
            double squigglyHeight = height * 0.13;
         
            Microsoft.Maui.Controls.Shapes.Path squigglyTextMarkUp = new Microsoft.Maui.Controls.Shapes.Path();

            List<Point> points = new List<Point>();
            // The wave alternates between Y - amplitude and Y, one step per amplitude. The loop
            // stops before overshooting, so a distance of less than one step draws no segments.
            for (double i = 0; i + squigglyHeight < dist; i = i + squigglyHeight)
            {
                if (check)
                {
                    lineSegment = new LineSegment();
                    lineSegment.Point = new Point(X + i + squigglyHeight, Y);
                }

                else
                {
                    lineSegment = new LineSegment();
                    lineSegment.Point = new Point(X + i + squigglyHeight, Y - squigglyHeight);
                }
                points.Add(new Point(lineSegment.Point.X, lineSegment.Point.Y));
                check = !check;
                pathFigure.Segments.Add(lineSegment);
            }

            squigglyGeometry.Figures.Add(pathFigure);
            squigglyTextMarkUp.Data = squigglyGeometry;
            return squigglyTextMarkUp;
        }

        #endregion

    }
}
