// Stands in for Syncfusion.Pdf.Parsing: PdfLoadedDocument opens a PDF with PdfPig (pages, sizes, rotation,
// crop box, outline, text search) and renders pages with PdfPig.Rendering.Skia. Form field classes are the
// shapes the viewer reads; this stand-in reads no AcroForm, so Form stays empty.
using Syncfusion.Drawing;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Interactive;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.Rendering.Skia;

namespace Syncfusion.Pdf.Parsing
{
    [Flags]
    public enum TextSearchOptions { None = 0, CaseSensitive = 1, WholeWords = 2 }

    public class MatchedItem
    {
        public string Text { get; set; }
        public RectangleF Bounds { get; set; }
    }

    public class PdfLoadedDocument : IDisposable
    {
        private readonly PdfDocument document;
        private readonly List<PdfLoadedPage> pages = new List<PdfLoadedPage>();
        private PdfBookmarkBase bookmarks;
        private readonly byte[] data;

        /// <summary>Opens the document; throws PdfDocumentException when a password is needed or wrong.</summary>
        public PdfLoadedDocument(byte[] data, string password = null)
        {
            this.data = data;
            try
            {
                document = PdfDocument.Open(data, new ParsingOptions { Password = password ?? string.Empty });
            }
            catch (UglyToad.PdfPig.Exceptions.PdfDocumentEncryptedException ex)
            {
                throw new PdfDocumentException("Can't open an encrypted document. The password is invalid.", ex);
            }
            document.AddSkiaPageFactory();
            for (int i = 1; i <= document.NumberOfPages; i++)
            {
                var page = document.GetPage(i);
                var box = page.CropBox.Bounds;
                pages.Add(new PdfLoadedPage
                {
                    Size = new SizeF((float)box.Width, (float)box.Height),
                    CropBox = new RectangleF((float)box.Left, (float)box.Bottom, (float)box.Width, (float)box.Height),
                    Rotation = (PdfPageRotateAngle)((((page.Rotation.Value % 360) + 360) % 360) / 90),
                });
            }
        }

        public PdfLoadedDocument(Stream stream, string password = null) : this(ReadAll(stream), password) { }

        public int PageCount => pages.Count;

        public IReadOnlyList<PdfPageBase> Pages => pages;

        public PdfBookmarkBase Bookmarks => bookmarks ??= ReadBookmarks();

        /// <summary>Finds the words of a page that contain the text; bounds are page points, top-left origin.</summary>
        public bool FindText(string text, int pageIndex, TextSearchOptions options, out List<RectangleF> matchRects)
        {
            matchRects = new List<RectangleF>();
            var comparison = options.HasFlag(TextSearchOptions.CaseSensitive) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            lock (document)
            {
                var page = document.GetPage(pageIndex + 1);
                var crop = page.CropBox.Bounds;
                // Matching goes word by word, so a search text holding a space never matches here,
                // whereas Syncfusion's FindText finds phrases spanning words.
                foreach (var word in page.GetWords())
                {
                    bool match = options.HasFlag(TextSearchOptions.WholeWords) ? string.Equals(word.Text, text, comparison) : word.Text.IndexOf(text, comparison) >= 0;
                    if (match)
                    {
                        var b = word.BoundingBox;
                        matchRects.Add(new RectangleF((float)(b.Left - crop.Left), (float)(crop.Top - b.Top), (float)b.Width, (float)b.Height));
                    }
                }
            }
            return matchRects.Count > 0;
        }

        /// <summary>Renders one page (index from 0) as PNG at the given scale (1 = 72 dpi).</summary>
        public byte[] ExportAsPng(int pageIndex, float scale)
        {
            lock (document)
            {
                using var png = document.GetPageAsPng(pageIndex + 1, scale);
                return png.ToArray();
            }
        }

        /// <summary>Writes the document as it was loaded (this stand-in writes no changes into the file).</summary>
        public void Save(Stream stream) => stream.Write(data, 0, data.Length);

        public void Close(bool completely = true) => Dispose();

        public void Dispose() => document.Dispose();

        private PdfBookmarkBase ReadBookmarks()
        {
            var root = new PdfBookmarkBase();
            lock (document)
            {
                if (document.TryGetBookmarks(out var outline))
                {
                    foreach (var node in outline.Roots)
                        root.Children.Add(ToBookmark(node));
                }
            }
            return root;
        }

        private PdfBookmark ToBookmark(BookmarkNode node)
        {
            var bookmark = new PdfBookmark { Title = node.Title };
            if (node is DocumentBookmarkNode documentNode && documentNode.PageNumber >= 1 && documentNode.PageNumber <= pages.Count)
            {
                var page = pages[documentNode.PageNumber - 1];
                var coordinates = documentNode.Destination?.Coordinates;
                float x = (float)(coordinates?.Left ?? page.CropBox.X);
                float top = (float)(coordinates?.Top ?? page.CropBox.Y + page.CropBox.Height);
                bookmark.Destination = new PdfDestination { Page = page, PageIndex = documentNode.PageNumber - 1, Location = new PointF(x, page.CropBox.Y + page.CropBox.Height - top + page.CropBox.Y) };
            }
            foreach (var child in node.Children)
                bookmark.Children.Add(ToBookmark(child));
            return bookmark;
        }

        private static byte[] ReadAll(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;
            using var copy = new MemoryStream();
            stream.CopyTo(copy);
            return copy.ToArray();
        }
    }

    public class PdfDocumentException : Exception
    {
        public PdfDocumentException(string message, Exception inner) : base(message, inner) { }
    }

    public class PdfLoadedField
    {
        public string Name { get; set; }
        public bool ReadOnly { get; set; }
        public PdfLoadedPage Page { get; set; }
        public RectangleF Bounds { get; set; }
        public PdfColor BorderColor { get; set; }
        public PdfColor ForeColor { get; set; }
        public PdfColor BackColor { get; set; }
        public float BorderWidth { get; set; }
    }

    public class PdfLoadedFieldItem
    {
        public PdfLoadedPage Page { get; set; }
        public int PageIndex { get; set; }
        public RectangleF Bounds { get; set; }
        public float BorderWidth { get; set; }
    }

    public class PdfLoadedTexBoxItem : PdfLoadedFieldItem { }

    public class PdfLoadedListFieldItem : PdfLoadedFieldItem { }

    public class PdfLoadedSignatureItem : PdfLoadedFieldItem { }

    public class PdfLoadedRadioButtonItem : PdfLoadedFieldItem
    {
        public string Value { get; set; }
        public bool Selected { get; set; }
        public PdfColor BackColor { get; set; }
        public PdfColor ForeColor { get; set; }
        public PdfPen BorderPen { get; set; }
    }

    public class PdfLoadedTextBoxField : PdfLoadedField
    {
        public string Text { get; set; }
        public string DefaultValue { get; set; }
        public PdfStandardFont Font { get; set; } = new PdfStandardFont(PdfFontFamily.Helvetica, 12);
        public bool Multiline { get; set; }
        public bool Password { get; set; }
        public bool Scrollable { get; set; }
        public int MaxLength { get; set; }
        public PdfTextAlignment TextAlignment { get; set; }
        public List<PdfLoadedTexBoxItem> Items { get; } = new List<PdfLoadedTexBoxItem>();
    }

    public class PdfLoadedListItem
    {
        public string Text { get; set; }
    }

    public class PdfLoadedListBoxField : PdfLoadedField
    {
        public bool MultiSelect { get; set; }
        public List<PdfLoadedListFieldItem> Items { get; } = new List<PdfLoadedListFieldItem>();
        public List<PdfLoadedListItem> Values { get; } = new List<PdfLoadedListItem>();
        public int[] SelectedIndex { get; set; } = Array.Empty<int>();
        public List<PdfLoadedListItem> SelectedItem => SelectedIndex.Where(i => i >= 0 && i < Values.Count).Select(i => Values[i]).ToList();
        public string[] SelectedValue
        {
            get => SelectedItem.Select(v => v.Text).ToArray();
            set => SelectedIndex = value.Select(t => Values.FindIndex(v => v.Text == t)).Where(i => i >= 0).ToArray();
        }
    }

    public class PdfLoadedRadioButtonListField : PdfLoadedField
    {
        public List<PdfLoadedRadioButtonItem> Items { get; } = new List<PdfLoadedRadioButtonItem>();
        public int SelectedIndex
        {
            get => Items.FindIndex(i => i.Selected);
            set { for (int i = 0; i < Items.Count; i++) Items[i].Selected = i == value; }
        }
    }

    public class PdfLoadedSignatureField : PdfLoadedField
    {
        public List<PdfLoadedSignatureItem> Items { get; } = new List<PdfLoadedSignatureItem>();
    }
}
