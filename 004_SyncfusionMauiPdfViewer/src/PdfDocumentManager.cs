using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Opens the PDF (through Syncfusion.Pdf), lays its pages out one below the other in layout units and
    /// renders page images on request.
    /// </summary>
    internal class PdfDocumentManager : INotifyPropertyChanged
    {
        internal const double PageGap = 8;
        private int pageCount;

        public event PropertyChangedEventHandler? PropertyChanged;
        internal event EventHandler<DocumentLoadedEventArgs>? DocumentLoadingCompleted;
        internal event EventHandler<DocumentLoadFailedEventArgs>? DocumentLoadingFailed;
        internal event EventHandler<PasswordRequestedEventArgs>? PasswordRequested;
        internal event EventHandler<EventArgs>? PasswordVerified;

        internal AnnotationsLoader? annotationsLoader;

        internal PdfLoadedDocument? LoadedDocument { get; private set; }

        internal CancellationTokenSource? CancellationTokenSource { get; set; }

        internal double DeviceDensity { get; set; } = 1;

        /// <summary>Layout units per PDF point.</summary>
        internal double PageSizeMultiplier { get; private set; } = 1;

        /// <summary>Bounds of each page (index from 0) in layout units at zoom 1.</summary>
        internal Dictionary<int, Rect>? PagesBoundsInfo { get; private set; }

        internal int PageCount
        {
            get => pageCount;
            private set { pageCount = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(PageCount))); }
        }

        internal void LoadNewDocument(Stream stream, string? password, FlattenOptions? flattenOptions, double? screenSpace)
        {
            byte[] data;
            try
            {
                // Rewinds seekable streams so the whole document is copied even if it was read
                // before. A stream that cannot seek is copied from its current position.
                if (stream.CanSeek)
                    stream.Position = 0;
                using var copy = new MemoryStream();
                stream.CopyTo(copy);
                data = copy.ToArray();
            }
            catch (Exception ex)
            {
                // Read errors are reported through DocumentLoadingFailed instead of being thrown
                // to the caller.
                Fail(ex, ex.Message);
                return;
            }
            // The original stream is passed as the source so a password request can refer to it.
            Load(data, stream, password, screenSpace);
        }

        internal void LoadNewDocument(byte[] data, string? password, FlattenOptions? flattenOptions, double? screenSpace) => Load(data, data, password, screenSpace);

        private void Load(byte[] data, object source, string? password, double? screenSpace)
        {
            // The previous document is disposed before opening, so it is gone even if the new one
            // fails.
            UnloadCurrentDocument();
            PdfLoadedDocument document;
            try
            {
                document = new PdfLoadedDocument(data, password);
            }
            catch (PdfDocumentException ex)
            {
                // A PdfDocumentException with no password is treated as a request for one. With a
                // password given, it is reported as a failure.
                if (string.IsNullOrEmpty(password))
                    PasswordRequested?.Invoke(this, new PasswordRequestedEventArgs(source));
                else
                    Fail(ex, ex.Message);
                return;
            }
            catch (Exception ex)
            {
                Fail(ex, ex.Message);
                return;
            }
            if (!string.IsNullOrEmpty(password))
                PasswordVerified?.Invoke(this, EventArgs.Empty);
            // Cancellation is checked only once, after parsing and before any layout.
            if (CancellationTokenSource != null && CancellationTokenSource.IsCancellationRequested)
            {
                document.Dispose();
                Fail(null, "Document loading has been cancelled");
                return;
            }

            LoadedDocument = document;
            var sizes = document.Pages.Select(RotatedSize).ToList();
            // The widest page is fitted to screenSpace: a widest page of 612 points and a
            // screenSpace of 1224 give a multiplier of 2. An empty document uses 1 so the division
            // never sees zero.
            double widest = sizes.Count == 0 ? 1 : sizes.Max(s => s.Width);
            PageSizeMultiplier = screenSpace.HasValue && screenSpace.Value > 0 ? screenSpace.Value / widest : 1;
            // Copied to a static so annotations share the same scale.
            AnnotationConstants.PageSizeMultiplier = PageSizeMultiplier;
            double documentWidth = widest * PageSizeMultiplier;
            var bounds = new Dictionary<int, Rect>();
            double y = 0;
            for (int i = 0; i < sizes.Count; i++)
            {
                double w = sizes[i].Width * PageSizeMultiplier, h = sizes[i].Height * PageSizeMultiplier;
                // Pages are centered horizontally: a page 400 wide in a document 600 wide starts
                // at x 100.
                bounds[i] = new Rect((documentWidth - w) / 2, y, w, h);
                // The gap goes only between pages: two pages 792 high at multiplier 1 give a
                // document height of 792 + 8 + 792 = 1592.
                y += h + (i < sizes.Count - 1 ? PageGap : 0);
            }
            PagesBoundsInfo = bounds;
            PageCount = sizes.Count;
            DocumentLoadingCompleted?.Invoke(this, new DocumentLoadedEventArgs { TotalPagesParsed = sizes.Count, DocumentWidth = documentWidth, DocumentHeight = y });
        }

        /// <summary>Renders a page (index from 0) as PNG at its layout size times the device density.</summary>
        internal byte[]? RenderPage(int pageIndex)
        {
            var document = LoadedDocument;
            if (document == null || pageIndex < 0 || pageIndex >= document.PageCount)
                return null;
            // A density below 1 is treated as 1. A multiplier of 2 and a density of 3 render at
            // scale 6.
            return document.ExportAsPng(pageIndex, (float)(PageSizeMultiplier * Math.Max(1, DeviceDensity)));
        }

        /// <summary>A rectangle in PDF points on a page to layout units on that page.</summary>
        internal Rect ConvertPdfPageRectToClientPageRect(Syncfusion.Drawing.RectangleF rect, int pageIndex)
        {
            var m = PageSizeMultiplier;
            // The same multiplier applies to every page, so the result depends only on the
            // rectangle.
            return new Rect(rect.X * m, rect.Y * m, rect.Width * m, rect.Height * m);
        }

        /// <summary>A rectangle in layout units on a page to PDF points on that page.</summary>
        internal Syncfusion.Drawing.RectangleF ConvertClientPageRectToPdfPageRect(Rect rect, int pageIndex)
        {
            // A multiplier of zero or less is treated as 1, so the division never sees zero.
            var m = PageSizeMultiplier <= 0 ? 1 : PageSizeMultiplier;
            return new Syncfusion.Drawing.RectangleF((float)(rect.X / m), (float)(rect.Y / m), (float)(rect.Width / m), (float)(rect.Height / m));
        }

        internal void UnloadCurrentDocument()
        {
            LoadedDocument?.Dispose();
            LoadedDocument = null;
            PagesBoundsInfo = null;
            // Raised only when the count actually changes.
            if (pageCount != 0)
                PageCount = 0;
        }

        private static Size RotatedSize(PdfPageBase page)
        {
            // A turn of 90 or 270 degrees swaps width and height: 612 by 792 becomes 792 by 612.
            bool turned = page.Rotation == PdfPageRotateAngle.RotateAngle90 || page.Rotation == PdfPageRotateAngle.RotateAngle270;
            return turned ? new Size(page.Size.Height, page.Size.Width) : new Size(page.Size.Width, page.Size.Height);
        }

        private void Fail(Exception? ex, string message)
        {
            var args = new DocumentLoadFailedEventArgs();
            args.SetData(ex, message);
            DocumentLoadingFailed?.Invoke(this, args);
        }
    }
}
