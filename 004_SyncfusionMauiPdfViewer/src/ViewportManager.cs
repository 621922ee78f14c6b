/*
 * Tracks the scroll offsets, viewport size, zoom factor and current page, and works out which
 * pages overlap the viewport. Page bounds in PagesBoundsInfo are in unzoomed layout units, while
 * offsets and viewport size are in zoomed units, so comparisons divide or multiply by ZoomFactor.
 * UpdateScrollData stores new offsets, finds the page under the viewport's vertical center and
 * sets the current page. Setting the current page raises PagesRequested with the visible pages
 * and, unless scrolling is intermediate, PageContentsRequested and ViewportChanged. GoToPage and
 * GoToPageAndBounds compute target offsets and raise ScrollRequested for the host to perform the
 * scroll.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Microsoft.Maui.Graphics;
namespace Syncfusion.Maui.PdfViewer
{
    internal class ViewportManager : INotifyPropertyChanged
    {
        private int m_currentPageNumber = 0;
        private double m_zoomFactor = 1;
        private double m_viewportHeight;
        private double m_viewportWidth;
        private PagesChangedEventArgs? m_pagesChangedEventArgs;

        /// <summary>
        /// The lowest 1-based number among the pages found visible by the last GetViewPortInfo, or
        /// 0 when none was found.
        /// </summary>
        internal int StartingPageNumber { get; private set; } = 0;
        internal event EventHandler<EventArgs>? ScrollRequested;
        public event PropertyChangedEventHandler? PropertyChanged;
        internal event EventHandler<EventArgs>? ZoomStarted;
        internal event EventHandler<EventArgs>? ZoomEnded;
        internal event EventHandler<EventArgs>? ZoomChanged;
        internal event EventHandler<EventArgs>? ScrollChanged;
        internal event EventHandler<EventArgs>? PageContentsRequested;
        internal event EventHandler<PagesChangedEventArgs>? PagesRequested;
        internal event EventHandler<EventArgs>? ViewportChanged;
        internal event EventHandler<EventArgs>? PauseScrollRequested;
        internal event EventHandler<EventArgs>? ResumeScrollRequested;

        internal double HorizontalOffset { get; private set; }
        internal double VerticalOffset { get; private set; }
        internal Dictionary<int, Rect>? PagesBoundsInfo { get; set; }
        internal double PageCount { get; set; }
        internal double ZoomFactor
        {
            get { return m_zoomFactor; }
            set
            {
                m_zoomFactor = value;
                NotifyPropertyChanged(nameof(ZoomFactor));
            }
        }

        /// <summary>
        /// Page number as a 1-based value, set from pageIndex + 1, and 0 when no document is
        /// loaded.
        /// </summary>
        internal int CurrentPageNumber
        {
            get { return m_currentPageNumber; }
            set
            {
                m_currentPageNumber = value;
                NotifyPropertyChanged(nameof(CurrentPageNumber));
            }
        }
       internal Dictionary<int, Rect>? CurrentViewportInfo { get; private set; }
        /// <summary>
        /// Requests to pause the scroll.
        /// </summary>
        internal void RequestToPauseScroll()
        {
            PauseScrollRequested?.Invoke(this, null!);
        }

        /// <summary>
        /// Requests to resume the scroll.
        /// </summary>
        internal void RequestToResumeScroll()
        {
            ResumeScrollRequested?.Invoke(this, null!);
        }

        /// <summary>
        /// Notifies a property changed.
        /// </summary>
        /// <param name="propertyName"></param>
        private void NotifyPropertyChanged(string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        /// <summary>
        /// Gets the view port info.
        /// </summary>
        internal Dictionary<int, Rect>? GetViewPortInfo()
        {
            // Converts the viewport into unzoomed layout units to match PagesBoundsInfo. For
            // example, a vertical offset of 1000 at zoom 2 gives Y = 500.
            var screenBounds = new Rect(HorizontalOffset / ZoomFactor, VerticalOffset / ZoomFactor, m_viewportWidth / ZoomFactor, m_viewportHeight / ZoomFactor);
            StartingPageNumber = 0;
            var viewPortPages = new Dictionary<int, Rect>();
            // The forward scan starts at index CurrentPageNumber and the backward scan at
            // CurrentPageNumber - 1, which is the current page's own index. With page number 3,
            // indices 3 and up are checked forward and 2 and down backward.
            CheckForward(screenBounds, viewPortPages);
            CheckBackward(screenBounds, viewPortPages);
            return viewPortPages!;
        }

        /// <summary>
        /// Divides the point by the zoom to get layout units. It returns Point.Zero when there are
        /// no bounds or the point lies outside the page. Otherwise only the page's Y origin is
        /// subtracted, and X stays in layout units.
        /// </summary>
        internal Point ConvertGesturePointToPagePoint(Point gesturePoint,int pageIndex)
        {
            var pdfGesturePoint = gesturePoint;
            if(PagesBoundsInfo != null)
            {
                var pageBounds = PagesBoundsInfo[pageIndex];
                pdfGesturePoint.Y /= ZoomFactor;
                pdfGesturePoint.X /= ZoomFactor;
                if (!pageBounds.Contains(pdfGesturePoint))
                    return Point.Zero;
                else
                {
                    pdfGesturePoint.Y -= pageBounds.Y;
                    return pdfGesturePoint;
                }
            }
            else
                return Point.Zero;
        }

        /// <summary>
        /// Checks the backward.
        /// </summary>
        /// <param name="screenBounds">The screen bounds.</param>
        /// <param name="viewportPages">The viewport pages.</param>
        private void CheckBackward(Rect screenBounds, Dictionary<int, Rect> viewportPages)
        {
            // At page number 0 there is no earlier index to scan, since the loop would start at
            // -1.
            if (CurrentPageNumber < 1)
                return;
            for (var i = CurrentPageNumber - 1; i >= 0; i--)
            {
                if (PagesBoundsInfo == null || !PagesBoundsInfo.ContainsKey(i))
                    return;
                var pageBounds = PagesBoundsInfo[i]!;
                var intersectedBounds = screenBounds.Intersect(pageBounds);
                if (!intersectedBounds.IsEmpty)
                {
                    // Each stored rectangle has only its Y shifted to page-relative coordinates,
                    // while X stays in layout units.
                    intersectedBounds.Y -= pageBounds.Y;
                    viewportPages.Add(i, intersectedBounds);
                    this.StartingPageNumber = this.StartingPageNumber == 0 ? i + 1 : Math.Min(this.StartingPageNumber, i + 1);
                }
                else if (viewportPages.Count > 0)
                    return;
            }
        }

        /// <summary>
        /// Checks the forward.
        /// </summary>
        /// <param name="screenBounds">The screen bounds.</param>
        /// <param name="viewportPages">The viewport pages.</param>
        private void CheckForward(Rect screenBounds, Dictionary<int, Rect> viewportPages)
        {
            for (var i = CurrentPageNumber; i < PageCount; i++)
            {
                if (PagesBoundsInfo == null || !PagesBoundsInfo.ContainsKey(i))
                    return;
                var pageBounds = PagesBoundsInfo[i];
                var intersectedBounds = screenBounds.Intersect(pageBounds);
                if (!intersectedBounds.IsEmpty)
                {
                    intersectedBounds.Y -= pageBounds.Y;
                    viewportPages.Add(i, intersectedBounds);
                    this.StartingPageNumber = this.StartingPageNumber == 0 ? i + 1 : Math.Min(this.StartingPageNumber, i + 1);
                }
                else if (viewportPages.Count > 0)
                    return;
            }
        }

        /// <summary>
        /// Gets the current page index.
        /// </summary>
        /// <param name="isOffsetIncreased">if set to <c>true</c> [is offset increased].</param>
        private int GetCurrentPageIndex(bool isOffsetIncreased)
        {
            var currentIndex = Math.Max(0, CurrentPageNumber - 1);
            if (PagesBoundsInfo == null || PagesBoundsInfo.Count == 0)
                return -1;
            if (isOffsetIncreased)
            {
                // The forward scan indexes directly up to Count, so it relies on page keys running
                // from 0 to Count - 1.
                for (var i = currentIndex; i < PagesBoundsInfo.Count; i++)
                {
                    var bounds = PagesBoundsInfo[i];
                    if (this.RectContainsY(bounds, this.VerticalOffset + (this.m_viewportHeight / 2)))
                        return i;
                }
            }
            else
            {
                for (var i = currentIndex; i >= 0; i--)
                {
                    if (PagesBoundsInfo.ContainsKey(i))
                    {
                        var bounds = PagesBoundsInfo[i]!;
                        if (this.RectContainsY(bounds, this.VerticalOffset + (this.m_viewportHeight / 2)))
                            return i;
                    }
                }
            }
            return currentIndex;
        }
        /// <summary>
        /// Determines whether the bounds contains the specified Y.
        /// </summary>
        /// <param name="bounds">The bounds.</param>
        /// <param name="y">The Y.</param>
        private bool RectContainsY(Rect bounds, double y)
        {
            // Both edges are inclusive, so a center on a shared edge between two pages goes to
            // whichever page the scan direction reaches first.
            if (bounds.Top * ZoomFactor <= y && bounds.Bottom * ZoomFactor >= y)
                return true;
            return false;
        }
        /// <summary>
        /// Creates the page changed event arguments.
        /// </summary>
        private void CreatePageChangedEventArgs(List<int>? currentPages = null)
        {
            // One args object is reused across requests. A null page list is passed when no page
            // is visible.
            m_pagesChangedEventArgs ??= new PagesChangedEventArgs();
            m_pagesChangedEventArgs?.SetData(currentPages);
        }
        /// <summary>
        /// The bounds are page-relative and unzoomed, and are moved by the page origin into layout
        /// units. The result is true only when the rectangle lies wholly inside the viewport, so a
        /// partly visible rectangle gives false.
        /// </summary>
        internal bool IsRectInsideViewport(Rect bounds,int pageIndex)
        {
            if (PagesBoundsInfo != null && PagesBoundsInfo.ContainsKey(pageIndex))
            {
                var viewPortBounds = new Rect(HorizontalOffset / ZoomFactor, VerticalOffset / ZoomFactor, m_viewportWidth / ZoomFactor, m_viewportHeight / ZoomFactor);
                bounds.X = bounds.X + PagesBoundsInfo[pageIndex].X;
                bounds.Y = bounds.Y + PagesBoundsInfo[pageIndex].Y;
                if (viewPortBounds.Contains(bounds))
                    return true;
            }
            return false;
        }

        internal void GoToPage(int pageIndex)
        {
            if (PagesBoundsInfo == null || !PagesBoundsInfo.ContainsKey(pageIndex))
                return;
            // Aligns the page's top-left corner with the viewport's top-left corner. The offsets
            // are stored before ScrollRequested is raised so its handlers read the new target.
            SetScrollData(PagesBoundsInfo[pageIndex].X * ZoomFactor, PagesBoundsInfo[pageIndex].Y * ZoomFactor, m_viewportWidth, m_viewportHeight);
            this.ScrollRequested?.Invoke(this, null!);
            // Setting the page number raises PagesRequested, then PageContentsRequested and
            // ViewportChanged, before ScrollChanged below.
            SetCurrentPageNumber(pageIndex + 1, false);
            InvokeScrollChanged();
        }

        /// <summary>
        /// Converts the page-relative bounds into zoomed offsets and then shifts them by the
        /// display position. Any position other than Center, End or Auto leaves the bounds at the
        /// viewport's top-left corner.
        /// </summary>
        internal void GoToPageAndBounds(int pageIndex, Rect bounds, DisplayPosition boundsDisplayLocation = DisplayPosition.Auto)
        {
            if (PagesBoundsInfo == null || !PagesBoundsInfo.ContainsKey(pageIndex))
                return;
            var horizontalOffset = (PagesBoundsInfo[pageIndex].X + bounds.X) * ZoomFactor;
            var verticalOffset = (PagesBoundsInfo[pageIndex].Y + bounds.Y) * ZoomFactor;
            if(boundsDisplayLocation == DisplayPosition.Center)
            {
                // Example: a viewport 400 wide and bounds 100 wide at zoom 2 (200 wide on screen)
                // shift left by (400 - 200) / 2 = 100.
                horizontalOffset -= (m_viewportWidth - bounds.Width * ZoomFactor) / 2;
                verticalOffset -= (m_viewportHeight - bounds.Height * ZoomFactor) / 2;
            }
            else if (boundsDisplayLocation == DisplayPosition.End)
            {
                horizontalOffset -= m_viewportWidth - bounds.Width * ZoomFactor;
                verticalOffset -= m_viewportHeight - bounds.Height * ZoomFactor;
            }
            else if (boundsDisplayLocation == DisplayPosition.Auto)
            {
                // In Auto mode, a target before the current offset is placed at the viewport's far
                // edge. A target at or after the current offset stays aligned to the near edge.
                if (horizontalOffset < HorizontalOffset)
                    horizontalOffset -= m_viewportWidth - bounds.Width * ZoomFactor;
                if (verticalOffset < VerticalOffset)
                    verticalOffset -= m_viewportHeight - bounds.Height * ZoomFactor;
            }
            SetScrollData(horizontalOffset, verticalOffset, m_viewportWidth, m_viewportHeight);
            this.ScrollRequested?.Invoke(this, null!);
            SetCurrentPageNumber(pageIndex + 1, false);
        }
        /// <summary>
        /// Invokes the zoom started.
        /// </summary>
        internal void InvokeZoomStarted()
        {
            this.ZoomStarted?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invokes the zoom ended.
        /// </summary>
        internal void InvokeZoomEnded()
        {
            this.ZoomEnded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Invokes the zoom changed.
        /// </summary>
        internal void InvokeZoomChanged()
        {
            this.ZoomChanged?.Invoke(this, EventArgs.Empty);
        }

        internal void InvokeScrollChanged()
        {
            this.ScrollChanged?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>
        /// The visible pages become CurrentViewportInfo. The page list is null when nothing is
        /// visible. The args are cleared after the handlers return, so a handler that needs the
        /// data later must copy it.
        /// </summary>
        internal void InvokePagesRequest()
        {
            List<int>? pageIndexes = null;
            var newViewportInfo = GetViewPortInfo();
            if (newViewportInfo != null && newViewportInfo.Count > 0)
                pageIndexes = newViewportInfo.Keys.ToList();
            CurrentViewportInfo = newViewportInfo;
            CreatePageChangedEventArgs(pageIndexes);
            this.PagesRequested?.Invoke(this, m_pagesChangedEventArgs!);
            this.m_pagesChangedEventArgs?.ClearData();
        }

        internal void InvokePageContentsRequest()
        {
            // Contents are requested before ViewportChanged is raised.
            this.PageContentsRequested?.Invoke(this, EventArgs.Empty);
            this.ViewportChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only stores the values and raises nothing. Callers trigger any page updates themselves.
        /// </summary>
        internal void SetScrollData(double horizontalOffset, double verticalOffset, double viewportWidth, double viewportHeight)
        {
            this.HorizontalOffset = horizontalOffset;
            this.VerticalOffset = verticalOffset;
            this.m_viewportWidth = viewportWidth;
            this.m_viewportHeight = viewportHeight;
        }

        internal void SetCurrentPageNumber(int pageNumber, bool isIntermediateScrolling = false)
        {
            // The number is set first because GetViewPortInfo, called through InvokePagesRequest,
            // starts its scans from it. Intermediate scrolling updates the page list but skips the
            // content request.
            this.CurrentPageNumber = pageNumber;
            InvokePagesRequest();
            if (!isIntermediateScrolling)
                InvokePageContentsRequest();
        }

        internal void UpdateScrollData(double horizontalOffset, double verticalOffset, double viewportWidth, double viewportHeight, bool isIntermediate, bool isVerticallyIncreased = false)
        {
            this.SetScrollData(horizontalOffset, verticalOffset, viewportWidth, viewportHeight);
            // The scroll direction chooses which way GetCurrentPageIndex scans. A result of -1
            // means there are no page bounds, and the current page is left unchanged.
            var pageIndex = this.GetCurrentPageIndex(isVerticallyIncreased);
            if (pageIndex >= 0)
            {
                SetCurrentPageNumber(pageIndex + 1, isIntermediate);
            }
        }

        /// <summary>
        /// Compares the page's zoomed size with the viewport as a linear scale, the square root of
        /// the area ratio. Example: a 600x800 page in a 1000x800 viewport gives sqrt(5.4) ≈ 2.32 at
        /// zoom 3, so true, and sqrt(2.4) ≈ 1.55 at zoom 2, so false.
        /// </summary>
        internal bool IsViewportRenderingRequired(int pageIndex)
        {
            if (PagesBoundsInfo == null || !PagesBoundsInfo.ContainsKey(pageIndex))
                return false;
            var pageBounds = PagesBoundsInfo[pageIndex];
            var roundedBound = (pageBounds.Width * pageBounds.Height) * Math.Pow(ZoomFactor, 2);
            var maximumViewPortBound = m_viewportWidth * m_viewportHeight;
            var ratio = Math.Sqrt(roundedBound / maximumViewPortBound);
            if (ratio > 2)
                return true;
            return false;
        }
        internal void UpdateZoomData(double zoomFactor)
        {
            // Assigning only on a real change keeps PropertyChanged from firing for an unchanged
            // zoom.
            if (this.ZoomFactor != zoomFactor)
            {
                this.ZoomFactor = zoomFactor;
            }
        }

        /// <summary>
        /// Resets the page count, zoom, page number, visible pages and reusable args. Offsets,
        /// viewport size and PagesBoundsInfo keep their values.
        /// </summary>
        internal void Unload()
        {
            PageCount = 0;
            ZoomFactor = 1;
            CurrentPageNumber = 0;
            CurrentViewportInfo?.Clear();
            if (m_pagesChangedEventArgs != null)
            {
                m_pagesChangedEventArgs.ClearData();
                m_pagesChangedEventArgs = null;
            }
            StartingPageNumber = 0;
        }
    }
}
