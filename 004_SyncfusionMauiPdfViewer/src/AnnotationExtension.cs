/*
 * Writes a viewer-side annotation into a PDF page by turning it into a PDF library annotation,
 * either building a new one or updating one that is passed in. SaveToPage first converts the
 * annotation's bounding box into page space, then branches on the annotation's concrete type to
 * create or update the matching PDF object and copy its geometry and border width. A shared final
 * block copies name, author, subject, colors, opacity and flags onto whatever object came out of
 * the branch. It adds only newly created objects to the page, and regenerates the appearance for
 * most types. No state is kept between calls; the page and the optional existing annotation are
 * the only things written.
 */
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using System.Collections.Generic;
using Syncfusion.Drawing;
using System.Linq;
using Point = Microsoft.Maui.Graphics.Point;
using PointF = Microsoft.Maui.Graphics.PointF;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a class containing extension methods for the <see cref="Annotation"/> class.
    /// </summary>
    internal static class AnnotationExtension
    {
        /// <summary>
        /// Converts an <see cref="Annotation"/> object to a <see cref="PdfAnnotation"/> object 
        /// and saves it to a <see cref="PdfLoadedPage"/> object.
        /// </summary>
        /// <param name="annotation">The <see cref="Annotation"/> object to be converted and saved.</param>
        /// <param name="loadedPage">The <see cref="PdfLoadedPage"/> object to which the annotation should be saved.</param>
        /// <param name="pdfAnnotation">The <see cref="PdfAnnotation"/> object that should be created from the <see cref="Annotation"/> object.</param>
        /// <returns>The <see cref="PdfAnnotation"/> object that was created from the <see cref="Annotation"/> object.</returns>
        internal static PdfAnnotation? SaveToPage(this Annotation annotation, PdfLoadedPage loadedPage, PdfAnnotation? pdfAnnotation = null)
        {
            // The bounding box is passed through ConversionUtil.ReverseRotation with the page size
            // and rotation, then copied into a float RectangleF. That rectangle seeds new shape,
            // ink and popup objects. The final block also assigns it to Bounds for every result
            // except rubber stamps.
            var ConvertToPdfBounds = ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, annotation.BoundingBox);
            var bounds = new RectangleF((float)ConvertToPdfBounds.X, (float)ConvertToPdfBounds.Y, (float)ConvertToPdfBounds.Width, (float)ConvertToPdfBounds.Height);
            // Square and circle branches only set the border width on an existing object. Its
            // bounds and colors are refreshed by the shared block after the type branches.
            if (annotation is SquareAnnotation square)
            {
                if (pdfAnnotation == null)
                {
                    var newSquareAnnotation = new PdfSquareAnnotation(bounds);
                    // BorderWidth is truncated to an int, so a width of 2.7 is written as 2 and
                    // any width below 1 becomes 0.
                    newSquareAnnotation.Border.BorderWidth = (int)square.BorderWidth;
                    pdfAnnotation = newSquareAnnotation;
                }
                else
                {
                    switch (pdfAnnotation)
                    {
                        // An existing annotation can arrive as either loaded type. Each one stores
                        // the width under different properties, so each case writes every property
                        // it exposes. Any other existing type is left unchanged here.
                        case PdfLoadedSquareAnnotation loadedSquareAnnotation:
                            loadedSquareAnnotation.Border.BorderLineWidth = (int)square.BorderWidth;
                            break;
                        case PdfLoadedRectangleAnnotation loadedRectangleAnnotation:
                            loadedRectangleAnnotation.LineBorder.BorderWidth = (int)square.BorderWidth;
                            // The loaded rectangle gets the same truncated width on
                            // LineBorder.BorderWidth, Border.Width and LineBorder.BorderLineWidth.
                            loadedRectangleAnnotation.Border.Width = (int)square.BorderWidth;
                            loadedRectangleAnnotation.LineBorder.BorderLineWidth = (int)square.BorderWidth;
                            break;
                    }
                }
            }
            else if (annotation is CircleAnnotation circle)
            {
                if (pdfAnnotation == null)
                {
                    var newCircleAnnotation = new PdfCircleAnnotation(bounds);
                    newCircleAnnotation.Border.BorderWidth = (int)circle.BorderWidth;
                    pdfAnnotation = newCircleAnnotation;
                }
                else
                {
                    switch (pdfAnnotation)
                    {
                        case PdfLoadedCircleAnnotation loadedCircleAnnotation:
                            loadedCircleAnnotation.Border.BorderWidth = (int)circle.BorderWidth;
                            break;
                        case PdfLoadedEllipseAnnotation loadedEllipseAnnotation:
                            loadedEllipseAnnotation.Border.BorderLineWidth = (int)circle.BorderWidth;
                            loadedEllipseAnnotation.Border.BorderWidth = (int)circle.BorderWidth;
                            // The extra Border.Width assignment runs only when the ellipse object
                            // also matches PdfLoadedAnnotation through this cast.
                            if (loadedEllipseAnnotation as PdfLoadedStyledAnnotation is PdfLoadedAnnotation loadedAnnotation)
                                loadedAnnotation.Border.Width = (int)circle.BorderWidth;
                            break;
                    }
                }
            }
            else if (annotation is LineAnnotation line)
            {
                // Only the first four values of line.Points are read, as x1, y1, x2, y2, so the
                // collection must hold at least four entries. The points array receives the final
                // integer coordinates.
                int[] points = new int[4];
                float[] newPoints = new float[4] { line.Points[0], line.Points[1], line.Points[2], line.Points[3] };
                // Each endpoint goes through ReverseCropBox with the crop box origin and rotation
                // first, then through ReverseRotation with the page size. The same order is used
                // for polylines, polygons, ink and text markup.
                Point point = ConversionUtil.ReverseCropBox(loadedPage.CropBox.X, loadedPage.CropBox.Y, loadedPage.Rotation, newPoints[0], newPoints[1]);
                Point point1 = ConversionUtil.ReverseCropBox(loadedPage.CropBox.X, loadedPage.CropBox.Y, loadedPage.Rotation, newPoints[2], newPoints[3]);

                point = ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, point.X, point.Y);
                point1 = ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, point1.X, point1.Y);
                // The converted coordinates are truncated to whole numbers before the Y flip, even
                // though newPoints holds floats.
                newPoints[0] = (int)point.X;
                newPoints[1] = (int)point.Y;
                newPoints[2] = (int)point1.X;
                newPoints[3] = (int)point1.Y;

                points[0] = (int)newPoints[0];
                // Y is measured from the bottom by subtracting from the page height. On a
                // 792-point-high page, a converted y of 100 is stored as 692.
                points[1] = (int)(loadedPage.Size.Height - newPoints[1]);
                points[2] = (int)newPoints[2];
                points[3] = (int)(loadedPage.Size.Height - newPoints[3]);

                // A loaded line gets its points and widths rewritten in place. Otherwise a null or
                // PdfLineAnnotation input is handled in the default case; any other existing type
                // falls through untouched.
                switch (pdfAnnotation)
                {
                    case PdfLoadedLineAnnotation loadedLineAnnotation:
                        loadedLineAnnotation.LinePoints = points;
                        loadedLineAnnotation.LineBorder.BorderLineWidth = (int)line.BorderWidth;
                        loadedLineAnnotation.Border.Width = (int)line.BorderWidth;
                        break;
                    default:
                        if (pdfAnnotation == null || pdfAnnotation is PdfLineAnnotation)
                        {
                            PdfLineAnnotation? lineAnnotation = null;
                            if (pdfAnnotation == null)
                            {
                                // The line is created with the converted bounding box as its
                                // rectangle. The shared block later sets Bounds to the same value.
                                lineAnnotation = new PdfLineAnnotation(bounds);
                                pdfAnnotation = lineAnnotation;
                            }
                            else
                                lineAnnotation = pdfAnnotation as PdfLineAnnotation;
                            lineAnnotation!.LineBorder.BorderWidth = (int)line.BorderWidth;
                            lineAnnotation.LinePoints = points;
                            // Only Open maps to an open arrow ending; every other style writes None.
                            // Loaded lines never have their ending style rewritten.
                            lineAnnotation.EndLineStyle = line.LineEndingStyle == LineEndingStyle.Open ? PdfLineEndingStyle.OpenArrow : PdfLineEndingStyle.None;
                        }

                        break;
                }
            }
            else if (annotation is PolylineAnnotation polylineAnnotation)
            {
                var points = polylineAnnotation.Points;
                // annotationPoints stores the polyline as a flat x, y integer sequence, two slots
                // per vertex. For example, vertex 3 occupies indexes 6 and 7.
                var annotationPoints = new int[points.Count * 2];
                var transformedPoints = new List<PointF>();
                for (int i = 0; i < points.Count; i++)
                {
                    PointF point = (PointF)ConversionUtil.ReverseCropBox(loadedPage.CropBox.X, loadedPage.CropBox.Y, loadedPage.Rotation, points[i].X, points[i].Y);
                    point = (PointF)ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, point.X, point.Y);
                    transformedPoints.Add(new PointF(point.X, loadedPage.Size.Height - point.Y));

                    int j = i * 2;
                    annotationPoints[j] = (int)point.X;
                    // The page height and the Y value are truncated separately before subtracting.
                    // With a height of 792 and y of 100.7, the result is 692.
                    annotationPoints[j + 1] = (int)loadedPage.Size.Height - (int)point.Y;
                }

                // A loaded polyline is updated in place. In the default case a null input creates
                // a new polyline from the points. A non-null input that is not a
                // PdfPolyLineAnnotation makes the as-cast yield null, so nothing is written for
                // it.
                switch (pdfAnnotation)
                {
                    case PdfLoadedPolyLineAnnotation loadedPolyLineAnnotation:
                        loadedPolyLineAnnotation.PolylinePoints = annotationPoints;
                        // The loaded polyline takes BorderWidth without an int cast for
                        // Border.Width and LineBorder.BorderLineWidth.
                        loadedPolyLineAnnotation.Border.Width = polylineAnnotation.BorderWidth;
                        loadedPolyLineAnnotation.LineBorder.BorderLineWidth = polylineAnnotation.BorderWidth;
                        break;
                    default:
                        PdfPolyLineAnnotation? graphicslinePath = null;
                        if (pdfAnnotation == null)
                        {
                            // The new polyline is built directly from the flattened integer points
                            // with empty text. Its points are assigned again just below along with
                            // the widths.
                            graphicslinePath = new PdfPolyLineAnnotation(annotationPoints, string.Empty);
                            pdfAnnotation = graphicslinePath as PdfAnnotation;
                        }
                        else
                        {
                            graphicslinePath = pdfAnnotation as PdfPolyLineAnnotation;
                        }

                        if (graphicslinePath != null)
                        {
                            graphicslinePath.Border.BorderLineWidth = polylineAnnotation.BorderWidth;
                            graphicslinePath.Border.BorderWidth = (int)polylineAnnotation.BorderWidth;
                            graphicslinePath.PolylinePoints = annotationPoints;
                        }

                        break;
                }
            }
            else if (annotation is PolygonAnnotation polygonAnnotation)
            {
                // Polygon vertices use the same two-step conversion, bottom-up Y flip and flat
                // integer layout as the polyline branch above.
                var points = polygonAnnotation.Points;
                var annotationPoints = new int[points.Count * 2];
                var transformedPoints = new List<PointF>();
                for (int i = 0; i < points.Count; i++)
                {
                    PointF point = (PointF)ConversionUtil.ReverseCropBox(loadedPage.CropBox.X, loadedPage.CropBox.Y, loadedPage.Rotation, points[i].X, points[i].Y);
                    point = (PointF)ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, point.X, point.Y);
                    transformedPoints.Add(new PointF(point.X, loadedPage.Size.Height - point.Y));

                    int j = i * 2;
                    annotationPoints[j] = (int)point.X;
                    annotationPoints[j + 1] = (int)loadedPage.Size.Height - (int)point.Y;
                }

                switch (pdfAnnotation)
                {
                    case PdfLoadedPolygonAnnotation loadedPolygonAnnotation:
                        loadedPolygonAnnotation.PolygonPoints = annotationPoints;
                        // Border is read into a local, changed, and assigned back to the loaded
                        // polygon, so the new widths are applied through the setter.
                        var loadedBorder = loadedPolygonAnnotation.Border;
                        loadedBorder.BorderWidth = (int)polygonAnnotation.BorderWidth;
                        loadedBorder.BorderLineWidth = (int)polygonAnnotation.BorderWidth;
                        loadedPolygonAnnotation.Border = loadedBorder;
                        break;
                    default:
                        // Only a null input or an existing PdfPolygonAnnotation is handled. Other
                        // existing types reach the shared block with their points unchanged.
                        if (pdfAnnotation == null || pdfAnnotation is PdfPolygonAnnotation)
                        {
                            PdfPolygonAnnotation? polygon = null;
                            if (pdfAnnotation == null)
                            {
                                polygon = new PdfPolygonAnnotation(annotationPoints, string.Empty);
                                pdfAnnotation = polygon as PdfAnnotation;
                            }
                            else
                            {
                                polygon = pdfAnnotation as PdfPolygonAnnotation;
                            }

                            if (polygon != null)
                            {
                                polygon.Border.BorderLineWidth = polygonAnnotation.BorderWidth;
                                polygon.Border.BorderWidth = (int)(polygonAnnotation.BorderWidth);
                                polygon.PolygonPoints = annotationPoints;
                            }
                        }

                        break;
                }
            }
            else if (annotation is InkAnnotation inkAnnotation)
            {
                // Each ink stroke is a flat list of x, y floats. The loop steps by two, so every
                // stroke needs an even number of values, and PointsCollection must not be null.
                var points = new List<List<float>>();
                var pdfPoints = new List<List<float>>();
                foreach (var inkPoint in inkAnnotation.PointsCollection!)
                {
                    var transPoints = new List<float>();
                    for (int i = 0; i < inkPoint.Count; i += 2)
                    {
                        Point point = ConversionUtil.ReverseCropBox(loadedPage.CropBox.X, loadedPage.CropBox.Y, loadedPage.Rotation, (double)inkPoint[i], (double)inkPoint[i + 1]);
                        point = ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, point.X, point.Y);
                        transPoints.Add((float)point.X);
                        transPoints.Add((float)point.Y);

                    }
                    // The first pass converts every pair through ReverseCropBox and
                    // ReverseRotation into pdfPoints. The second pass builds points with each Y
                    // replaced by page height minus Y.
                    pdfPoints.Add(transPoints);
                }

                foreach (var point in pdfPoints)
                {
                    var pts = new List<float>();
                    for (int i = 0; i < point.Count; i += 2)
                    {
                        pts.Add(point[i]);
                        pts.Add((float)loadedPage.Size.Height - point[i + 1]);
                    }
                    points.Add(pts);
                }

                // Loaded and new ink objects receive the same stroke list, and their width is
                // written to Border.Width, BorderLineWidth and BorderWidth as a truncated int.
                switch (pdfAnnotation)
                {
                    case PdfLoadedInkAnnotation inkAnnot:
                        inkAnnot.InkPointsCollection = points;
                        inkAnnot.Border.Width = (int)inkAnnotation.BorderWidth;
                        inkAnnot.BorderLineWidth = (int)inkAnnotation.BorderWidth;
                        inkAnnot.BorderWidth = (int)inkAnnotation.BorderWidth;
                        break;
                    default:
                        if (pdfAnnotation == null || pdfAnnotation is PdfInkAnnotation)
                        {
                            PdfInkAnnotation? pdfInkAnnotation = null;
                            if (pdfAnnotation == null)
                            {
                                // A new ink annotation has no bounds constructor, so Bounds is set
                                // here from the converted bounding box.
                                pdfInkAnnotation = new PdfInkAnnotation();
                                pdfInkAnnotation.Bounds = bounds;
                                pdfAnnotation = pdfInkAnnotation;
                            }
                            else
                                pdfInkAnnotation = pdfAnnotation as PdfInkAnnotation;

                            pdfInkAnnotation!.InkPointsCollection = points;
                            pdfInkAnnotation.Border.Width = (int)inkAnnotation.BorderWidth;
                            pdfInkAnnotation.BorderLineWidth = (int)inkAnnotation.BorderWidth;
                            pdfInkAnnotation.BorderWidth = (int)inkAnnotation.BorderWidth;
                        }

                        break;
                }
            }
            else if (annotation is StampAnnotation stampAnnotation)
            {
                if (pdfAnnotation == null)
                {
                    // The stamp rectangle takes its position from the converted bounds but its
                    // width and height from the untransformed bounding box. Because the shared
                    // block skips Bounds for rubber stamps, this rectangle is kept.
                    var newSize = new RectangleF(bounds.X, bounds.Y, annotation.BoundingBox.Width, annotation.BoundingBox.Height);
                    PdfAnnotationRotateAngle rotation = PdfAnnotationRotateAngle.RotateAngle0;
                    // Page rotation is mapped value by value to the stamp rotation; any other page
                    // rotation leaves RotateAngle0.
                    if (loadedPage.Rotation == PdfPageRotateAngle.RotateAngle90)
                        rotation = PdfAnnotationRotateAngle.RotateAngle90;
                    else if (loadedPage.Rotation == PdfPageRotateAngle.RotateAngle180)
                        rotation = PdfAnnotationRotateAngle.RotateAngle180;
                    else if (loadedPage.Rotation == PdfPageRotateAngle.RotateAngle270)
                        rotation = PdfAnnotationRotateAngle.RotateAngle270;

                    // A custom stamp draws its image into the normal appearance, filling the
                    // bounding box size from the origin. Without a stream it is saved with no
                    // image and no rotation set. A standard stamp uses StampType as its icon
                    // instead.
                    if (stampAnnotation.IsCustomStamp)
                    {
                        var rubberStamp = new PdfRubberStampAnnotation(newSize);
                        if (stampAnnotation.Stream != null)
                        {
                            var stream = stampAnnotation.Stream;
                            var image = new PdfBitmap(stream);
                            rubberStamp.Rotate = rotation;
                            rubberStamp.Appearance.Normal.Graphics.DrawImage(image, new RectangleF(0, 0, annotation.BoundingBox.Width, annotation.BoundingBox.Height));
                        }
                        pdfAnnotation = rubberStamp as PdfAnnotation;
                    }
                    else
                    {
                        var rubberStamp = new PdfRubberStampAnnotation(newSize);
                        rubberStamp.Icon = stampAnnotation.StampType;
                        rubberStamp.Rotate = rotation;
                        pdfAnnotation = rubberStamp as PdfAnnotation;
                    }
                }
                else
                {
                    // For an existing stamp, only custom stamps with an image stream are redrawn.
                    // This time the rotation is a direct enum cast from the page rotation.
                    // Non-custom stamps and other types are left as they are.
                    var rubberStamp = pdfAnnotation as PdfRubberStampAnnotation;
                    if (rubberStamp != null)
                    {
                        if (stampAnnotation.IsCustomStamp)
                        {
                            if (stampAnnotation.Stream != null)
                            {
                                var stream = stampAnnotation.Stream;
                                var image = new PdfBitmap(stream);
                                rubberStamp.Rotate = (PdfAnnotationRotateAngle)loadedPage.Rotation;
                                rubberStamp.Appearance.Normal.Graphics.DrawImage(image, new RectangleF(0, 0, annotation.BoundingBox.Width, annotation.BoundingBox.Height));
                            }
                        }
                    }
                }
            }
            else if (annotation is HighlightAnnotation || annotation is StrikeOutAnnotation || annotation is UnderlineAnnotation || annotation is SquigglyAnnotation)
            {
                var textBounds = new List<RectF>();
                // Highlight is the starting markup type. Each matched class then supplies its own
                // TextBoundsCollection and type.
                PdfTextMarkupAnnotationType textMarkupAnnotationType = PdfTextMarkupAnnotationType.Highlight;
                if (annotation is HighlightAnnotation highlight)
                {
                    textBounds = highlight.TextBoundsCollection;
                    textMarkupAnnotationType = PdfTextMarkupAnnotationType.Highlight;
                }
                else if (annotation is StrikeOutAnnotation strikeOut)
                {
                    textBounds = strikeOut.TextBoundsCollection;
                    textMarkupAnnotationType = PdfTextMarkupAnnotationType.StrikeOut;
                }
                else if (annotation is UnderlineAnnotation underline)
                {
                    textBounds = underline.TextBoundsCollection;
                    textMarkupAnnotationType = PdfTextMarkupAnnotationType.Underline;
                }
                else if (annotation is SquigglyAnnotation squiggly)
                {
                    textBounds = squiggly.TextBoundsCollection;
                    textMarkupAnnotationType = PdfTextMarkupAnnotationType.Squiggly;
                }

                if (pdfAnnotation == null)
                {
                    PdfTextMarkupAnnotation textMarkup = new PdfTextMarkupAnnotation();
                    var boundsCollection = new List<RectangleF>();
                    foreach (var bounds_textBounds in textBounds)
                    {
                        // Only the rectangle's origin goes through ReverseCropBox; its width and
                        // height are kept. The rebuilt rectangle then goes through
                        // ReverseRotation. Unlike lines and shapes, no bottom-up Y flip is applied
                        // here.
                        Point location = ConversionUtil.ReverseCropBox(loadedPage.CropBox.X, loadedPage.CropBox.Y, loadedPage.Rotation, bounds_textBounds.X, bounds_textBounds.Y);
                        RectF newTextBounds = new RectF((float)location.X, (float)location.Y, bounds_textBounds.Width, bounds_textBounds.Height);
                        var rotatedTextBounds = (RectF)ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, newTextBounds);

                        boundsCollection.Add(new RectangleF((float)rotatedTextBounds.X, (float)rotatedTextBounds.Y, (float)rotatedTextBounds.Width, (float)rotatedTextBounds.Height));
                    }
                    textMarkup.BoundsCollection = boundsCollection;
                    textMarkup.TextMarkupAnnotationType = textMarkupAnnotationType;
                    pdfAnnotation = textMarkup;
                }
                else
                {
                    // Only a loaded text markup object has its rectangles replaced. Any other
                    // existing object keeps its old rectangles, and its type is never changed on
                    // update.
                    switch (pdfAnnotation)
                    {
                        case PdfLoadedTextMarkupAnnotation loadedTextMarkupAnnotation:
                            var newBounds = new List<RectangleF>();
                            foreach (var bounds_textBounds in textBounds)
                            {
                                Point location = ConversionUtil.ReverseCropBox(loadedPage.CropBox.X, loadedPage.CropBox.Y, loadedPage.Rotation, bounds_textBounds.X, bounds_textBounds.Y);
                                RectF newTextBounds = new RectF((float)location.X, (float)location.Y, bounds_textBounds.Width, bounds_textBounds.Height);
                                var rotatedTextBounds = (RectF)ConversionUtil.ReverseRotation(loadedPage.Size.Width, loadedPage.Size.Height, loadedPage.Rotation, newTextBounds);

                                newBounds.Add(new RectangleF((float)rotatedTextBounds.X, (float)rotatedTextBounds.Y, (float)rotatedTextBounds.Width, (float)rotatedTextBounds.Height));
                            }
                            loadedTextMarkupAnnotation.BoundsCollection = newBounds;
                            break;
                    }
                }
            }
            else if (annotation is StickyNoteAnnotation stickyNote)
            {
                // A new popup takes the sticky note's icon and text. An existing loaded popup gets
                // them later in the shared block.
                if (pdfAnnotation == null)
                {
                    var popup = new PdfPopupAnnotation(bounds);
                    popup.Icon = stickyNote.Icon;
                    popup.Text = stickyNote.Text;

                    pdfAnnotation = popup;
                }
            }
            else if (annotation is FreeTextAnnotation freeText)
            {
                // A new free text object takes border width and markup text here. The shared block
                // then adds its text, border color, font, rotation and colors.
                if (pdfAnnotation == null)
                {
                    var pdfFreeTextAnnotation = new PdfFreeTextAnnotation(bounds);
                    pdfFreeTextAnnotation.Border.Width = freeText.BorderWidth;
                    pdfFreeTextAnnotation.MarkupText = freeText.Text;

                    pdfAnnotation = pdfFreeTextAnnotation;
                }
            }

            // This block runs for every branch that produced or received an object. When no type
            // matched and nothing was passed in, the method returns null.
            if (pdfAnnotation != null)
            {
                // Every result except rubber stamps gets the converted bounding box as Bounds,
                // replacing any bounds set by a constructor above.
                if (!(pdfAnnotation is PdfRubberStampAnnotation))
                    pdfAnnotation.Bounds = bounds;
                // Name, author and subject are copied only when non-empty, so an empty value never
                // clears the one already on an existing annotation.
                if (!string.IsNullOrEmpty(annotation.Name))
                    pdfAnnotation.Name = annotation.Name;
                if (!string.IsNullOrEmpty(annotation.Author))
                    pdfAnnotation.Author = annotation.Author;
                if (!string.IsNullOrEmpty(annotation.Subject))
                    pdfAnnotation.Subject = annotation.Subject;

                // Color channels from 0 to 1 are scaled to bytes by truncation; for example, 0.5
                // becomes 127 and 1.0 becomes 255.
                byte alpha = (byte)(annotation.Color.Alpha * 255);
                byte red = (byte)(annotation.Color.Red * 255);
                byte green = (byte)(annotation.Color.Green * 255);
                byte blue = (byte)(annotation.Color.Blue * 255);
                // Border color channels stay zero unless the annotation is free text, and they are
                // used only by the free text cases below.
                byte borderColor_a = 0;
                byte borderColor_r = 0;
                byte borderColor_g = 0;
                byte borderColor_b = 0;
                if (annotation is FreeTextAnnotation freeText)
                {
                    pdfAnnotation.Text = freeText.Text;
                    borderColor_a = (byte)(freeText.BorderColor.Alpha * 255);
                    borderColor_r = (byte)(freeText.BorderColor.Red * 255);
                    borderColor_g = (byte)(freeText.BorderColor.Green * 255);
                    borderColor_b = (byte)(freeText.BorderColor.Blue * 255);
                }
                pdfAnnotation.Color = new PdfColor(alpha, red, green, blue);
                switch (pdfAnnotation)
                {
                    // Text markup objects also receive the stroke color as TextMarkupColor.
                    case PdfTextMarkupAnnotation textMarkupAnnotation:
                        textMarkupAnnotation.TextMarkupColor = pdfAnnotation.Color;
                        break;
                    // The hard cast assumes a loaded popup is only ever paired with a
                    // StickyNoteAnnotation; any other source type throws InvalidCastException
                    // here.
                    case PdfLoadedPopupAnnotation loadedPopupAnnotation:                       
                        var annot = (StickyNoteAnnotation)annotation;
                        loadedPopupAnnotation.Text = annot.Text;
                        loadedPopupAnnotation.Icon = annot.Icon;

                        pdfAnnotation = loadedPopupAnnotation;
                        break;
                }

                // The color variables are reused for the fill color, so from here alpha holds the
                // fill alpha, not the stroke alpha.
                alpha = (byte)(annotation.FillColor.Alpha * 255);
                red = (byte)(annotation.FillColor.Red * 255);
                green = (byte)(annotation.FillColor.Green * 255);
                blue = (byte)(annotation.FillColor.Blue * 255);
                pdfAnnotation.InnerColor = new PdfColor(alpha, red, green, blue);
                switch (pdfAnnotation)
                {
                    // For new free text, the stroke color becomes TextMarkupColor and Color is
                    // then replaced by the fill. When the fill alpha is 0, Color is set to
                    // transparent instead. The font is always Helvetica at the annotation's font
                    // size.
                    case PdfFreeTextAnnotation pdfFreeText:
                        pdfFreeText.BorderColor = new PdfColor(borderColor_a, borderColor_r, borderColor_g, borderColor_b);
                        var freeTextAnnotation = (FreeTextAnnotation)annotation;
                        pdfFreeText.Font = new PdfStandardFont(PdfFontFamily.Helvetica, (float)freeTextAnnotation.FontSize);
                        pdfFreeText.Rotate = (PdfAnnotationRotateAngle)loadedPage.Rotation;
                        pdfFreeText.TextMarkupColor = pdfAnnotation.Color;
                        if (alpha == 0)
                            pdfFreeText.Color = new PdfColor(Syncfusion.Drawing.Color.Transparent);
                        else
                            pdfFreeText.Color = pdfAnnotation.InnerColor;
                        break;
                    // Existing free text is refreshed with font, border width and colors, but
                    // unlike new free text its rotation is not changed. The cast assumes the
                    // source is a FreeTextAnnotation.
                    case PdfLoadedFreeTextAnnotation loadedFreeText:
                        var freeText1 = (FreeTextAnnotation)annotation;
                        loadedFreeText.Font = new PdfStandardFont(PdfFontFamily.Helvetica, (float)freeText1.FontSize);
                        loadedFreeText.Border.Width = freeText1.BorderWidth;
                        loadedFreeText.TextMarkupColor = pdfAnnotation.Color;
                        loadedFreeText.Color = pdfAnnotation.InnerColor;
                        loadedFreeText.BorderColor = new PdfColor(borderColor_a, borderColor_r, borderColor_g, borderColor_b);                     
                        break;
                }
                pdfAnnotation.Opacity = annotation.Opacity;
                // Sticky notes also get NoRotate and NoZoom. Every annotation is printable, and
                // Locked is added only when IsLocked is set.
                if (annotation is StickyNoteAnnotation)
                {
                    if (annotation.IsLocked)
                        pdfAnnotation.AnnotationFlags = PdfAnnotationFlags.Locked | PdfAnnotationFlags.NoRotate | PdfAnnotationFlags.NoZoom | PdfAnnotationFlags.Print;
                    else
                        pdfAnnotation.AnnotationFlags = PdfAnnotationFlags.NoRotate | PdfAnnotationFlags.NoZoom | PdfAnnotationFlags.Print;
                }
                else
                {
                    if (annotation.IsLocked)
                        pdfAnnotation.AnnotationFlags = PdfAnnotationFlags.Locked | PdfAnnotationFlags.Print;
                    else
                        pdfAnnotation.AnnotationFlags = PdfAnnotationFlags.Print;
                }
                // Only newly created objects are added to the page, so an existing loaded
                // annotation is not added a second time.
                if (!(pdfAnnotation is PdfLoadedAnnotation))
                {
                    loadedPage.Annotations.Add(pdfAnnotation);
                }

                // The appearance is regenerated after every property above has been set. Ink,
                // loaded ink, loaded rubber stamps, popups and both text markup types are
                // excluded.
                bool flag_SetAppearance = !(pdfAnnotation is PdfInkAnnotation) && !(pdfAnnotation is PdfLoadedInkAnnotation) && !(pdfAnnotation is PdfLoadedRubberStampAnnotation) && !(pdfAnnotation is PdfPopupAnnotation) && !(pdfAnnotation is PdfTextMarkupAnnotation) && !(pdfAnnotation is PdfLoadedTextMarkupAnnotation);

                if (flag_SetAppearance)
                    pdfAnnotation.SetAppearance(true);// SetAppearance generates the annotation
            }
            // The returned object is the one written to the page: the newly created annotation, or
            // the same instance that was passed in.
            return pdfAnnotation;
        }
    }
}
