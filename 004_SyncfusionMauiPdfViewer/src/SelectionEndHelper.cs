using global::System.Collections.Generic;

using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;

using Syncfusion.Pdf;

using PointF = Microsoft.Maui.Graphics.Point;
using RectangleF = Microsoft.Maui.Graphics.Rect;
using Path = Microsoft.Maui.Controls.Shapes.Path;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Represents a base class for selection end helpers.
    /// </summary>
    internal class SelectionEndHelper
    {
        /// <summary>
        /// Gets or sets a value indicating whether the selection bubbles in the view are currently added or hidden.
        /// </summary>
        internal bool IsSelectionBubblesAdded { get; set; }

        /// <summary>
        /// Holds the selected end point indicator.
        /// </summary>
        private Path selectedEnd;

        private TextInfoManager textInfoManager;

        internal Path StartSelectionBubble;

        internal Path EndSelectionBubble;

        internal Path SelectedEnd
        {
            get 
            { 
                return selectedEnd; 
            } 

            set 
            { 
                selectedEnd = value;
            }
        }

        /// <summary>
        /// Represents the size of the selection path in the view.
        /// </summary>
        internal double PathSize { get; } = 17;

        /// <summary>
        /// Stores the rotation angle of the selection path.
        /// </summary>
        internal double Rotation { get; private set; } = 0;

        /// <summary>
        /// This stays 0 until SetRotateAndScale is called.
        /// </summary>
        private double zoomFactor = 0;

        internal RectangleF StartSelectionEndBounds = RectangleF.Zero;

        internal RectangleF EndSelectionEndBounds = RectangleF.Zero;

        internal SelectionEndHelper()
        {
            // The path for the start of the selection.
            StartSelectionBubble = GetPath("M16 0H8C3.58172 0 0 3.58172 0 8C0 12.4183 3.58172 16 8 16C12.4183 16 16 12.4183 16 8V0Z");

            // The path for the end of the selection.
            EndSelectionBubble = GetPath("M0 0H8C12.4183 0 16 3.58172 16 8C16 12.4183 12.4183 16 8 16C3.58172 16 0 12.4183 0 8V0Z");

            StartSelectionBubble.InputTransparent = true;

            EndSelectionBubble.InputTransparent = true;
        }

        internal void AssignTextInfoManager(TextInfoManager _textInfoManager)
        {
            textInfoManager = _textInfoManager;
        }

        /// <summary>
        /// Generates a path from the given SVG data.
        /// </summary>
        /// <param name="text">The SVG data used to create the path.</param>
        /// <returns>The path created from the SVG data.</returns>
        private Path GetPath(string text)
        {
            Path path = new Path();
            object obj = new PathGeometryConverter().ConvertFromString(text);
            path.Data = obj as Geometry;
            return path;
        }

        /// <summary>
        /// Sets the rotation angle of the selection path for the given page rotation angle.
        /// </summary>
        /// <param name="pageRotateAngle">The page rotation angle.</param>
        internal void SetRotateAndScale(PdfPageRotateAngle pageRotateAngle,double factor)
        {
            double rotateAngle = ConversionUtil.ConvertPdfRotateAngleToDouble(pageRotateAngle);
            Rotation = rotateAngle;
            zoomFactor = factor;
            StartSelectionBubble.Rotation = rotateAngle;
            // Dividing by the zoom factor keeps the bubble the same on-screen size at any zoom,
            // e.g. zoom 2 gives a scale of 0.5. A zero factor yields an infinite scale, so this
            // should only be called with a positive factor.
            StartSelectionBubble.Scale = 1 / zoomFactor;
            // The highlight color is made fully opaque, so the bubble is solid even though the
            // selection highlight is translucent.
            StartSelectionBubble.Fill = textInfoManager?.Settings?.HighlightColor.WithAlpha(255f);
            EndSelectionBubble.Rotation = rotateAngle;
            EndSelectionBubble.Scale = 1 / zoomFactor;
            EndSelectionBubble.Fill = textInfoManager?.Settings?.HighlightColor.WithAlpha(255f);
            // The start bubble pivots on its top-right corner and the end bubble on its top-left,
            // so rotation keeps each bubble attached to the text edge it marks.
            StartSelectionBubble.AnchorX = 1;
            StartSelectionBubble.AnchorY = 0;
            EndSelectionBubble.AnchorX = EndSelectionBubble.AnchorY = 0;
        }

        /// <summary>
        /// Updates the position of the selection paths based on the specified text bounds.
        /// </summary>
        /// <param name="selectedBounds">The text bounds for the selection.</param>
        internal void SetSelectionEndPosition(List<RectangleF> selectedBounds)
        {
            // The list must hold at least one rectangle: the first gives the start bubble and the
            // last gives the end bubble. With a single rectangle both come from the same bounds.
            StartSelectionEndBounds = GetRotation(selectedBounds[0], false);
            EndSelectionEndBounds = GetRotation(selectedBounds[selectedBounds.Count - 1], true);
            // The start bubble is shifted left by one PathSize so that it sits to the left of the
            // anchor point. The end bubble begins exactly at its anchor.
            StartSelectionEndBounds = new RectangleF(StartSelectionEndBounds.X - PathSize, StartSelectionEndBounds.Y, PathSize, PathSize);
            EndSelectionEndBounds = new RectangleF(EndSelectionEndBounds.X, EndSelectionEndBounds.Y, PathSize, PathSize);
            AbsoluteLayout.SetLayoutBounds(StartSelectionBubble, StartSelectionEndBounds);
            AbsoluteLayout.SetLayoutBounds(EndSelectionBubble, EndSelectionEndBounds);
        }

        /// <summary>
        /// Gets the rotated rectangle for the selection bubble based on the specified rectangle and whether it represents the end point of the selection.
        /// </summary>
        /// <param name="rect">The rectangle for which the rotation is applied.</param>
        /// <param name="isEndPoint">Indicates whether the rectangle represents the end point of the selection.</param>
        /// <returns>The rotated rectangle for the selection bubble.</returns>
        private RectangleF GetRotation(RectangleF rect, bool isEndPoint)
        {
            RectangleF resultRect = RectangleF.Zero;

            // Rotation is compared for exact equality with 90, 180 and 270. Any other value falls
            // through to the unrotated anchors, which are the bottom-left corner for the start and
            // the bottom-right corner for the end.
            if (Rotation == 90)
            {
                if (isEndPoint)
                {
                    resultRect.X = rect.X;
                    resultRect.Y = rect.Y + rect.Height;
                }
                else
                {
                    resultRect.X = rect.X;
                    resultRect.Y = rect.Y;
                }
            }
            else if (Rotation == 180)
            {
                if (isEndPoint)
                {
                    resultRect.X = rect.X;
                    resultRect.Y = rect.Y;
                }
                else
                {
                    resultRect.X = rect.X + rect.Width;
                    resultRect.Y = rect.Y;
                }
            }
            else if (Rotation == 270)
            {
                if (isEndPoint)
                {
                    resultRect.X = rect.X + rect.Width;
                    resultRect.Y = rect.Y;
                }
                else
                {
                    resultRect.X = rect.X + rect.Width;
                    resultRect.Y = rect.Y + rect.Height;
                }
            }
            else
            {
                if (isEndPoint)
                {
                    resultRect.X = rect.Right;
                    resultRect.Y = rect.Bottom;
                }
                else
                {
                    resultRect.X = rect.Left;
                    resultRect.Y = rect.Bottom;
                }
            }

            // Only the anchor point is kept. Width and height become PathSize, so the caller's
            // rectangle size never reaches the layout.
            resultRect = new RectangleF(resultRect.X, resultRect.Y, PathSize, PathSize);

            return resultRect;
        }

        /// <summary>
        /// Determines whether the selection path contains the specified point.
        /// </summary>
        /// <param name="movePoint">The point to check.</param>
        /// <param name="isEndPoint">Indicates whether the selection path is the end point.</param>
        /// <returns>True if the selection path contains the point; otherwise, false.</returns>
        internal bool IsPathSelected(PointF movePoint, bool isEndPoint)
        {
            RectangleF currentPathBounds = new RectangleF();

            if (isEndPoint)
            {
                currentPathBounds = GetCurrentPathBounds(EndSelectionEndBounds, isEndPoint);
            }
            else
            {
                currentPathBounds = GetCurrentPathBounds(StartSelectionEndBounds, isEndPoint);
            }

            // 5 is an arbitrary value and a safe buffer to check to see if the touch point is within the bounds of the thumb
            double safeArea = 5;
            if (currentPathBounds.X - safeArea <= movePoint.X && currentPathBounds.X + currentPathBounds.Width + safeArea >= movePoint.X
                && currentPathBounds.Y - safeArea <= movePoint.Y && currentPathBounds.Y + currentPathBounds.Height + safeArea >= movePoint.Y)
                return true;
            return false;
        }

        /// <summary>
        /// Calculate the bounds of the selection path based on the position of the selection end.
        /// </summary>
        /// <param name="startRect">The rectangle representing the start of the selection path.</param>
        /// <param name="isEndPath">Indicates whether the selection is the end path.</param>
        /// <returns>The rectangle representing the bounds of the selection  end path.</returns>
        private RectangleF GetCurrentPathBounds(RectangleF startRect, bool isEndPath)
        {
            // The bounds are shifted to undo the displacement caused by rotating about the anchor,
            // so hit-testing matches where the bubble appears. At 0 degrees the bounds are
            // returned unchanged.
            if (Rotation == 90)
            {
                if (isEndPath)
                {
                    startRect.X -= startRect.Height;
                }
                else
                {
                    startRect.Y -= startRect.Width;
                }
            }
            else if (Rotation == 180)
            {
                if (isEndPath)
                {
                    startRect.X -= startRect.Width;
                    startRect.Y -= startRect.Height;
                }
                else
                {
                    startRect.X += startRect.Width;
                    startRect.Y -= startRect.Height;
                }
            }
            else if (Rotation == 270)
            {
                if (isEndPath)
                {
                    startRect.Y -= startRect.Width;
                }
                else
                {
                    startRect.X += startRect.Height;
                }
            }

            return startRect;
        }

        /// <summary>
        /// Resets the rotation and deselects the selection path.
        /// </summary>
        internal void Reset()
        {
            StartSelectionEndBounds = RectangleF.Zero;
            EndSelectionEndBounds = RectangleF.Zero;
            Rotation = 0;
            // The zoom factor resets to 1 here, whereas the field starts at 0. This keeps any
            // later 1 / zoomFactor finite.
            zoomFactor = 1;
            SelectedEnd = null;
        }
    }

    /// <summary>
    /// Represents a text selection mode options.
    /// </summary>
    internal class TextSelectionOptions
    {
        public string Text { get; set; }
    }
}
