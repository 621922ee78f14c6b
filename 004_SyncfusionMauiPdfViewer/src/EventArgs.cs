using System.ComponentModel;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.PdfViewer
{
    public class AnnotationEventArgs : EventArgs
    {
        public AnnotationEventArgs(Annotation annotation) { Annotation = annotation; }
        public Annotation Annotation { get; }
    }

    public class AnnotationPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        /// <summary>
        /// Both values are kept as object, so handlers must cast them to the type of the named
        /// property.
        /// </summary>
        public AnnotationPropertyChangedEventArgs(string propertyName, object? oldValue, object? newValue) : base(propertyName) { OldValue = oldValue; NewValue = newValue; }
        public object? OldValue { get; }
        public object? NewValue { get; }
    }

    internal class AnnotationPropertyChangingEventArgs : EventArgs
    {
        public AnnotationPropertyChangingEventArgs(string propertyName) { PropertyName = propertyName; }
        public string PropertyName { get; }
        public bool CancelChange { get; set; }
    }

    public class DocumentLoadedEventArgs : EventArgs
    {
        internal int TotalPagesParsed { get; set; }
        internal double DocumentWidth { get; set; }
        internal double DocumentHeight { get; set; }
    }

    public class DocumentLoadFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Empty, with a null Exception, until SetData fills them.
        /// </summary>
        public string Message { get; private set; } = string.Empty;
        public Exception? Exception { get; private set; }
        public bool Handled { get; set; }

        /// <summary>
        /// The exception may be null when the failure has a message but no exception, as with a
        /// cancelled load.
        /// </summary>
        internal void SetData(Exception? exception, string message) { Exception = exception; Message = message; }
    }

    public class PasswordRequestedEventArgs : EventArgs
    {
        internal PasswordRequestedEventArgs(object documentSource) { DocumentSource = documentSource; }
        internal object DocumentSource { get; private set; }
        public string? Password { get; set; }
        public bool Handled { get; set; }

        /// <summary>
        /// Drops the references to the source and the password. DocumentSource is null after this,
        /// although it is declared non-nullable.
        /// </summary>
        internal void Unload() { DocumentSource = null!; Password = null; }
    }

    internal class PagesChangedEventArgs : EventArgs
    {
        private readonly List<int> pageIndexes = new List<int>();

        /// <summary>Indexes (from 0) of the pages now in the viewport.</summary>
        internal IReadOnlyList<int> PageIndexes => pageIndexes;

        /// <summary>
        /// Copies the given pages into the args' own list. Null leaves the list empty.
        /// </summary>
        internal void SetData(List<int>? pages) { pageIndexes.Clear(); if (pages != null) pageIndexes.AddRange(pages); }

        internal void ClearData() => pageIndexes.Clear();
    }

    public class GestureEventArgs : EventArgs
    {
        public int PageNumber { get; internal set; }
        public Syncfusion.Drawing.PointF PagePosition { get; internal set; }
        public Point Position { get; internal set; }
    }

    public class HyperlinkClickedEventArgs : EventArgs
    {
        public HyperlinkClickedEventArgs(string uri) { Uri = uri; }
        public string Uri { get; }
        public bool Handled { get; set; }
    }

    public class FormFieldValueChangedEventArgs : EventArgs
    {
        public FormFieldValueChangedEventArgs(FormField formField, object? oldValue, object? newValue) { FormField = formField; OldValue = oldValue; NewValue = newValue; }
        public FormField FormField { get; }
        public object? OldValue { get; }
        public object? NewValue { get; }
    }

    public class FormFieldFocusChangedEvenArgs : EventArgs
    {
        internal FormFieldFocusChangedEvenArgs(FormField formField, bool hasFocus) { FormField = formField; HasFocus = hasFocus; }
        public FormField FormField { get; }
        public bool HasFocus { get; }
    }

    internal class FormFieldEventArgs : EventArgs
    {
        public FormFieldEventArgs(FormField formField) { FormField = formField; }
        public FormField FormField { get; }
    }

    internal class FormFieldPropertyChangedEventArgs : PropertyChangedEventArgs
    {
        public FormFieldPropertyChangedEventArgs(string propertyName, object? oldValue, object? newValue) : base(propertyName) { OldValue = oldValue; NewValue = newValue; }
        public object? OldValue { get; }
        public object? NewValue { get; }
    }

    internal class InkErasedEventArgs : EventArgs
    {
        public List<InkAnnotationView> ErasedInkViews { get; } = new List<InkAnnotationView>();
        /// <summary>
        /// Three levels: one list per ink, one list per stroke, and the stroke's coordinates.
        /// </summary>
        public List<List<List<float>>> OldValue { get; } = new();
        public List<List<List<float>>> NewValue { get; } = new();
    }

    internal class InkSessionEndedEventArgs : EventArgs
    {
        public int PageNumberToSkip { get; set; }
        public List<InkAnnotation> UnconfirmedInks { get; } = new List<InkAnnotation>();
    }

    internal class LinkTappedEventArgs : EventArgs
    {
        public LinkTappedEventArgs(LinkView linkView) { LinkView = linkView; }
        public LinkView LinkView { get; }
    }

    internal class PanModeChangeRequestedEventArgs : EventArgs
    {
        public PanModeChangeRequestedEventArgs(bool enablePan) { EnablePan = enablePan; }
        public bool EnablePan { get; }
    }

    internal class DispatchRequestedEventArgs : EventArgs
    {
        public DispatchRequestedEventArgs(Action action) { Action = action; }
        public Action Action { get; }
    }

    internal class TextMarkupRequestedEventArgs : EventArgs
    {
        public TextMarkupRequestedEventArgs(string type) { TextMarkupAnnotationType = type; }
        /// <summary>The localized label of the markup picked in the context menu.</summary>
        public string TextMarkupAnnotationType { get; }
    }

    internal class AndroidKeyboardEventArgs : EventArgs
    {
        public AndroidKeyboardEventArgs(double keyboardHeight) { KeyboardHeight = keyboardHeight; }
        public double KeyboardHeight { get; }
    }

    public enum AnnotationDataFormat { XFdf, Fdf, Json }

    public enum DataFormat { XFdf, Fdf, Json, Xml }
}
