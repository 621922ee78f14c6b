using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Annotations;
using Microsoft.Maui.Controls.Shapes;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the settings for text selection highlight color.
    /// </summary>
    public class TextSelectionSettings
    {
        /// <summary>
        /// Gets or sets the highlight color for selected text.
        /// </summary>
        public Color HighlightColor { get; set; } = Color.FromRgba(24,80,194,89);
    }
}
