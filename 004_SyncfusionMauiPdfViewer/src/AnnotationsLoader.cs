using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>
    /// Holds the annotations and form fields of the loaded document and relays their events to the viewer.
    /// Syncfusion.Pdf's stand-in reads no annotations or AcroForm from the file, so both start empty.
    /// </summary>
    internal class AnnotationsLoader
    {
        private PdfDocumentManager? documentManager;

        internal event EventHandler<AnnotationEventArgs>? AnnotationAdded;
        internal event EventHandler<AnnotationEventArgs>? AnnotationSelected;
        internal event EventHandler<AnnotationEventArgs>? AnnotationDeselected;
        internal event EventHandler<PropertyChangedEventArgs>? AnnotationPropertyChanged;
        internal event EventHandler<AnnotationPropertyChangingEventArgs>? AnnotationPropertyChanging;
        internal event EventHandler<PropertyChangedEventArgs>? FormFieldPropertyChanged;
        internal event EventHandler<FormFieldFocusChangedEvenArgs>? FormFieldFocusChanged;
        internal event EventHandler<FormFieldEventArgs>? FormFieldTapped;
        internal event EventHandler<AnnotationEventArgs>? FreeTextAnnotationDoubleTapped;
        internal event EventHandler<AnnotationEventArgs>? StickyNoteDoubleTapped;
        internal event EventHandler<InkErasedEventArgs>? InkErased;
        internal event EventHandler<InkSessionEndedEventArgs>? InkSessionEnded;
        internal event EventHandler<LinkTappedEventArgs>? LinkTapped;
        internal event EventHandler<EventArgs>? PageTapped;
        internal event EventHandler<PanModeChangeRequestedEventArgs>? PanModeChangeRequested;
        internal event EventHandler<DispatchRequestedEventArgs>? DispatchRequested;

        internal AnnotationsLoader()
        {
            Annotations.CollectionChanged += (s, e) =>
            {
                foreach (Annotation a in e.NewItems ?? Array.Empty<Annotation>())
                {
                    a.PropertyChanged += OnAnnotationPropertyChanged;
                    a.PropertyChanging += OnAnnotationPropertyChanging;
                }
                foreach (Annotation a in e.OldItems ?? Array.Empty<Annotation>())
                {
                    a.PropertyChanged -= OnAnnotationPropertyChanged;
                    a.PropertyChanging -= OnAnnotationPropertyChanging;
                }
            };
        }

        internal ObservableCollection<Annotation> Annotations { get; } = new ObservableCollection<Annotation>();

        internal ObservableCollection<FormField> FormFields { get; } = new ObservableCollection<FormField>();

        internal List<InkAnnotation> UnconfirmedInks { get; } = new List<InkAnnotation>();

        internal AnnotationSettings? Settings { get; set; }

        internal AnnotationMode AnnotationMode { get; set; }

        internal bool IsTextMarkupAnnotationMode => AnnotationMode is AnnotationMode.Highlight or AnnotationMode.Underline or AnnotationMode.StrikeOut or AnnotationMode.Squiggly;

        internal bool EnableDocumentLinkNavigation { get; set; } = true;

        internal bool EnableHyperlinkNavigation { get; set; } = true;

        internal List<Annotation>? BackupAnnotation { get; set; }

        internal void SetDocumentManager(PdfDocumentManager? manager) => documentManager = manager;

        /// <summary>Re-raises the added event for the annotations kept across a reload.</summary>
        internal void RefreshAnnotations()
        {
            foreach (var annotation in Annotations.ToList())
                AnnotationAdded?.Invoke(this, new AnnotationEventArgs(annotation));
        }

        internal void Unload()
        {
            Annotations.Clear();
            FormFields.Clear();
            UnconfirmedInks.Clear();
        }

        /// <summary>Saves the document to the stream (the stand-in writes the document as loaded).</summary>
        internal void Save(Stream stream, CancellationToken token)
        {
            token.ThrowIfCancellationRequested();
            foreach (var field in FormFields)
                field.Save();
            documentManager?.LoadedDocument?.Save(stream);
        }

        internal List<Annotation> ImportAndGetAnnotations(Stream stream, AnnotationDataFormat format, CancellationToken token)
            => throw new NotSupportedException("Importing " + format + " annotation data is not supported.");

        internal void ExportAnnotations(Stream stream, AnnotationDataFormat format, CancellationToken token, List<Annotation>? annotations)
            => throw new NotSupportedException("Exporting " + format + " annotation data is not supported.");

        internal void ImportFormData(Stream stream, DataFormat format, bool continueImportOnError, CancellationToken token)
            => throw new NotSupportedException("Importing " + format + " form data is not supported.");

        internal void ExportFormData(Stream stream, DataFormat format, CancellationToken token)
            => throw new NotSupportedException("Exporting " + format + " form data is not supported.");

        private void OnAnnotationPropertyChanged(object? sender, PropertyChangedEventArgs e) => AnnotationPropertyChanged?.Invoke(sender, e);

        private void OnAnnotationPropertyChanging(object? sender, AnnotationPropertyChangingEventArgs e) => AnnotationPropertyChanging?.Invoke(sender, e);
    }

    /// <summary>The text selected on a page and its line bounds.</summary>
    internal class TextInfoManager
    {
        private PdfDocumentManager? documentManager;
        private bool enableTextSelection = true;

        internal event EventHandler<EventArgs>? SelectionChanged;
        internal event EventHandler<TextMarkupRequestedEventArgs>? TextMarkupRequested;

        internal TextSelectionSettings? Settings { get; set; }

        internal bool EnableTextSelection
        {
            get => enableTextSelection;
            set { enableTextSelection = value; if (!value) ClearSelectionInfo(); }
        }

        internal string SelectedText { get; private set; } = string.Empty;

        internal int CurrentSelectionPageNumber { get; private set; }

        internal List<Rect>? SelectedTextLineBoundsInPixels { get; private set; }

        internal void AssignDocumentManager(PdfDocumentManager? manager) => documentManager = manager;

        internal Rect GetBoundingBox()
        {
            var lines = SelectedTextLineBoundsInPixels;
            if (lines == null || lines.Count == 0)
                return Rect.Zero;
            double left = lines.Min(r => r.Left), top = lines.Min(r => r.Top);
            return new Rect(left, top, lines.Max(r => r.Right) - left, lines.Max(r => r.Bottom) - top);
        }

        internal void ClearSelectionInfo()
        {
            bool had = SelectedText.Length > 0;
            SelectedText = string.Empty;
            CurrentSelectionPageNumber = 0;
            SelectedTextLineBoundsInPixels = null;
            if (had)
                SelectionChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    internal class KeyboardGestureManager
    {
        internal KeyboardGestureManager(SfPdfViewer viewer) { Viewer = viewer; }

        internal SfPdfViewer Viewer { get; }
    }
}
