using System.Collections.Generic;
using System.ComponentModel;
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
    /// Represents a context for binding data to the bookmark pane.
    /// </summary>
    internal class BookmarkPaneBindingContext : INotifyPropertyChanged
    {
        #region Fields

        /// <summary>
        /// Holds a PdfBookmark.
        /// </summary>
        private PdfBookmark? bookmark;

        /// <summary>
        /// Holds a boolean value indicate whether the bookmark node(s) are expanded.
        /// </summary>
        private bool isExpanded;

        /// <summary>
        /// Holds a list of child bookmark(s).
        /// </summary>
        private IReadOnlyList<BookmarkPaneBindingContext>? children;

        #endregion Fields
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="BookmarkPaneBindingContext"/>.
        /// </summary>
        /// <param name="bookmark">The PdfBookmark.</param>
        internal BookmarkPaneBindingContext(PdfBookmark bookmark)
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

            this.HasChildren = bookmark.Count > 0;
        }

        #endregion Constructor

        #region Events

        /// <summary>
        /// Occurs when the value of a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        #endregion Events
        #region Properties

        /// <summary>
        /// Gets the title of the outline element.
        /// </summary>
        public string Title { get; private set; }

        /// <summary>
        /// Get the children outline element.
        /// </summary>
        internal IReadOnlyList<BookmarkPaneBindingContext>? Children
        {
            get
            {
                if (children == null && bookmark != null)
                {
                    children = new List<BookmarkPaneBindingContext>();
                    foreach (var item in bookmark)
                    {
                        ((List<BookmarkPaneBindingContext>?)children).Add(new BookmarkPaneBindingContext(item));
                    }

                    return children;
                }

                return children;
            }
        }

        /// <summary>
        /// Gets or sets thepage index of the destination.
        /// </summary>
        internal int PageIndex { get; private set; }

        /// <summary>
        /// Gets or sets the destination.
        /// </summary>
        internal PointF Destination { get; set; }

        /// <summary>
        /// Gets a boolean value indicating whether has child bookmark.
        /// </summary>
        public bool HasChildren { get; private set; }

        /// <summary>
        /// Gets or sets a boolean value indicating whether the bookmark node(s) are expanded.
        /// </summary>
        public bool IsExpanded
        {
            get
            {
                return this.isExpanded;
            }

            set
            {
                this.isExpanded = value;
                this.OnPropertyChanged("IsExpanded");
            }
        }

        /// <summary>
        /// Gets or sets the left margin.
        /// </summary>
        public int LeftMargin { get; set; }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Raise on property changed.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        private void OnPropertyChanged(string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion Methods
    }
}
