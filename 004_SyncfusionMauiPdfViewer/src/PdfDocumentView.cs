using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// The scrolled content of the viewer: one <see cref="PdfPageView"/> per page in the viewport, placed at the
    /// page's bounds and showing its rendered image and annotations.
    /// </summary>
    internal class PdfDocumentView : AbsoluteLayout
    {
        private readonly Dictionary<int, PdfPageView> pages = new Dictionary<int, PdfPageView>();
        private ViewportManager? viewportManager;
        private PdfDocumentManager? documentManager;
        private AnnotationsLoader? annotationsLoader;
        private TextInfoManager? textInfoManager;
        private TextSearchManager? textSearchManager;

        internal bool RerenderRequiredOnOrientaitonChange { get; set; }

        /// <summary>
        /// Unsubscribing first means a replaced manager no longer drives this view, and assigning
        /// the same manager twice leaves a single handler.
        /// </summary>
        internal void AssignViewportManager(ViewportManager? manager)
        {
            if (viewportManager != null)
                viewportManager.PagesRequested -= OnPagesRequested;
            viewportManager = manager;
            if (viewportManager != null)
                viewportManager.PagesRequested += OnPagesRequested;
        }

        internal void AssignDocumentManager(PdfDocumentManager? manager) => documentManager = manager;

        internal void AssignAnnotationsLoader(AnnotationsLoader? loader) => annotationsLoader = loader;

        internal void AssignTextInfoManager(TextInfoManager? manager) => textInfoManager = manager;

        internal void AssignTextSearchManager(TextSearchManager? manager) => textSearchManager = manager;

        internal void SetTextInfoManager() { }

        internal void SizeTo(double width, double height)
        {
            WidthRequest = width;
            HeightRequest = height;
        }

        /// <summary>Shows the pages now in the viewport (the list is copied: the args are cleared after the event).</summary>
        private void OnPagesRequested(object? sender, PagesChangedEventArgs e)
        {
            var indexes = e.PageIndexes.ToList();
            DispatcherUtils.Dispatch(this, () => ShowPages(indexes));
        }

        private void ShowPages(List<int> indexes)
        {
            var bounds = documentManager?.PagesBoundsInfo;
            // With no page bounds yet, the requested indexes are dropped rather than queued, so
            // those pages appear only on a later request.
            if (bounds == null)
                return;
            foreach (var index in indexes)
            {
                // Keys are 0-based page indexes. A page that already has a view keeps it
                // (RefreshPages re-renders it), and an index with no bounds is skipped.
                if (pages.ContainsKey(index) || !bounds.ContainsKey(index))
                    continue;
                // PdfPageView takes the 1-based page number (index 2 is page 3). Without a loader,
                // the page gets default annotation settings.
                var pageView = new PdfPageView(index + 1, annotationsLoader?.Settings ?? new AnnotationSettings());
                // No layout flags are set, so these bounds are absolute units in this view's
                // coordinates.
                SetLayoutBounds((BindableObject)pageView, bounds[index]);
                pages[index] = pageView;
                Children.Add(pageView);
                // documentManager is not null here, because the bounds were read from it.
                pageView.ShowImage(documentManager!.RenderPage(index));
                // Annotations loaded before the page is shown are added once, at creation. Later
                // ones come through AddAnnotation.
                if (annotationsLoader != null)
                    foreach (var annotation in annotationsLoader.Annotations.Where(a => a.PageNumber == index + 1))
                        pageView.AddAnnotation(annotation);
            }
        }

        /// <summary>Renders the pages again (after a zoom) at the current size.</summary>
        internal void RefreshPages()
        {
            // Only pages that have a view are rendered. With no document manager, every page image
            // is cleared.
            foreach (var pair in pages)
                pair.Value.ShowImage(documentManager?.RenderPage(pair.Key));
        }

        /// <summary>
        /// An annotation on a page with no view finds nothing, so the calls below do nothing for
        /// it.
        /// </summary>
        private PdfPageView? PageOf(Annotation annotation) => pages.TryGetValue(annotation.PageNumber - 1, out var view) ? view : null;

        internal void AddAnnotation(Annotation annotation) => PageOf(annotation)?.AddAnnotation(annotation);

        internal void RemoveAnnotation(Annotation annotation) => PageOf(annotation)?.RemoveAnnotation(annotation);

        internal void SelectAnnotation(Annotation annotation) => PageOf(annotation)?.Annotations.SelectAnnotation(annotation);

        internal void DeselectAnnotation(Annotation? annotation)
        {
            if (annotation != null)
                PageOf(annotation)?.Annotations.DeselectAnnotation(annotation);
        }

        internal void UpdateAnnotationView(Annotation annotation, string propertyName) => PageOf(annotation)?.Annotations.UpdateAnnotationView(annotation, propertyName);

        internal void EraseInkPoints(Annotation annotation, Point pagePoint, float thickness) => PageOf(annotation)?.Annotations.GetInkView(annotation, new PointF((float)pagePoint.X, (float)pagePoint.Y), thickness);

        internal void InkEraserThicknessChanged(int pageNumber) { }

        internal void OnSearchProgress(TextSearchProgressEventArgs e) { }

        internal void ShowContextMenu(TextSelectionChangedEventArgs e) { }

        internal void CopySelectedText()
        {
            var text = textInfoManager?.SelectedText;
            // A null or empty selection leaves the clipboard as it is. The copy is started but not
            // awaited, so this returns before the clipboard changes.
            if (!string.IsNullOrEmpty(text))
                _ = Microsoft.Maui.ApplicationModel.DataTransfer.Clipboard.Default.SetTextAsync(text);
        }

        internal void RemoveTextSelection() => textInfoManager?.ClearSelectionInfo();

        internal void CloseComboBoxListView() { }

        internal void UnfocusFormFields() { }

        internal void SetFlowDirection(FlowDirection flowDirection) => FlowDirection = flowDirection;

        /// <summary>
        /// The managers stay assigned, so a later PagesRequested builds page views again.
        /// </summary>
        internal void Unload()
        {
            pages.Clear();
            Children.Clear();
        }
    }

    /// <summary>One page: its rendered image with the page's annotation container over it.</summary>
    internal class PdfPageView : AbsoluteLayout
    {
        /// <summary>
        /// Fill stretches the render to the page bounds without keeping its aspect ratio.
        /// </summary>
        private readonly Image image = new Image { Aspect = Aspect.Fill };

        internal PdfPageView(int pageNumber, AnnotationSettings settings)
        {
            PageNumber = pageNumber;
            Annotations = new AnnotationContainerExt(pageNumber, settings);
            // The container is added after the image, so annotations draw on top of it.
            Children.Add(image);
            Children.Add(Annotations);
            foreach (var child in new View[] { image, Annotations })
            {
                // Both children fill the whole page view, so annotation coordinates stay aligned
                // with the image at any size.
                SetLayoutFlags((BindableObject)child, Microsoft.Maui.Layouts.AbsoluteLayoutFlags.All);
                SetLayoutBounds((BindableObject)child, new Rect(0, 0, 1, 1));
            }
        }

        internal int PageNumber { get; }

        internal AnnotationContainerExt Annotations { get; }

        /// <summary>The PNG shown for the page; null until rendered.</summary>
        internal byte[]? PageImage { get; private set; }

        internal bool IsZoomStarted { get; set; }

        internal void ShowImage(byte[]? png)
        {
            PageImage = png;
            // The factory opens a new stream on each call, so the source can be read more than
            // once. A null png clears the image.
            image.Source = png == null ? null : ImageSource.FromStream(() => new MemoryStream(png));
        }

        internal void AddAnnotation(Annotation annotation) => Annotations.AddAnnotation(annotation);

        internal void RemoveAnnotation(Annotation annotation) => Annotations.RemoveAnnotation(annotation);

        internal AnnotationMode GetAnnotationMode() => AnnotationMode.None;

        internal bool OnTapped(Syncfusion.Maui.Core.Internals.TapEventArgs e) => false;

        internal void OnFormFieldTapped(FormWidget widget) { }

        internal void OnStickyNoteDoubleTapped(Annotation annotation) { }

        internal void OnFreeTextDoubleTapped(Annotation annotation) { }

        internal void ResetInkCanvas() { }
    }
}
