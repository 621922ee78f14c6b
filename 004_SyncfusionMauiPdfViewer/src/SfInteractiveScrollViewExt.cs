/*
 * Extends the interactive scroll view with anchor-corrected pinch zoom and a settle detector that
 * keeps a ViewportManager informed. The zoom handlers set the content's Anchor, Translation and
 * Scale from the unscaled size stored by UpdateContentSize. On zoom end they resize ExtentSize and
 * scroll by an offset derived from the pinch origin. Every real scroll pushes intermediate data to
 * the manager and starts a 100 ms timer; once a tick sees no movement, the timer stops, pushes
 * final data, and raises ZoomChangingCompleted if a zoom was pending. The manager can request
 * scrolls, which are applied with the scroll handler detached, and it can pause or resume
 * scrolling.
 */
using Syncfusion.Maui.Core.Internals;
using System.Timers;
using Timer = System.Timers.Timer;

namespace Syncfusion.Maui.PdfViewer
{
    internal class SfInteractiveScrollViewExt : SfInteractiveScrollView
    {
        internal event EventHandler<EventArgs>? ZoomChangingCompleted;

        #region Private variables

        private Timer? m_dataRequestTimer;
        /// <summary>
        /// Fractions of the content size, where 0.5 means centered; they serve as the fallback
        /// anchor and as the reference point the translation math measures from.
        /// </summary>
        private double m_contentHorizontalAlignmentProportion = 0.5;
        private double m_contentVerticalAlignmentProportion = 0.5;
        private Size m_originalContentSize = Size.Zero;
        /// <summary>
        /// Set each time GetDesiredAnchorX or GetDesiredAnchorY runs; OnZoomEnded divides the final
        /// zoom by them to find the new scroll offset.
        /// </summary>
        private double m_startZoomFactorX = 1;
        private double m_startZoomFactorY = 1;
        private Point m_startZoomOrigin = Point.Zero;
        private ViewportManager? m_viewportManager;
        private bool m_isZoomChangeRequested = false;
        /// <summary>
        /// -1 differs from any offset of zero or more, so a tick compared against it records
        /// positions instead of stopping.
        /// </summary>
        private double m_previousScrollX = -1;
        private double m_previousScrollY = -1;
        /// <summary>
        /// A single instance, created on first use, is reused for every ZoomChangingCompleted
        /// raise.
        /// </summary>
        private EventArgs? m_zoomChangingCompletedEventArgs;

        #endregion

        #region Constructor

        internal SfInteractiveScrollViewExt()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Initializing Components

        private void InitializeComponent()
        {
            this.AllowZoom = true;
            this.Orientation = ScrollOrientation.Both;
            m_dataRequestTimer = new()
            {
                Interval = 100
            };
            m_dataRequestTimer.Elapsed += OnDataRequestTimerElapsed;
            this.ScrollChanged += OnScrollChanged;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// isIntermediate is true while scrolling or zooming is still under way and false once the
        /// timer sees the offsets settle.
        /// </summary>
        private void UpdateViewportManagerData(bool isIntermediate, bool isVerticallyIncreased = false)
        {
            m_viewportManager?.UpdateScrollData(this.ScrollX, this.ScrollY, this.ViewportWidth, this.ViewportHeight, isIntermediate, isVerticallyIncreased);
        }

        #endregion

        #region Event Handler

        void OnZoomStarted(object? sender, ZoomEventArgs e)
        {
            if (this.Content is null)
                return;
            this.Content.AnchorX = GetDesiredAnchorX(e.ZoomFactor, e.ZoomOrigin.X);
            // MAUI scales around the anchor, so moving the anchor off 0.5 would shift the content;
            // adding (anchor - 0.5) * width * (scale - 1) puts it where center-anchored scaling at
            // the same scale would. Example: width 1000, scale 2, anchor 0.7 gives 200.
            this.Content.TranslationX = GetDesiredTranslationX(this.Content.AnchorX, this.Content.Scale);

            this.Content.AnchorY = GetDesiredAnchorY(e.ZoomFactor, e.ZoomOrigin.Y);
            this.Content.TranslationY = GetDesiredTranslationY(this.Content.AnchorY, this.Content.Scale);
            m_viewportManager?.InvokeZoomStarted();
        }

        void OnZoomChanged(object? sender, ZoomEventArgs e)
        {
            if (this.Content is null)
                return;

            // Equality means the 0.5 fallback anchor is in use, as chosen when the content fit.
            // Once the zoom makes the content wider than the view, the anchor is recomputed with
            // the origin shifted by the scaled overflow; for example, width 1000 at scale 0.9 in a
            // 950 view moves origin 400 to 350. This also rebases the start scale and origin that
            // OnZoomEnded uses.
            if (this.Content.AnchorX == m_contentHorizontalAlignmentProportion)
            {
                if (m_originalContentSize.Width > 0 && (m_originalContentSize.Width * e.ZoomFactor) > this.Width)
                {
                    this.Content.AnchorX = GetDesiredAnchorX(e.ZoomFactor, e.ZoomOrigin.X + ((m_originalContentSize.Width * this.Content.Scale - this.Width) * m_contentHorizontalAlignmentProportion * 2));
                    this.Content.TranslationX = GetDesiredTranslationX(this.Content.AnchorX, this.Content.Scale);
                }
            }

            if (this.Content.AnchorY == m_contentVerticalAlignmentProportion)
            {
                if (m_originalContentSize.Height > 0 && (m_originalContentSize.Height * e.ZoomFactor) > this.Height)
                {
                    this.Content.AnchorY = GetDesiredAnchorY(e.ZoomFactor, e.ZoomOrigin.Y + ((m_originalContentSize.Height * this.Content.Scale - this.Height) * m_contentVerticalAlignmentProportion * 2));
                    this.Content.TranslationY = GetDesiredTranslationY(this.Content.AnchorY, this.Content.Scale);
                }
            }

            // Scale is set only after the anchor math, because that math reads the pre-change
            // Scale.
            this.Content.Scale = e.ZoomFactor;
            m_viewportManager?.InvokeZoomChanged();
        }

        async void OnZoomEnded(object? sender, ZoomEventArgs e)
        {
            // The manager gets the final zoom even when there is no content.
            m_viewportManager?.UpdateZoomData(e.ZoomFactor);
            if (this.Content is null)
                return;
            // The updated scroll offset is calculated here to invoke the DataRequestTimer and get the new page positions to store into PageOffsetCollection.
            var xZoomChange = e.ZoomFactor / m_startZoomFactorX;
            var yZoomChange = e.ZoomFactor / m_startZoomFactorY;
            // Example: a pinch that starts at scale 1 with origin x 300 and ends at 2, with
            // ScrollX 100, gives change 2 and offset 300 * 1 + 100 = 400. Zooming out can give a
            // negative value, which is floored at 0.
            var xOffset = Math.Max(0, m_startZoomOrigin.X * (xZoomChange - 1) + this.ScrollX);
            var yOffset = Math.Max(0, m_startZoomOrigin.Y * (yZoomChange - 1) + this.ScrollY);

            // Update extent size
            this.ExtentSize = new Size(m_originalContentSize.Width * e.ZoomFactor, m_originalContentSize.Height * e.ZoomFactor);
            // Recomputed at the final scale so the content keeps its center-anchored position.
            this.Content.TranslationX = GetDesiredTranslationX(this.Content.AnchorX, this.Content.Scale);
            this.Content.TranslationY = GetDesiredTranslationY(this.Content.AnchorY, this.Content.Scale);

            // When a scroll is needed, the flag is raised after it so the timer's settle tick
            // reports ZoomChangingCompleted. With no scroll, nothing else starts the timer, so it
            // is started here; the flag is raised only if the timer was idle.
            if (xOffset != this.ScrollX ||
                yOffset != this.ScrollY)
            {
                await this.ScrollToAsync(xOffset, yOffset, false);
                m_isZoomChangeRequested = true;
            }
            else if (this.ExtentSize.Value != Size.Zero)
            {
                UpdateViewportManagerData(true);
                if (m_dataRequestTimer != null && !m_dataRequestTimer.Enabled)
                {
                    m_dataRequestTimer?.Start();
                    m_isZoomChangeRequested = true;
                }
            }
            m_viewportManager?.InvokeZoomEnded();
        }

        private void OnDataRequestTimerElapsed(object? sender, ElapsedEventArgs e)
        {
            // The timer stops only when the offsets match the previous tick or scroll start, so
            // the view must hold still for a full interval; otherwise the current offsets become
            // the new reference.
            if (m_previousScrollX == this.ScrollX && m_previousScrollY == this.ScrollY)
            {
                StopDataRequestTimer();
                if (m_isZoomChangeRequested)
                {
                    if(ZoomChangingCompleted != null)
                    {
                        m_zoomChangingCompletedEventArgs ??= new EventArgs();
                        ZoomChangingCompleted?.Invoke(this, m_zoomChangingCompletedEventArgs);
                    }
                    m_isZoomChangeRequested = false;
                }
                UpdateViewportManagerData(false);
            }
            else
            {
                m_previousScrollX = this.ScrollX;
                m_previousScrollY = this.ScrollY;
            }
        }

        private void OnScrollChanged(object? sender, ScrollChangedEventArgs e)
        {
            if (e.VerticalChange != 0 || e.HorizontalChange != 0)
            {
                // The second argument tells the manager whether ScrollY grew. Only the first
                // change of a burst starts the timer and sets the reference offsets; later changes
                // just push intermediate data.
                UpdateViewportManagerData(true, e.VerticalChange > 0);
                if (m_dataRequestTimer != null && !m_dataRequestTimer.Enabled)
                {
                    m_previousScrollX = this.ScrollX;
                    m_previousScrollY = this.ScrollY;
                    m_dataRequestTimer.Start();
                }
            }
            m_viewportManager?.InvokeScrollChanged();
        }

        #endregion

        #region internal method

        internal void AssignViewportManager(ViewportManager viewportManager)
        {
            m_viewportManager = viewportManager;
            m_viewportManager.ScrollRequested += OnViewportManagerScrollRequested;
            m_viewportManager.PauseScrollRequested += OnPauseScrollRequested;
            m_viewportManager.ResumeScrollRequested += OnResumeScrollRequested;
        }

        private void OnResumeScrollRequested(object? sender, EventArgs e)
        {
            this.Orientation = ScrollOrientation.Both;
        }

        private void OnPauseScrollRequested(object? sender, EventArgs e)
        {
            // Neither blocks scrolling in both directions until OnResumeScrollRequested restores
            // Both.
            this.Orientation = ScrollOrientation.Neither;
        }

        internal async void ScrollToWithoutEvent(double x, double y)
        {
            // The handler stays detached for the whole awaited scroll, so the programmatic move
            // pushes no intermediate data and starts no timer; the manager receives the clamped
            // offsets directly instead.
            this.ScrollChanged -= OnScrollChanged;

            // Clamped to 0..extent - viewport for the manager only; ScrollToAsync still gets the
            // raw values. Example: extent height 2000, viewport 800 and y 1500 give 1200; an
            // extent smaller than the viewport gives 0.
            var xOffset = !ExtentSize.HasValue ? x : Math.Max(0, Math.Min(x, ExtentSize.Value.Width - this.ViewportWidth));
            var yOffset = !ExtentSize.HasValue ? y : Math.Max(0, Math.Min(y, ExtentSize.Value.Height - this.ViewportHeight));

            m_viewportManager?.SetScrollData(xOffset, yOffset, this.ViewportWidth, this.ViewportHeight);
            await this.ScrollToAsync(x, y, false);
            this.ScrollChanged += OnScrollChanged;
        }

        internal void UpdateContentSize(double width, double height)
        {
            m_originalContentSize.Width = width;
            m_originalContentSize.Height = height;
            // ExtentSize is reset to the unscaled size; OnZoomEnded later multiplies the stored
            // size by the zoom.
            this.ExtentSize = m_originalContentSize;
        }

        internal void Activate()
        {
            WireZoomEvents();
            this.AllowUserInteraction();
        }

        internal void Unload()
        {
            // The handler is removed while offsets, size and zoom are reset, so the reset reports
            // nothing to the manager. Input is then blocked and the zoom handlers are removed
            // until Activate runs.
            this.ScrollChanged -= OnScrollChanged;
            m_startZoomFactorX = 1;
            m_startZoomFactorY = 1;
            m_startZoomOrigin = Point.Zero;
            this.ScrollXProportion = this.ScrollYProportion = 0;
            this.UpdateContentSize(0, 0);
            if (this.ZoomFactor != 1)
                this.ZoomTo(1);
            this.RestrictUserInteraction();
            this.UnWireZoomEvents();
            this.ScrollChanged += OnScrollChanged;
        }

        internal void WireZoomEvents()
        {
            this.ZoomStarted += OnZoomStarted;
            this.ZoomChanged += OnZoomChanged;
            this.ZoomEnded += OnZoomEnded;
        }

        internal void AllowUserInteraction()
        {
            this.InputTransparent = false;
        }

        internal object? GetCoercedMinZoom(object? minZoom)
        {
            // A null value, or one whose ToString does not parse, is returned unchanged. A minimum
            // above MaxZoomFactor becomes MaxZoomFactor: 5 with a max of 4 gives 4.
            if (minZoom != null && double.TryParse(minZoom.ToString(), out double dMinZoom))
            {
                if (dMinZoom > this.MaxZoomFactor)
                    minZoom = this.MaxZoomFactor;
            }
            return minZoom;
        }

        internal object? GetCoercedMaxZoom(object? maxZoom)
        {
            // Mirror of GetCoercedMinZoom: a maximum below MinZoomFactor is raised to it.
            if (maxZoom != null && double.TryParse(maxZoom.ToString(), out double dMaxZoom))
            {
                if (dMaxZoom < this.MinZoomFactor)
                    maxZoom = this.MinZoomFactor;
            }
            return maxZoom;

        }

        internal object? GetCoercedZoom(object? zoom)
        {
            // Clamps to MinZoomFactor..MaxZoomFactor; with a range of 1..4, 6 gives 4 and 0.5
            // gives 1.
            if (zoom != null && double.TryParse(zoom.ToString(), out double dZoom))
            {
                if (dZoom > this.MaxZoomFactor)
                    zoom = this.MaxZoomFactor;
                else if (dZoom < this.MinZoomFactor)
                    zoom = this.MinZoomFactor;
            }
            return zoom;
        }

        internal double GetScreenSpace()
        {
            // Returns the smaller viewport side, or the width when the height is not positive: 400
            // by 700 gives 400.
            return (this.ViewportHeight <= 0) ? this.ViewportWidth : Math.Min(this.ViewportWidth, this.ViewportHeight);
        }

        #endregion

        #region Helper methods

        void OnViewportManagerScrollRequested(object? sender, EventArgs e)
        {
            if (sender is ViewportManager vm)
            {
                // The offsets are read from the manager inside the queued action, so the values
                // current when it runs are used.
                DispatcherUtils.Dispatch(this, () =>
                {
                    this.ScrollToWithoutEvent(vm.HorizontalOffset, vm.VerticalOffset);
                });
            }
        }

        private void UnWireZoomEvents()
        {
            this.ZoomStarted -= OnZoomStarted;
            this.ZoomChanged -= OnZoomChanged;
            this.ZoomEnded -= OnZoomEnded;
        }

        private void RestrictUserInteraction()
        {
            this.InputTransparent = true;
        }

        private double GetDesiredAnchorX(double desiredZoomFactor, double desiredZoomOriginX)
        {
            if (this.Content is null)
                return m_contentHorizontalAlignmentProportion;
            m_startZoomOrigin.X = desiredZoomOriginX;
            var zoomOriginXValue = GetDesiredOriginX(desiredZoomFactor, desiredZoomOriginX);
            m_startZoomFactorX = this.Content.Scale;
            return zoomOriginXValue;
        }

        private double GetDesiredAnchorY(double desiredZoomFactor, double desiredZoomOriginY)
        {
            if (this.Content is null)
                return m_contentVerticalAlignmentProportion;
            m_startZoomOrigin.Y = desiredZoomOriginY;
            var zoomOriginYValue = GetDesiredOriginY(desiredZoomFactor, desiredZoomOriginY);
            m_startZoomFactorY = this.Content.Scale;
            return zoomOriginYValue;
        }

        private double GetDesiredOriginX(double desiredZoomFactor, double desiredZoomOriginX)
        {
            // If the content is wider than the viewport at the target zoom, the origin becomes a
            // fraction of its current scaled width: 300 at scale 1 over width 1000 gives 0.3.
            // Content that fits is anchored at its center.
            if (this.Content is not null && m_originalContentSize.Width > 0 && (m_originalContentSize.Width * desiredZoomFactor) > this.ViewportWidth)
                desiredZoomOriginX /= (this.Content.Scale * m_originalContentSize.Width);
            else
                desiredZoomOriginX = m_contentHorizontalAlignmentProportion;
            return desiredZoomOriginX;
        }

        private double GetDesiredOriginY(double desiredZoomFactor, double desiredZoomOriginY)
        {
            if (this.Content is not null && m_originalContentSize.Height > 0 && (m_originalContentSize.Height * desiredZoomFactor) > this.ViewportHeight)
                desiredZoomOriginY /= (this.Content.Scale * m_originalContentSize.Height);
            else
                desiredZoomOriginY = m_contentVerticalAlignmentProportion;
            return desiredZoomOriginY;
        }

        private double GetDesiredTranslationX(double originX, double zoomFactor)
        {
            return (originX - m_contentHorizontalAlignmentProportion) * (m_originalContentSize.Width * (zoomFactor - 1));
        }

        private double GetDesiredTranslationY(double originY, double zoomFactor)
        {
            return (originY - m_contentVerticalAlignmentProportion) * (m_originalContentSize.Height * (zoomFactor - 1));
        }

        private void StopDataRequestTimer()
        {
            if (m_dataRequestTimer != null)
            {
                m_dataRequestTimer.Enabled = false;
                m_dataRequestTimer.Stop();
            }
        }
        #endregion
    }
}
