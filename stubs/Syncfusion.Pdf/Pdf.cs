// Stands in for Syncfusion.Pdf (pages of a loaded document), backed by a PdfPig page.
using Syncfusion.Drawing;
using Syncfusion.Pdf.Interactive;

namespace Syncfusion.Pdf
{
    public enum PdfPageRotateAngle { RotateAngle0, RotateAngle90, RotateAngle180, RotateAngle270 }

    public class PdfPageBase
    {
        /// <summary>Page size in points, before rotation.</summary>
        public SizeF Size { get; internal set; }
        public PdfPageRotateAngle Rotation { get; internal set; }
    }

    public class PdfLoadedPage : PdfPageBase
    {
        public RectangleF CropBox { get; internal set; }
        public List<PdfAnnotation> Annotations { get; } = new List<PdfAnnotation>();
    }
}
