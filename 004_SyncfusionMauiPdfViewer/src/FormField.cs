using System.ComponentModel;
using Microsoft.Maui.Graphics;
using Syncfusion.Pdf.Interactive;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer
{
    /// <summary>Base of the interactive form fields of a document; raises a change for every value edit.</summary>
    public abstract class FormField : INotifyPropertyChanged
    {
        internal FormField(PdfLoadedField? loadedField, int pageIndex)
        {
            LoadedField = loadedField;
            // pageIndex counts from 0, PageNumber from 1: index 0 is page 1.
            PageNumber = pageIndex + 1;
            Name = loadedField?.Name ?? string.Empty;
            // Without a loaded field, the name is empty and the field is editable.
            ReadOnly = loadedField?.ReadOnly ?? false;
        }

        public event PropertyChangedEventHandler? PropertyChanged;

        public string Name { get; }

        public int PageNumber { get; }

        /// <summary>
        /// While true, the value setters ignore every write, including Reset and values applied by
        /// undo or redo.
        /// </summary>
        public bool ReadOnly { get; set; }

        internal PdfLoadedField? LoadedField { get; }

        internal List<FormWidget> FormWidgets { get; } = new List<FormWidget>();

        internal void OnPropertyChanged(string propertyName, object? oldValue, object? newValue)
            => PropertyChanged?.Invoke(this, new FormFieldPropertyChangedEventArgs(propertyName, oldValue, newValue));

        internal virtual void Reset() { }

        internal virtual void Save() { }

        internal virtual void UpdateImportedValue() { }
    }

    public class CheckboxFormField : FormField
    {
        private bool isChecked;

        internal CheckboxFormField(PdfLoadedField? field, int pageIndex) : base(field, pageIndex) { }

        public bool IsChecked
        {
            get => isChecked;
            // The change is raised only for a real change on an editable field.
            set { if (isChecked != value && !ReadOnly) { var old = isChecked; isChecked = value; OnPropertyChanged(nameof(IsChecked), old, value); } }
        }

        /// <summary>
        /// Goes through the setter, so a reset raises the change event and is ignored on a
        /// read-only field.
        /// </summary>
        internal override void Reset() => IsChecked = false;
    }

    public class ComboBoxFormField : FormField
    {
        private string selectedItem = string.Empty;

        internal ComboBoxFormField(PdfLoadedField? field, int pageIndex) : base(field, pageIndex) { }

        public List<string> Items { get; } = new List<string>();

        public string SelectedItem
        {
            get => selectedItem;
            // Same rule as the check box: no event on an equal value or on a read-only field.
            set { if (selectedItem != value && !ReadOnly) { var old = selectedItem; selectedItem = value; OnPropertyChanged(nameof(SelectedItem), old, value); } }
        }
    }

    public class ButtonFormField : FormField
    {
        internal ButtonFormField(PdfLoadedField? field, int pageIndex) : base(field, pageIndex) { }

        internal PdfDestination? Destination { get; set; }
    }

    /// <summary>One widget (the on-page box) of a form field, in PDF points on its page.</summary>
    internal class FormWidget
    {
        internal FormWidget(FormField field, RectF bounds, int pageIndex)
        {
            Field = field;
            Bounds = bounds;
            PageIndex = pageIndex;
        }

        internal event EventHandler<AndroidKeyboardEventArgs>? AndroidKeyboardAppeared;

        internal FormField Field { get; }

        internal RectF Bounds { get; }

        internal int PageIndex { get; }

        internal Color BackColor { get; set; } = Colors.Transparent;

        internal Color BorderColor { get; set; } = Colors.Black;

        internal Color ForeColor { get; set; } = Colors.Black;

        internal float BorderWidth { get; set; } = 1;

        internal void OnAndroidKeyboardAppeared(double height) => AndroidKeyboardAppeared?.Invoke(this, new AndroidKeyboardEventArgs(height));
    }

    internal class RadioButtonWidget : FormWidget
    {
        internal RadioButtonWidget(RadioButtonFormField field, string value, RectF bounds, int pageIndex) : base(field, bounds, pageIndex) { Value = value; }

        internal string Value { get; }
    }

    /// <summary>One value change of a form field, for undo.</summary>
    internal class FormFieldChangeRecord
    {
        internal FormFieldChangeRecord(FormField formField) { FormField = formField; }

        internal FormFieldChangeRecord(FormField formField, object? oldValue, object? newValue) { FormField = formField; OldValue = oldValue; NewValue = newValue; }

        internal FormField FormField { get; }

        /// <summary>
        /// OldValue is fixed once initialized. NewValue can still be updated after the record is
        /// created.
        /// </summary>
        internal object? OldValue { get; init; }

        internal object? NewValue { get; set; }

        /// <summary>
        /// A value of the wrong type or null falls back to an empty string, false, an empty
        /// collection or no signature. Field types not listed, such as buttons, are left unchanged.
        /// </summary>
        internal void Apply(object? value)
        {
            switch (FormField)
            {
                case TextFormField text: text.Text = value as string ?? string.Empty; break;
                case CheckboxFormField check: check.IsChecked = value is bool b && b; break;
                case RadioButtonFormField radio: radio.SelectedItem = value as string ?? string.Empty; break;
                case ComboBoxFormField combo: combo.SelectedItem = value as string ?? string.Empty; break;
                // A new collection is built from the items, so later changes to the stored value
                // do not reach the field.
                case ListBoxFormField list: list.SelectedItems = value is IEnumerable<string> items ? new System.Collections.ObjectModel.ObservableCollection<string>(items) : new(); break;
                case SignatureFormField signature: signature.Signature = value as InkAnnotation; break;
            }
        }
    }
}
