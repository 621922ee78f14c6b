// Stands in for Syncfusion.Maui.Picker (SfPicker, PickerColumn, header and footer views): a MAUI Picker whose selected item is
// the collection of the values chosen in each column.
using System.Collections;
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.Picker;

public class PickerSelectionChangedEventArgs : EventArgs
{
}

public class PickerHeaderView
{
    public string Text { get; set; }
    public Brush Background { get; set; }
}

public class PickerFooterView
{
    public bool ShowOkButton { get; set; }
    public double Height { get; set; }
}

public partial class PickerColumn : BindableObject
{
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(PickerColumn),
        propertyChanged: (b, o, n) => ((PickerColumn)b).Picker?.SelectFirst());

    internal SfPicker Picker { get; set; }

    public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
}

/// <summary>
/// Each column lists its items; a column whose items are all collections lists one wheel per collection. SelectedItem is an
/// ObservableCollection&lt;object&gt; of the value chosen on each wheel (the first values until one is chosen).
/// </summary>
public partial class SfPicker : Microsoft.Maui.Controls.Picker
{
    public SfPicker()
    {
        Columns.CollectionChanged += (s, e) =>
        {
            foreach (var column in Columns)
            {
                column.Picker = this;
                SetInheritedBindingContext(column, BindingContext);
            }
            SelectFirst();
        };
    }

    public event EventHandler<PickerSelectionChangedEventArgs> SelectionChanged;
    public event EventHandler<EventArgs> OkButtonClicked;
    public event EventHandler<EventArgs> CancelButtonClicked;

    public ObservableCollection<PickerColumn> Columns { get; } = new ObservableCollection<PickerColumn>();
    public PickerHeaderView HeaderView { get; set; }
    public PickerFooterView FooterView { get; set; }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();
        foreach (var column in Columns)
            SetInheritedBindingContext(column, BindingContext);
    }

    List<IList> Wheels()
    {
        var wheels = new List<IList>();
        foreach (var column in Columns)
        {
            var items = column.ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            if (items.Count > 0 && items.All(i => i is IEnumerable && i is not string))
                wheels.AddRange(items.Select(i => ((IEnumerable)i).Cast<object>().ToList()));
            else
                wheels.Add(items);
        }
        return wheels;
    }

    void SetSelection(int[] indexes)
    {
        var wheels = Wheels();
        var selection = new ObservableCollection<object>();
        for (int i = 0; i < wheels.Count; i++)
        {
            int index = i < indexes.Length ? indexes[i] : 0;
            selection.Add(index >= 0 && index < wheels[i].Count ? wheels[i][index] : null);
        }
        ItemsSource = new List<object> { selection };
        SelectedIndex = 0;
    }

    internal void SelectFirst() => SetSelection(Array.Empty<int>());

    /// <summary>What turning the wheels does: picks the item at each index (one per wheel) and raises SelectionChanged.</summary>
    public void Select(params int[] indexes)
    {
        SetSelection(indexes);
        SelectionChanged?.Invoke(this, new PickerSelectionChangedEventArgs());
    }

    /// <summary>What the footer's OK button does.</summary>
    public void PressOk() => OkButtonClicked?.Invoke(this, EventArgs.Empty);

    /// <summary>What the footer's Cancel button does.</summary>
    public void PressCancel() => CancelButtonClicked?.Invoke(this, EventArgs.Empty);
}
