using Microsoft.Maui.Graphics;
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Defines the settings used for text search in the <see cref="SfPdfViewer"/>.
    /// </summary>
    public class TextSearchSettings
    {
        /// <summary>
        /// Gets or sets the color used to highlight the current text search instance.
        /// </summary>
        public Color CurrentMatchHighlightColor { get; set; } = Color.FromRgba(249, 125, 0, 80);

        /// <summary>
        /// Gets or sets the color used to highlight the other instances of searched text.
        /// </summary>
        public Color OtherMatchesHighlightColor { get; set; } = Color.FromRgba(255, 255, 0, 50);
    }
}
