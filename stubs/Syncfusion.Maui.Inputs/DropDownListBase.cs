// Stands in for Syncfusion.Maui.Inputs.DropDownControls.DropDownListBase: items, selection, value and text of the Syncfusion drop-downs.
using System.Collections;
using System.Collections.Specialized;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Core;

namespace Syncfusion.Maui.Inputs.DropDownControls;

public partial class DropDownListBase : SfDropdownEntry
{
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(DropDownListBase),
        propertyChanged: (b, o, n) => ((DropDownListBase)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));
    public static readonly BindableProperty DisplayMemberPathProperty = BindableProperty.Create(nameof(DisplayMemberPath), typeof(string), typeof(DropDownListBase),
        propertyChanged: (b, o, n) => ((DropDownListBase)b).ShowOptions());
    public static readonly BindableProperty TextMemberPathProperty = BindableProperty.Create(nameof(TextMemberPath), typeof(string), typeof(DropDownListBase));
    public static readonly BindableProperty SelectedValuePathProperty = BindableProperty.Create(nameof(SelectedValuePath), typeof(string), typeof(DropDownListBase));
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(DropDownListBase), string.Empty, BindingMode.TwoWay,
        propertyChanged: (b, o, n) => ((DropDownListBase)b).OnTextChanged());
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(DropDownListBase));
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(DropDownListBase), null, BindingMode.TwoWay,
        propertyChanged: (b, o, n) => ((DropDownListBase)b).Select(n, true));

    /// <summary>The drop-down list: one tappable label per shown item; open while IsDropDownOpen.</summary>
    readonly VerticalStackLayout options = new VerticalStackLayout { IsVisible = false };
    object selected;
    int selectedIndex = -1;
    bool syncing;

    public DropDownListBase()
    {
        entry.SetBinding(Entry.TextProperty, new Binding(nameof(Text), BindingMode.TwoWay, source: this));
        entry.SetBinding(Entry.PlaceholderProperty, new Binding(nameof(Placeholder), source: this));
        entry.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => IsDropDownOpen = !IsDropDownOpen) });
        Content = new VerticalStackLayout { Children = { entry, options } };
    }

    public event EventHandler<Syncfusion.Maui.Inputs.SelectionChangedEventArgs> SelectionChanged;

    public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public string DisplayMemberPath { get => (string)GetValue(DisplayMemberPathProperty); set => SetValue(DisplayMemberPathProperty, value); }
    public string TextMemberPath { get => (string)GetValue(TextMemberPathProperty); set => SetValue(TextMemberPathProperty, value); }
    public string SelectedValuePath { get => (string)GetValue(SelectedValuePathProperty); set => SetValue(SelectedValuePathProperty, value); }
    public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
    public string Placeholder { get => (string)GetValue(PlaceholderProperty); set => SetValue(PlaceholderProperty, value); }
    public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }

    /// <summary>The index of the selected item in ItemsSource, -1 when none; setting it selects that item.</summary>
    public int SelectedIndex
    {
        get => selectedIndex;
        set { var items = Items(); SelectedItem = value >= 0 && value < items.Count ? items[value] : null; }
    }

    /// <summary>The selected item's value at SelectedValuePath (the item itself without a path).</summary>
    public object SelectedValue => selected == null ? null : Read(selected, SelectedValuePath);

    private protected bool IsDropDownOpen { get => options.IsVisible; set => options.IsVisible = value; }

    List<object> Items() => ItemsSource?.Cast<object>().ToList() ?? new List<object>();

    /// <summary>The items the drop-down lists; an autocomplete narrows them to the typed text.</summary>
    protected virtual IEnumerable<object> ShownItems() => Items();

    /// <summary>Reads a property path of an item; an item without that property (a plain string, say) is its own value.</summary>
    static object Read(object item, string path)
    {
        var property = string.IsNullOrEmpty(path) || item == null ? null : item.GetType().GetProperty(path);
        return property == null ? item : property.GetValue(item);
    }

    protected string DisplayText(object item) => Read(item, DisplayMemberPath)?.ToString();

    /// <summary>
    /// Resolves a selected value to an item: the item itself, else the item whose SelectedValuePath value equals the given
    /// value's (a bound string such as a gender name). Text follows the item; SelectionChanged is raised when the item changes.
    /// </summary>
    void Select(object value, bool notify)
    {
        if (syncing)
            return;
        var items = Items();
        int index = value == null ? -1 : items.IndexOf(value);
        if (index < 0 && value != null)
        {
            var key = Read(value, SelectedValuePath);
            index = items.FindIndex(i => Equals(Read(i, SelectedValuePath), key));
        }
        var item = index >= 0 ? items[index] : null;
        bool changed = !Equals(item, selected);
        selected = item;
        selectedIndex = index;
        syncing = true;
        try
        {
            if (item != null)
                Text = Read(item, TextMemberPath ?? DisplayMemberPath)?.ToString();
        }
        finally
        {
            syncing = false;
        }
        if (changed && notify)
            SelectionChanged?.Invoke(this, new Syncfusion.Maui.Inputs.SelectionChangedEventArgs());
    }

    void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
    {
        if (oldItems is INotifyCollectionChanged o)
            o.CollectionChanged -= OnCollectionChanged;
        if (newItems is INotifyCollectionChanged n)
            n.CollectionChanged += OnCollectionChanged;
        OnCollectionChanged(null, null);
    }

    void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        Select(SelectedItem, false);
        ShowOptions();
    }

    void OnTextChanged()
    {
        if (syncing)
            return;
        OnTextEdited();
    }

    /// <summary>Runs when the text changes other than by a selection.</summary>
    protected virtual void OnTextEdited()
    {
    }

    protected void ShowOptions()
    {
        options.Clear();
        foreach (var item in ShownItems())
        {
            var option = new Label { Text = DisplayText(item) };
            option.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => { IsDropDownOpen = false; SelectedItem = item; }) });
            options.Add(option);
        }
    }
}
