using System;
namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Provides data for the <see cref="SfPdfViewer.SearchProgress"/> event. 
    /// </summary>
    public class TextSearchProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the shared result object, so every progress event shows the running totals.
        /// </summary>
        internal TextSearchProgressEventArgs(TextSearchResult searchResults)
        {
            SearchResult = searchResults;
        }

        /// <summary>
        /// Get the <see cref="TextSearchResult"/> details
        /// </summary>
        public TextSearchResult SearchResult { get; internal set; }

        /// <summary>
        /// Get the Total pages searched count
        /// </summary>
        public int TotalPagesSearched { get; internal set; }
    }
}
