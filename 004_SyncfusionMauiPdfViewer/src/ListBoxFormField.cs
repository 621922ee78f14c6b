using System.Collections.ObjectModel;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Pdf.Parsing;

namespace Syncfusion.Maui.PdfViewer;

/// <summary>
/// Represents a ListBox form field in a PDF viewer, allowing users to interact with a list of choices.
/// </summary>
/// <remarks>
/// This class is used to manage ListBox form fields within a PDF document. It provides properties for accessing the list of selectable <see
/// cref="Items"/>, the currently <see cref="SelectedItems"/> and whether multiple selections are allowed. Instances of <see
/// cref="ListBoxFormField"/> are typically created by the PDF viewer when rendering a PDF with interactive ListBox form fields. All
/// properties and methods are designed to integrate with the PDF form field model and support updating, resetting, and saving field values
/// as needed by consuming applications.
/// </remarks>
public class ListBoxFormField : FormField
{
    #region Fields

    /// <summary>
    /// Null only after a null assignment through the setter; the constructor always starts it as an
    /// empty collection.
    /// </summary>
    ObservableCollection<string>? selectedItems;

    /// <summary>
    /// Snapshot of the selection before the latest change, passed as the old value in change
    /// notifications and refreshed after each one.
    /// </summary>
    ObservableCollection<string> oldSelectedItems;

    #endregion

    #region Properties

    /// <summary>
    /// Gets the collection of items that can be selected in the list box.
    /// </summary>
    /// <value>A list of string values representing the available choices for the list box.</value>
    public List<string> Items { get; }

    /// <summary>
    /// Gets or sets the collection of items that are currently selected.
    /// </summary>
    /// <value>A collection containing the values of the selected items.</value>
    public ObservableCollection<string>? SelectedItems
    {
        get
        {
            return selectedItems;
        }

        set
        {
            if (selectedItems != value && !ReadOnly)
            {
                // The previous selection is copied before it is replaced, so the notification
                // carries its old contents even if the caller later edits it.
                oldSelectedItems = selectedItems != null ? new ObservableCollection<string>(selectedItems) : new ObservableCollection<string>();
                selectedItems = value;
                // Every assigned collection is subscribed so in-place edits also raise a change;
                // the old collection keeps its subscription.
                if (selectedItems != null)
                    selectedItems.CollectionChanged += SelectedItems_CollectionChanged;
                OnPropertyChanged(nameof(SelectedItems), oldSelectedItems, selectedItems);
            }
        }
    }

    internal bool IsMultiSelect { get; set; }

    internal bool IsInEditMode { get; set; }
    #endregion

    #region Events

    internal event EventHandler<KeyEventArgs>? KeyDown;

    internal event EventHandler<KeyEventArgs>? KeyUp;
    #endregion

    #region Constructor

    /// <summary>
    /// A field with no child items gets one widget from the field's own bounds; otherwise one
    /// widget per item, each on that item's page.
    /// </summary>
    internal ListBoxFormField(PdfLoadedListBoxField loadedListBox, int pageIndex) : base(loadedListBox, pageIndex)
    {
        selectedItems = new ObservableCollection<string>();
        oldSelectedItems = new ObservableCollection<string>();
        SelectedItems.CollectionChanged += SelectedItems_CollectionChanged;
        if (loadedListBox.Items.Count == 0)
        {
            var bounds = new RectF(loadedListBox.Bounds.X, loadedListBox.Bounds.Y, loadedListBox.Bounds.Width, loadedListBox.Bounds.Height);
            // Bounds are turned into the rotated page's coordinate space before a widget is built.
            bounds = ConversionUtil.AdjustForRotation(loadedListBox.Page.Size.Width, loadedListBox.Page.Size.Height, loadedListBox.Page.Rotation, bounds);
            var widget = new FormWidget(this, bounds, pageIndex);
            widget.BackColor = new Color(loadedListBox.BackColor.R, loadedListBox.BackColor.G, loadedListBox.BackColor.B, loadedListBox.BackColor.A);
            widget.BorderColor = new Color(loadedListBox.BorderColor.R, loadedListBox.BorderColor.G, loadedListBox.BorderColor.B, loadedListBox.BorderColor.A);
            widget.ForeColor = new Color(loadedListBox.ForeColor.R, loadedListBox.ForeColor.G, loadedListBox.ForeColor.B, loadedListBox.ForeColor.A);
			widget.BorderWidth = loadedListBox.BorderWidth;
            FormWidgets.Add(widget);
        }
        else
        {
            foreach (PdfLoadedListFieldItem loadedItem in loadedListBox.Items)
            {
                var bounds = new RectF(loadedItem.Bounds.X, loadedItem.Bounds.Y, loadedItem.Bounds.Width, loadedItem.Bounds.Height);
                bounds = ConversionUtil.AdjustForRotation(loadedItem.Page.Size.Width, loadedItem.Page.Size.Height, loadedItem.Page.Rotation, bounds);
                var widget = new FormWidget(this, bounds, loadedItem.PageIndex);
                widget.BackColor = new Color(loadedListBox.BackColor.R, loadedListBox.BackColor.G, loadedListBox.BackColor.B, loadedListBox.BackColor.A);
                widget.BorderColor = new Color(loadedListBox.BorderColor.R, loadedListBox.BorderColor.G, loadedListBox.BorderColor.B, loadedListBox.BorderColor.A);
                widget.ForeColor = new Color(loadedListBox.ForeColor.R, loadedListBox.ForeColor.G, loadedListBox.ForeColor.B, loadedListBox.ForeColor.A);
                widget.BorderWidth = loadedItem.BorderWidth;
                FormWidgets.Add(widget);
            }
        }

        IsMultiSelect = loadedListBox.MultiSelect;
        Items = new List<string>();
        for (int i = 0; i < loadedListBox.Values.Count; i++)
            Items.Add(loadedListBox.Values[i].Text);
        // Selected texts are gathered by walking the selected indexes, assuming both collections
        // have the same length.
        if (loadedListBox.SelectedItem.Count > 0)
        {
            for (int i = 0; i < loadedListBox.SelectedIndex.Length; i++)
                selectedItems.Add(loadedListBox.SelectedItem[i].Text);
        }
    }

    #endregion

    #region Methods

    void SelectedItems_CollectionChanged(object? sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
    {
        // Only changes that add or remove items notify; a Reset carries neither list and is
        // ignored.
        if (!ReadOnly && (e.OldItems != null || e.NewItems != null))
        {
            OnPropertyChanged(nameof(SelectedItems), oldSelectedItems, SelectedItems);
            // The snapshot is refreshed only after notifying, so listeners see the state before
            // and after this edit.
            oldSelectedItems = new ObservableCollection<string>(SelectedItems!);
        }
    }

    internal override void UpdateImportedValue()
    {
        base.UpdateImportedValue();

        if (LoadedField is PdfLoadedListBoxField loadedField)
        {
            // An imported empty selection leaves the current selection unchanged instead of
            // clearing it.
            if (loadedField.SelectedItem.Count > 0)
            {
                SelectedItems!.Clear();
                for (int i = 0; i < loadedField.SelectedIndex.Length; i++)
                    SelectedItems.Add(loadedField.SelectedItem[i].Text);
            }
        }
    }

    /// <summary>
    /// Reset selects the first item; an empty Items list throws here.
    /// </summary>
    internal override void Reset()
    {
        base.Reset();

        SelectedItems = new ObservableCollection<string>()
        {
            Items[0],
        };
    }

    internal override void Save()
    {
        base.Save();

        if (LoadedField is PdfLoadedListBoxField loadedField)
        {
            // The selection is copied into an array, so later edits do not reach the loaded field
            // until the next Save.
            loadedField.SelectedValue = [.. SelectedItems!];
        }
    }

    internal void OnKeyDown(KeyEventArgs args)
    {
        KeyDown?.Invoke(this, args);
    }

    internal void OnKeyUp(KeyEventArgs args)
    {
        KeyUp?.Invoke(this, args);
    }
    #endregion
}
