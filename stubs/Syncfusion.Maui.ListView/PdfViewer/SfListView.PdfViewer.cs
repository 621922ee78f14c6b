// Stands in for the members of Syncfusion.Maui.ListView.SfListView that the PDF viewer's outline and list dialogs use.
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.ListView;

public enum AutoFitMode { None, Height, DynamicHeight }

public partial class SfListView
{
    /// <summary>Rows size to their content unless set to None (then ItemSize is used).</summary>
    public AutoFitMode AutoFitMode { get; set; }

    /// <summary>The item that has the keyboard focus; setting it also selects it.</summary>
    public object CurrentItem
    {
        get => SelectedItem;
        set => SelectedItem = value;
    }

    /// <summary>The selected items; clearing it clears the selection.</summary>
    public ObservableCollection<object> SelectedItems
    {
        get
        {
            if (selectedItems == null)
            {
                selectedItems = new ObservableCollection<object>();
                selectedItems.CollectionChanged += (s, e) => { if (selectedItems.Count == 0) SelectedItem = null; else if (!selectedItems.Contains(SelectedItem)) SelectedItem = selectedItems[^1]; };
            }
            return selectedItems;
        }
    }

    private ObservableCollection<object> selectedItems;

    /// <summary>Builds the rows again from the items (after an item changed).</summary>
    public void RefreshItem() => Refresh();
}
