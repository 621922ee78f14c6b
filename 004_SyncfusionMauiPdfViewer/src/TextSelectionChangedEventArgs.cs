using System.Collections.Generic;

using Syncfusion.Drawing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents the event arguments for the TextSelectionChanged event.
    /// </summary>
    public class TextSelectionChangedEventArgs : global::System.EventArgs
    {
        /// <summary>
        /// Gets the selected text.
        /// </summary>
        public string SelectedText { get; }

        /// <summary>
        /// Gets the page number of the selected text.
        /// </summary>
        public int PageNumber { get; }

        /// <summary>
        ///  Gets the bounds of the  text-selected lines in the page.
        /// </summary>
        public List<RectangleF> SelectedTextLineBounds { get; internal set; } = new List<RectangleF>();

        /// <summary>
        /// Gets or sets a value indicating whether the text selection change event has been handled.
        /// </summary>
        public bool Handled { get; set; }

        /// <summary>
        /// Initializes a new instance of the TextSelectionChangedEventArgs class with the selected text and page number.
        /// </summary>
        /// <param name="selectedText">The selected text.</param>
        /// <param name="pageNumber">The page number of the selected text.</param>
        internal TextSelectionChangedEventArgs(string selectedText, int pageNumber)
        {
            // Both values are fixed at construction. Only Handled and the line bounds can change
            // afterwards.
            SelectedText = selectedText;
            PageNumber = pageNumber;
        }
    }
}
