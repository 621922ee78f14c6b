using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer;

/// <summary>
/// Represents a radio button form field within a PDF document, providing properties and logic to manage its state and
/// interactions.
/// </summary>
/// <remarks>
/// The <see cref="RadioButtonFormField"/> class extends <see cref="FormField"/> to support interactive radio button
/// fields in PDFs. It allows reading and updating the selected item, resetting to default, and synchronizing state with
/// the underlying PDF form data. Use this class when handling radio button options within interactive PDF forms. Only
/// one item can be selected at a time, and setting <see cref="SelectedItem"/> will update property change logic
/// accordingly.
/// </remarks>
public class RadioButtonFormField : FormField
{
    #region Fields
    /// <summary>
    /// Empty means no item is selected; the constructor only sets it when a loaded item is marked
    /// as selected.
    /// </summary>
    string selectedItem = string.Empty;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the collection of available options that can be selected.
    /// </summary>
    /// <value>A list of string values representing the selectable items.</value>
    public List<string> Items { get; internal set; } = [];

    /// <summary>
    /// Gets or sets the currently selected item in the radio button group.
    /// </summary>
    /// <value>The text of the selected item, or an empty string if no item is currently selected.</value>
    public string SelectedItem
    {
        get { return selectedItem; }

        set
        {
            if (selectedItem != value && !ReadOnly)
            {
                var oldValue = selectedItem;
                selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem), oldValue, selectedItem);
            }
        }
    }
    #endregion

    #region Constructor

    /// <summary>
    /// Each loaded item becomes a widget and an entry in Items in the same order, so an item's
    /// position matches its index in the loaded field.
    /// </summary>
    internal RadioButtonFormField(PdfLoadedRadioButtonListField loadedRadioButton, int pageIndex) : base(loadedRadioButton, pageIndex)
    {
        for (int i = 0; i < loadedRadioButton.Items.Count; i++)
        {
            var loadedItem = loadedRadioButton.Items[i];
            var bounds = new RectF(loadedItem.Bounds.X, loadedItem.Bounds.Y, loadedItem.Bounds.Width, loadedItem.Bounds.Height);
            bounds = ConversionUtil.AdjustForRotation(loadedItem.Page.Size.Width, loadedItem.Page.Size.Height, loadedItem.Page.Rotation, bounds);
            var widget = new RadioButtonWidget(this, loadedItem.Value, bounds, loadedItem.PageIndex);
            widget.BackColor = new Color(loadedItem.BackColor.R, loadedItem.BackColor.G, loadedItem.BackColor.B, loadedItem.BackColor.A);
            // A border pen may be missing, and then the widget keeps its default border color.
            if (loadedItem.BorderPen != null)
                widget.BorderColor = new Color(loadedItem.BorderPen.Color.R, loadedItem.BorderPen.Color.G, loadedItem.BorderPen.Color.B, loadedItem.BorderPen.Color.A);
            widget.ForeColor = new Color(loadedItem.ForeColor.R, loadedItem.ForeColor.G, loadedItem.ForeColor.B, loadedItem.ForeColor.A);
            widget.BorderWidth = loadedItem.BorderWidth;
            FormWidgets.Add(widget);
            Items.Add(loadedItem.Value);
            if (loadedItem.Selected)
            {
                // If several items are marked selected, the last one wins.
                selectedItem = loadedItem.Value;
            }
        }
    }

    #endregion

    #region Methods
    internal override void UpdateImportedValue()
    {
        base.UpdateImportedValue();

        if (LoadedField is PdfLoadedRadioButtonListField loadedField)
        {
            // An index outside the items, such as -1 for no selection, leaves the current
            // selection unchanged.
            if (loadedField.SelectedIndex >= 0 && loadedField.SelectedIndex < loadedField.Items.Count)
            {
                SelectedItem = loadedField.Items[loadedField.SelectedIndex].Value;
            }
        }
    }

    internal override void Reset()
    {
        base.Reset();
        // Reset clears the selection so that no item is selected.
        SelectedItem = string.Empty;
    }

    internal override void Save()
    {
        base.Save();

        if (LoadedField is PdfLoadedRadioButtonListField loadedField)
        {
            // An empty or unknown selection gives -1 from IndexOf, which is what gets written
            // back.
            loadedField.SelectedIndex = Items.IndexOf(SelectedItem);
        }
    }
    #endregion
}
