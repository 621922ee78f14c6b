using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer;

/// <summary>
/// Represents a text-based form field within a PDF viewer, encapsulating editing and rendering capabilities.
/// </summary>
/// <remarks>The TextFormField class provides support for single-line and multi-line text entry, password
/// masking, and configurable maximum input length. It reflects properties from the underlying PDF loaded field and
/// manages the corresponding text value, default value, text alignment, and font size, while exposing notifications for
/// property changes. Use this class to interact with, update, or display text fields as part of PDF form handling in
/// applications utilizing this viewer framework.</remarks>
public class TextFormField : FormField
{
    #region Fields

    string text;
    /// <summary>
    /// Never null; a missing default value in the loaded field is stored as empty, so Reset clears
    /// the text.
    /// </summary>
    string defaultValue;

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the text value of the field.
    /// </summary>
    /// <value>The text content of the text field.</value>
    public string Text
    {

        get
        {
            return text;
        }

        set
        {
            if (text != value && !ReadOnly)
            {
                var oldValue = text;
                text = value;
                OnPropertyChanged(nameof(Text), oldValue, text);
            }
        }
    }
    #endregion

    #region Internal Properties

    internal PdfTextAlignment TextAlignment { get; }

    internal bool IsMultiLine { get; }

    internal int MaxLength { get; }

    internal bool IsPassword { get; }

    internal float FontSize { get; }

    internal bool IsScrollable { get; }
    #endregion

    #region Constructor

    /// <summary>
    /// A field with no child items gets one widget from the field's own bounds; otherwise one
    /// widget per item, each on that item's page.
    /// </summary>
    internal TextFormField(PdfLoadedTextBoxField loadedTextBoxField, int pageIndex) : base(loadedTextBoxField, pageIndex)
    {
        TextAlignment = loadedTextBoxField.TextAlignment;
        text = loadedTextBoxField.Text;
        defaultValue = string.IsNullOrEmpty(loadedTextBoxField.DefaultValue) ? string.Empty : loadedTextBoxField.DefaultValue;
        FontSize = loadedTextBoxField.Font.Size;
        IsMultiLine = loadedTextBoxField.Multiline;
        IsPassword = loadedTextBoxField.Password;
        MaxLength = loadedTextBoxField.MaxLength;
        IsScrollable = loadedTextBoxField.Scrollable;
        if (loadedTextBoxField.Items.Count == 0)
        {
            var bounds = new RectF(loadedTextBoxField.Bounds.X, loadedTextBoxField.Bounds.Y, loadedTextBoxField.Bounds.Width, loadedTextBoxField.Bounds.Height);
            bounds = ConversionUtil.AdjustForRotation(loadedTextBoxField.Page.Size.Width, loadedTextBoxField.Page.Size.Height, loadedTextBoxField.Page.Rotation, bounds);
            var formWidget = new FormWidget(this, bounds, pageIndex);
            formWidget.BorderColor = new Color(loadedTextBoxField.BorderColor.R, loadedTextBoxField.BorderColor.G, loadedTextBoxField.BorderColor.B, loadedTextBoxField.BorderColor.A);
            formWidget.BorderWidth = loadedTextBoxField.BorderWidth;
            formWidget.ForeColor = new Color(loadedTextBoxField.ForeColor.R, loadedTextBoxField.ForeColor.G, loadedTextBoxField.ForeColor.B, loadedTextBoxField.ForeColor.A);
            FormWidgets.Add(formWidget);
        }
        else
        {
            foreach (PdfLoadedTexBoxItem item in loadedTextBoxField.Items)
            {
                var bounds = new RectF(item.Bounds.X, item.Bounds.Y, item.Bounds.Width, item.Bounds.Height);
                bounds = ConversionUtil.AdjustForRotation(item.Page.Size.Width, item.Page.Size.Height, item.Page.Rotation, bounds);
                var widget = new FormWidget(this, bounds, item.PageIndex);
                widget.BorderColor = new Color(loadedTextBoxField.BorderColor.R, loadedTextBoxField.BorderColor.G, loadedTextBoxField.BorderColor.B, loadedTextBoxField.BorderColor.A); widget.BorderWidth = item.BorderWidth;
                widget.ForeColor = new Color(loadedTextBoxField.ForeColor.R, loadedTextBoxField.ForeColor.G, loadedTextBoxField.ForeColor.B, loadedTextBoxField.ForeColor.A);
                FormWidgets.Add(widget);
            }
        }
    }
    #endregion

    #region Methods

    internal override void UpdateImportedValue()
    {
        base.UpdateImportedValue();

        if (LoadedField is PdfLoadedTextBoxField loadedField)
        {
            // Goes through the setter, so a read-only field keeps its current text and raises no
            // change.
            Text = loadedField.Text;
        }
    }
    internal override void Reset()
    {
        base.Reset();
        // Uses the setter, so a read-only field is not reset.
        Text = defaultValue;
    }

    internal override void Save()
    {
        base.Save();

        if (LoadedField is PdfLoadedTextBoxField loadedField)
        {
            // Writes the current text back to the loaded field, so it is kept when the document is
            // saved.
            loadedField.Text = Text;
        }
    }

    #endregion
}
