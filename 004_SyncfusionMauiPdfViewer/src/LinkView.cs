using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Holds either a web address in Uri or an in-document target through Destination and
    /// DestinationPageNumber, as the link kind requires.
    /// </summary>
    internal class LinkView : InteractiveElement
    {
        /// <summary>
        /// Gets the Uri for web link annotation.
        /// </summary>
        internal string? Uri { get; set; }
        
        /// <summary>
        /// Gets the destination point.
        /// </summary>
        internal Point? Destination { get; set; }

        /// <summary>
        /// Gets the page number of destination.
        /// </summary>
        internal int DestinationPageNumber { get; set; } 
    }
}
