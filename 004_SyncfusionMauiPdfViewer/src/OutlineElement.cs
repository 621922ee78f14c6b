using Syncfusion.Pdf;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

#if !MAUI_WINDOWS_TARGET
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Graphics.Text;
#else
using System.Drawing;
#endif

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Defines outline elements used to navigate a PDF document.
    /// </summary>
    public class OutlineElement
    {
        #region Fields
        /// <summary>
        /// Holds a PdfBookmark.
        /// </summary>
        private PdfBookmark? bookmark;

        /// <summary>
        /// Holds a list of child bookmark(s).
        /// </summary>
        private IReadOnlyList<OutlineElement>? children;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the title of the outline element.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets or sets the children outline element.
        /// </summary>
        public IReadOnlyList<OutlineElement>? Children
        {
            get
            {
                if (children == null && bookmark != null)
                {
                    children = new List<OutlineElement>();
                    foreach (var item in bookmark)
                    {
                        ((List<OutlineElement>?)children).Add(new OutlineElement(item));
                    }

                    return children;
                }

                return children;
            }
        }

        /// <summary>
        /// Gets or sets thepage index of the destination.
        /// </summary>
        internal int PageIndex { get; set; }

        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        internal PointF Destination { get; set; }

        /// <summary>
        /// Gets or sets the Bookmark.
        /// </summary>
        internal PdfBookmark? Bookmark { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlineElement"/>.
        /// </summary>
        /// <param name="bookmark">The PdfBookmark.</param>
        internal OutlineElement(PdfBookmark bookmark)
        {
            this.bookmark = bookmark;
            this.Title = bookmark.Title;

            var offsetX = 0f;
            var offsetY = 0f;

            if (bookmark.NamedDestination != null && bookmark.NamedDestination.Destination != null)
            {
                var page = bookmark.NamedDestination.Destination.Page as PdfLoadedPage;

                if (page != null)
                {
                    offsetX = page.CropBox.X;
                    offsetY = page.CropBox.Y;
                }

                this.PageIndex = bookmark.NamedDestination.Destination.PageIndex;
                this.Destination = new PointF(bookmark.NamedDestination.Destination.Location.X - offsetX, bookmark.NamedDestination.Destination.Location.Y - offsetY);
            }
            else if (bookmark.Destination != null)
            {
                var page = bookmark.Destination.Page as PdfLoadedPage;

                if (page != null)
                {
                    offsetX = page.CropBox.X;
                    offsetY = page.CropBox.Y;
                }

                this.PageIndex = bookmark.Destination.PageIndex;
                this.Destination = new PointF(bookmark.Destination.Location.X - offsetX, bookmark.Destination.Location.Y - offsetY);
            }
        }

        #endregion
    }
}
