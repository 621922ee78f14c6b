using System;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Provides the search results info in <see cref="SfPdfViewer"/> 
    /// </summary>
    public class TextSearchResult
    {
        /// <summary>
        /// Navigation is delegated here. This class only keeps the user-visible index in step.
        /// </summary>
        private TextSearchManager m_textSearchManager;

        /// <summary>
        /// Get the total matched count for the textSearch operation.
        /// </summary>
        public int TotalMatchesCount { get; internal set; }

        /// <summary>
        /// Get the Current Index in searched results
        /// </summary>
        public int CurrentMatchIndex { get; internal set; } = -1;

        /// <summary>
        /// Get the current parsed page index
        /// </summary>
        internal int CurrentParsedPageIndex = -1;


        /// <summary>
        /// Initializes a new instance of the <see cref="TextSearchResult"/> class.
        /// </summary>
        internal TextSearchResult(TextSearchManager textSearchManager)
        {
            m_textSearchManager = textSearchManager;
        }

        /// <summary>
        /// Invokes search highlight for successive instance of searched text
        /// </summary>
        public void GoToNextMatch()
        {
            m_textSearchManager.GoToNextMatch();
            if (CurrentMatchIndex < TotalMatchesCount - 1)
                CurrentMatchIndex++;
            else
                CurrentMatchIndex = 0;
        }
        /// <summary>
        /// Invokes search highlight for previous instance of searched text
        /// </summary>
        public void GoToPreviousMatch()
        {
            m_textSearchManager.GoToPreviousMatch();
            if (CurrentMatchIndex > 0)
                CurrentMatchIndex--;
            else
                CurrentMatchIndex = TotalMatchesCount - 1;
        }

        /// <summary>
        /// Clears the search results <see cref="TextSearchResult"/> and its search instances
        /// </summary>
        public void Clear()
        {
            TotalMatchesCount = 0;
            CurrentMatchIndex = -1;
            CurrentParsedPageIndex = -1;
            m_textSearchManager.Clear();
        }
    }
}
