using System.Linq;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer;

/// <summary>
/// Represents a signature form field within a PDF document, allowing for the association and management of signatures.
/// </summary>
/// <remarks>Use this class to handle signature fields in PDF forms, including setting, retrieving, and resetting
/// associated signatures. It extends the base FormField class and provides functionality specific to signature
/// inputs.</remarks>
public class SignatureFormField : FormField
{
    #region Fields

    /// <summary>
    /// Set through the public setter, which rescales the points, or through SetSignature, which
    /// stores the signature as it is.
    /// </summary>
    InkAnnotation? signature;
    #endregion

    #region Properties
    /// <summary>
    /// Keeps the last non-null signature; clearing Signature does not clear this.
    /// </summary>
    internal InkAnnotation? AssociatedSignature { get; private set; }

    /// <summary>
    /// Gets or sets the current signature annotation associated with this form field.
    /// </summary>
    /// <value>An <see cref="InkAnnotation"/> representing the signature drawn by the user, or <see langword="null"/> if no
    /// signature is present.</value>
    public InkAnnotation? Signature
    {
        get
        {
            return signature;
        }

        set
        {
            if (signature != value && !ReadOnly)
            {
                var oldValue = signature;
                signature = value;
                if (signature != null)
                {
                    AssociatedSignature = value;
                    // Rescaling runs before the notification, so listeners get points already
                    // fitted to the field.
                    ScalePointsToFitSignatureField();
                }

                OnPropertyChanged(nameof(Signature), oldValue, signature);
            }
        }
    }
    #endregion

    #region Constructor

    internal SignatureFormField(PdfLoadedSignatureField loadedSignature, int pageIndex) : base(loadedSignature, pageIndex)
    {
        if (loadedSignature.Items.Count == 0)
        {
            var bounds = new RectF(loadedSignature.Bounds.X, loadedSignature.Bounds.Y, loadedSignature.Bounds.Width, loadedSignature.Bounds.Height);
            bounds = ConversionUtil.AdjustForRotation(loadedSignature.Page.Size.Width, loadedSignature.Page.Size.Height, loadedSignature.Page.Rotation, bounds);
            var widget = new FormWidget(this, bounds, pageIndex);
            widget.BorderColor = new Color(loadedSignature.BorderColor.R, loadedSignature.BorderColor.G, loadedSignature.BorderColor.B, loadedSignature.BorderColor.A);
            widget.BorderWidth = loadedSignature.BorderWidth;
            FormWidgets.Add(widget);
        }
        else
        {
            foreach (PdfLoadedSignatureItem item in loadedSignature.Items)
            {
                var bounds = new RectF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
                bounds = ConversionUtil.AdjustForRotation(item.Page.Size.Width, item.Page.Size.Height, item.Page.Rotation, bounds);
                var widget = new FormWidget(this, bounds, item.PageIndex);
                widget.BorderColor = new Color(loadedSignature.BorderColor.R, loadedSignature.BorderColor.G, loadedSignature.BorderColor.B, loadedSignature.BorderColor.A);
                widget.BorderWidth = item.BorderWidth;

                FormWidgets.Add(widget);
            }
        }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Stores a signature without raising a change or rescaling, as for one already placed in the
    /// field.
    /// </summary>
    internal void SetSignature(InkAnnotation signature)
    {
        this.signature = signature;
        AssociatedSignature = signature;
    }

    internal override void Reset()
    {
        base.Reset();
        Signature = null;
    }

    /// <summary>
    /// Shifts the strokes so their minimum corner is the origin, then scales them to fit the first
    /// widget's box, keeping their aspect ratio and centring them. PointsCollection is a flat x, y
    /// list, so even indexes are x and odd indexes are y.
    /// </summary>
    void ScalePointsToFitSignatureField()
    {
        if (Signature != null)
        {
            List<List<float>> transformedPoints = new List<List<float>>();

            if (!Signature.PointsCollection.SelectMany(list => list).Any())
            {
                return;
            }

            // Find min and max values for x and y to normalize
            float minX = Signature.PointsCollection.SelectMany(list => list.Where((x, index) => index % 2 == 0)).Min();
            // With no points the method returns above; a zero width or height is widened below so
            // the ratios stay finite.
            float minY = Signature.PointsCollection.SelectMany(list => list.Where((y, index) => index % 2 != 0)).Min();
            float maxX = Signature.PointsCollection.SelectMany(list => list.Where((x, index) => index % 2 == 0)).Max();
            float maxY = Signature.PointsCollection.SelectMany(list => list.Where((y, index) => index % 2 != 0)).Max();
            if (maxX == minX)
            {
                minX -= 0.5f;
                maxX += 0.5f;
            }

            if (maxY == minY)
            {
                minY -= 0.5f;
                maxY += 0.5f;
            }

            // Normalize the points to fit within the specified bounds
            foreach (var pointList in Signature.PointsCollection)
            {
                for (int i = 0; i < pointList.Count; i += 2)
                {
                    pointList[i] -= minX; // Normalize x
                    pointList[i + 1] -= minY; // Normalize y
                }
            }

            // Calculate scaling factors
            Rect fieldBounds = new Rect(0, 0, maxX - minX, maxY - minY);
            // Only the first widget decides the target box, even when the field has several
            // widgets.
            Rect bounds = (Rect)this.FormWidgets[0].Bounds;

            // Step 2: Calculate the aspect ratios
            float fieldAspectRatio = (float)bounds.Width / (float)bounds.Height;
            float roundedRectAspectRatio = (float)fieldBounds.Width / (float)fieldBounds.Height;

            // Step 3: Calculate new dimensions for the rounded rectangle while maintaining its aspect ratio
            double scaledWidth = 0;
            double scaledHeight = 0;
            double offsetX = 0;
            double offsetY = 0;
            // Example: a 200x50 box (ratio 4) and a 100x100 drawing (ratio 1) give a 50x50 result,
            // offset by 75 on x to centre it.
            if (fieldAspectRatio > roundedRectAspectRatio)
            {
                // The field is wider than the rounded rectangle's aspect ratio
                scaledHeight = bounds.Height;
                scaledWidth = bounds.Height * roundedRectAspectRatio;
                offsetY = bounds.Y;
                offsetX = bounds.X + (bounds.Width - scaledWidth) / 2; // Center horizontally
            }
            else
            {
                // The field is taller than the rounded rectangle's aspect ratio
                scaledWidth = bounds.Width;
                scaledHeight = bounds.Width / roundedRectAspectRatio;
                offsetX = bounds.X;
                offsetY = bounds.Y + (bounds.Height - scaledHeight) / 2; // Center vertically
            }

            // Create the final scaled rounded rectangle bounds calculated based on the field's aspect ratio
            Rect roundedRectBounds = new Rect(offsetX + 0.5, offsetY + 0.5, scaledWidth - 1, scaledHeight - 1);

            // Calculate scaling factors for the points
            float scaleX = (float)roundedRectBounds.Width / (float)fieldBounds.Width;
            float scaleY = (float)roundedRectBounds.Height / (float)fieldBounds.Height;

            // Scale all points
            for (int i = 0; i < Signature.PointsCollection.Count; i++)
            {
                List<float> pointList = Signature.PointsCollection[i];
                List<float> scaledPointList = new List<float>();

                for (int j = 0; j < pointList.Count; j += 2)
                {
                    // fieldBounds starts at 0,0 after the normalizing step, so subtracting its
                    // origin changes nothing.
                    float scaledX = (float)((pointList[j] - fieldBounds.X) * scaleX + roundedRectBounds.X);
                    float scaledY = (float)((pointList[j + 1] - fieldBounds.Y) * scaleY + roundedRectBounds.Y);

                    scaledPointList.Add(scaledX);
                    scaledPointList.Add(scaledY);
                }

                transformedPoints.Add(scaledPointList);
            }
            // A new list replaces the stroke lists, so any earlier reference to them still holds
            // the normalized but unscaled points.
            Signature.PointsCollection = transformedPoints;
        }
    }
    #endregion
}
