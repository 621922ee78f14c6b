// Stands in for Syncfusion.Pdf.Graphics (colours, fonts and images given to annotations that are saved).
namespace Syncfusion.Pdf.Graphics
{
    public enum PdfFontFamily { Helvetica, Courier, TimesRoman, Symbol, ZapfDingbats }

    public enum PdfTextAlignment { Left, Center, Right, Justify }

    public struct PdfColor
    {
        public PdfColor(byte a, byte r, byte g, byte b) { A = a; R = r; G = g; B = b; }
        public PdfColor(Syncfusion.Drawing.Color color) : this(color.A, color.R, color.G, color.B) { }
        public byte A { get; }
        public byte R { get; }
        public byte G { get; }
        public byte B { get; }
    }

    public class PdfStandardFont
    {
        public PdfStandardFont(PdfFontFamily family, float size) { FontFamily = family; Size = size; }
        public PdfFontFamily FontFamily { get; }
        public float Size { get; }
    }

    public class PdfPen
    {
        public PdfColor Color { get; set; }
    }

    public class PdfBitmap
    {
        public PdfBitmap(Stream stream) { var copy = new MemoryStream(); stream.CopyTo(copy); Data = copy.ToArray(); }
        public byte[] Data { get; }
    }

    public class PdfGraphics
    {
        public List<(PdfBitmap Image, Syncfusion.Drawing.RectangleF Bounds)> Images { get; } = new();
        /// <summary>
        /// This only records the image and its bounds; nothing is drawn into page content, unlike
        /// Syncfusion's PdfGraphics.
        /// </summary>
        public void DrawImage(PdfBitmap image, Syncfusion.Drawing.RectangleF bounds) => Images.Add((image, bounds));
    }

    public class PdfTemplate
    {
        public PdfGraphics Graphics { get; } = new PdfGraphics();
    }
}
