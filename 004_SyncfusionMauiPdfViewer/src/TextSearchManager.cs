/*
 * Searches the loaded PDF page by page for a text and stores each page's match rectangles,
 * converted to client page coordinates and keyed by page index. It also tracks which match is
 * current. SearchText scans from StartingPageIndex to the last page, then wraps to the pages
 * before it. UpdateSearchInfo adds up totals in one shared TextSearchResult, raises SearchStarted
 * at the first match and raises SearchProgress after every page. Next and previous navigation walk
 * the stored pages with wraparound, skipping pages with no matches, and raise CurrentMatchChanged.
 * Cancelling through the token source discards collected matches, while Clear cancels, resets all
 * state and raises SearchEnded.
 */
using Microsoft.Maui.Graphics;
using System;
using System.Collections.Generic;
using Syncfusion.Pdf.Parsing;
using System.Threading;
using Syncfusion.Drawing;
using System.Threading.Tasks;

namespace Syncfusion.Maui.PdfViewer
{
    internal class TextSearchManager
    {
        internal TextSearchResult? SearchResults { get; private set; }
        internal TextSearchSettings Settings { get; set; }
        private PdfDocumentManager? m_documentManager;
        /// <summary>
        /// Has one entry per searched page. The value is null when that page has no match, and
        /// pages not yet searched have no key. Because entries are added with Add, the collection
        /// must be empty before a new search.
        /// </summary>
        internal Dictionary<int, List<Rect>?> MatchCollection { get; private set; } = new Dictionary<int, List<Rect>?>();
        private CancellationTokenSource? m_cancellationTokenSource;
        /// <summary>
        /// Set true when a search begins. Set false once every page has an entry or when the
        /// collected matches are discarded.
        /// </summary>
        internal bool IsSearchProgressing = false;
        private TextSearchProgressEventArgs? m_searchProgressEventArgs;
        internal int StartingPageIndex { get; set; } = 0;
        /// <summary>
        /// Both current indices stay -1 until the first match is found. The item index counts
        /// within the rectangle list of the current page, not across the whole document.
        /// </summary>
        internal int CurrentInstancePageIndex { get; private set; } = -1;
        internal int CurrentInstanceItemIndex { get; private set; } = -1;
        /// <summary>
        /// Holds the position from before the latest navigation step, copied by UpdatePreviousData.
        /// </summary>
        internal int PreviousInstanceItemIndex { get; private set; } = -1;
        internal int PreviousInstancePageIndex { get; private set; } = -1;
        internal event EventHandler<EventArgs>? SearchStarted;
        internal event EventHandler<EventArgs>? CurrentMatchChanged;
        internal event EventHandler<TextSearchProgressEventArgs>? SearchProgress;
        internal event EventHandler<EventArgs>? SearchEnded;

        /// <summary>
        /// Returns when there are fewer than two matches. If the current item is the last one on
        /// its page, it moves to the next page that has matches, wrapping after the last page, and
        /// starts at item 0. Example with six pages and matches only on page 2 (three rects) and
        /// page 5 (one rect): from page 2 item 2 it skips pages 3 and 4 and lands on page 5 item 0.
        /// From page 5 item 0 it wraps to 0, skips 0 and 1, and lands on page 2 item 0.
        /// </summary>
        internal void GoToNextMatch()
        {
            if (SearchResults == null || SearchResults.TotalMatchesCount <= 1)
                return;
            UpdatePreviousData();
            // This lookup needs the current page to have an entry, which holds once the first
            // match has set CurrentInstancePageIndex.
            var matchedItem = MatchCollection[CurrentInstancePageIndex];

            if (matchedItem != null)
            {
                if (CurrentInstanceItemIndex == matchedItem.Count - 1)
                {
                    CurrentInstancePageIndex = (CurrentInstancePageIndex < GetLastPageIndex()) ? CurrentInstancePageIndex + 1 : 0;
                    // The match count checked above means at least one page holds a non-null list,
                    // so this skip-and-wrap loop always reaches a page with matches.
                    while (!MatchCollection.ContainsKey(CurrentInstancePageIndex) || MatchCollection[CurrentInstancePageIndex] == null)
                    {
                        if (CurrentInstancePageIndex >= GetLastPageIndex())
                            CurrentInstancePageIndex = 0;
                        else
                            CurrentInstancePageIndex++;
                    }
                    // Set to -1 so that the increment below selects the first item of the new
                    // page.
                    CurrentInstanceItemIndex = -1;
                }
            }
            CurrentInstanceItemIndex++;
            this.CurrentMatchChanged?.Invoke(this, System.EventArgs.Empty);
        }

        /// <summary>
        /// Mirrors GoToNextMatch. From item 0 it moves back to the previous page that has matches,
        /// wrapping to the last page, and selects that page's last item. Example: from page 5 item
        /// 0, with page 2 holding three rects, the index becomes 3 and then 2 after the decrement.
        /// </summary>
        internal void GoToPreviousMatch()
        {
            if (SearchResults == null || SearchResults.TotalMatchesCount <= 1)
                return;
            UpdatePreviousData();
            if (CurrentInstanceItemIndex == 0)
            {
                CurrentInstancePageIndex = (CurrentInstancePageIndex > 0) ? CurrentInstancePageIndex - 1 : GetLastPageIndex();
                while (!MatchCollection.ContainsKey(CurrentInstancePageIndex) || MatchCollection[CurrentInstancePageIndex] == null)
                {
                    if (CurrentInstancePageIndex <= 0)
                        CurrentInstancePageIndex = GetLastPageIndex();
                    else
                        CurrentInstancePageIndex--;
                }
                var matchedItems = MatchCollection[CurrentInstancePageIndex];
                if (matchedItems != null)
                    CurrentInstanceItemIndex = matchedItems.Count;
            }
            CurrentInstanceItemIndex--;
            this.CurrentMatchChanged?.Invoke(this, System.EventArgs.Empty);
        }
        internal void AssignDocumentManager(PdfDocumentManager documentManager)
        {
            m_documentManager = documentManager;
        }

        internal void SearchText(string searchText, CancellationTokenSource cancellationTokenSource, TextSearchOptions searchOption = TextSearchOptions.None)
        {
            // Cancelling the earlier token makes a running UpdateSearchInfo loop discard its
            // matches and stop before this search fills the collection.
            m_cancellationTokenSource?.Cancel();
            while (IsSearchProgressing)
            {
                Task.Delay(10);
            }
            // TextSearchResult.Clear calls back into Clear here. That empties MatchCollection,
            // resets the indices to -1 and raises SearchEnded before the new search runs.
            SearchResults?.Clear();
            if (m_documentManager == null || string.IsNullOrEmpty(searchText))
                return;
            var loadedDocument = m_documentManager!.LoadedDocument;
            if (loadedDocument != null)
            {
                m_cancellationTokenSource = cancellationTokenSource;
                IsSearchProgressing = true;
                // Searches in two ranges so the first match made current is at or after the
                // starting page. Example: with 10 pages and StartingPageIndex 4, pages 4 to 9 are
                // scanned first, then pages 0 to 3.
                UpdateSearchInfo(searchText, searchOption, loadedDocument, StartingPageIndex, loadedDocument.PageCount - 1);
                if (StartingPageIndex != 0 && !m_cancellationTokenSource.IsCancellationRequested)
                    UpdateSearchInfo(searchText, searchOption, loadedDocument, 0, StartingPageIndex - 1);
                // Once both ranges finish, the reference is dropped, so a later Clear or
                // SearchText has no finished token to cancel.
                m_cancellationTokenSource = null;
            }
        }

        internal void Clear()
        {
            m_cancellationTokenSource?.Cancel();
            Reset();
            SearchEnded?.Invoke(this, System.EventArgs.Empty);
        }
        // MatchCollection is filled on the search thread, so its keys are not enumerated here.
        private int GetLastPageIndex() => (m_documentManager?.PageCount ?? MatchCollection.Count) - 1;

        private void UpdatePreviousData()
        {
            PreviousInstanceItemIndex = CurrentInstanceItemIndex;
            PreviousInstancePageIndex = CurrentInstancePageIndex;
        }
        /// <summary>
        /// For each page the token is checked both before and after FindText. If cancellation is
        /// seen at either point, every match collected so far is discarded and the loop ends.
        /// </summary>
        private void UpdateSearchInfo(string text, TextSearchOptions searchOption, PdfLoadedDocument pdfLoadedDocument, int startPageIndex, int endPageIndex)
        {
            List<RectangleF>? matchedItems = default;
            List<Rect>? scaledRect = default;
            for (var pageNumber = startPageIndex; pageNumber <= endPageIndex; pageNumber++)
            {
                if (m_cancellationTokenSource != null && m_cancellationTokenSource.IsCancellationRequested)
                {
                    ClearMatchCollection();
                    return;
                }
                pdfLoadedDocument.FindText(text, pageNumber, searchOption, out matchedItems);
                // GetMatchBounds copies the rectangles into a new list, so clearing the source
                // list on the next line does not affect the stored entry.
                MatchCollection.Add(pageNumber, GetMatchBounds(matchedItems, pageNumber));
                matchedItems?.Clear();
                if (m_cancellationTokenSource != null && m_cancellationTokenSource.IsCancellationRequested)
                {
                    ClearMatchCollection();
                    return;
                }
                // The result and the progress args are created on the first page and reused
                // afterwards. This way TotalPagesSearched and TotalMatchesCount keep accumulating
                // across both ranges of one search.
                SearchResults ??= new TextSearchResult(this);
                m_searchProgressEventArgs ??= new TextSearchProgressEventArgs(SearchResults);
                if (m_searchProgressEventArgs != null)
                    m_searchProgressEventArgs.TotalPagesSearched++;
                SearchResults.CurrentParsedPageIndex = pageNumber;
                if (MatchCollection[pageNumber] != null &&
                      (scaledRect = MatchCollection[pageNumber]) != null &&
                      scaledRect!.Count > 0)
                {
                    SearchResults.TotalMatchesCount += scaledRect.Count;
                    // Only the first page with matches sets the current position and raises
                    // SearchStarted. Later pages only add to the total.
                    if (CurrentInstanceItemIndex == -1)
                    {
                        SearchResults.CurrentMatchIndex = 0;
                        CurrentInstanceItemIndex = 0;
                        CurrentInstancePageIndex = pageNumber;
                        this.SearchStarted?.Invoke(this, System.EventArgs.Empty);
                    }
                }
                // Entry count equal to the page count means every page has been searched,
                // whichever range it was in.
                if(m_documentManager != null && MatchCollection.Count == m_documentManager.PageCount)
                    IsSearchProgressing = false;
                // Raised for every searched page, including pages with no matches.
                this.SearchProgress?.Invoke(this, m_searchProgressEventArgs);
            }
        }

        /// <summary>
        /// Maps each PDF page rectangle into client page coordinates through the document manager.
        /// It returns null for no matches, which is how a page without matches is marked in
        /// MatchCollection.
        /// </summary>
        private List<Rect>? GetMatchBounds(List<RectangleF>? matchedItems, int pageIndex)
        {
            if (matchedItems == null || matchedItems.Count == 0)
                return null;
            var scaledRect = new List<Rect>();
            for (var i = 0; i < matchedItems.Count; i++)
            {
                var rect = matchedItems[i];
                if (m_documentManager != null)
                {
                    var bounds = m_documentManager.ConvertPdfPageRectToClientPageRect(rect, pageIndex);
                    scaledRect.Add(bounds);
                }
            }
            return scaledRect;
        }

        /// <summary>
        /// Same conversion as the overload above, applied to the Bounds of each MatchedItem.
        /// </summary>
        private List<Rect>? GetMatchBounds(List<MatchedItem>? matchedItems, int pageIndex)
        {
            if (matchedItems == null || matchedItems.Count == 0)
                return null;
            var scaledRect = new List<Rect>();
            for (var i = 0; i < matchedItems.Count; i++)
            {
                var rect = matchedItems[i].Bounds;
                if (m_documentManager != null)
                {
                    var bounds = m_documentManager.ConvertPdfPageRectToClientPageRect(rect, pageIndex);
                    scaledRect.Add(bounds);
                }
            }
            return scaledRect;
        }

        /// <summary>
        /// Clears each page list before the dictionary, so any other reference held to a page's
        /// list also sees it empty.
        /// </summary>
        private void ClearMatchCollection()
        {
            foreach (var item in MatchCollection)
            {
                item.Value?.Clear();
            }
            MatchCollection?.Clear();
            IsSearchProgressing = false;
        }

        /// <summary>
        /// Returns all positions to the -1 sentinel and drops the result and progress objects, so
        /// the next search creates fresh ones that start at zero.
        /// </summary>
        private void Reset()
        {
            ClearMatchCollection();
            CurrentInstanceItemIndex = -1;
            CurrentInstancePageIndex = -1;
            CurrentInstanceItemIndex = -1;
            PreviousInstanceItemIndex = -1;
            PreviousInstancePageIndex = -1;
            SearchResults = null;
            m_searchProgressEventArgs = null;
        }
    }
}
