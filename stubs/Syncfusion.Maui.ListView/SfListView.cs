// Stands in for Syncfusion.Maui.ListView.SfListView: realizes one real row view per item; a tap on a row selects it.
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Microsoft.Maui.Controls;

namespace Syncfusion.Maui.ListView;

public enum SelectionMode { None, Single, SingleDeselect, Multiple }

public partial class ItemTappedEventArgs : EventArgs
{
    public ItemTappedEventArgs(object dataItem) => DataItem = dataItem;

    public object DataItem { get; }
}

public partial class SfListView : ContentView
{
    public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(SfListView),
        propertyChanged: (b, o, n) => ((SfListView)b).OnItemsSourceChanged(o as IEnumerable, n as IEnumerable));
    public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SfListView),
        propertyChanged: (b, o, n) => ((SfListView)b).Refresh());
    public static readonly BindableProperty SelectedItemProperty = BindableProperty.Create(nameof(SelectedItem), typeof(object), typeof(SfListView), null, BindingMode.TwoWay,
        propertyChanged: (b, o, n) => ((SfListView)b).ShowSelection());
    public static readonly BindableProperty SelectionChangedCommandProperty = BindableProperty.Create(nameof(SelectionChangedCommand), typeof(ICommand), typeof(SfListView));
    public static readonly BindableProperty SelectionChangedCommandParameterProperty = BindableProperty.Create(nameof(SelectionChangedCommandParameter), typeof(object), typeof(SfListView));
    public static readonly BindableProperty SelectionBackgroundProperty = BindableProperty.Create(nameof(SelectionBackground), typeof(Brush), typeof(SfListView),
        propertyChanged: (b, o, n) => ((SfListView)b).ShowSelection());
    public static readonly BindableProperty SelectionModeProperty = BindableProperty.Create(nameof(SelectionMode), typeof(SelectionMode), typeof(SfListView), SelectionMode.Single);
    public static readonly BindableProperty ItemSizeProperty = BindableProperty.Create(nameof(ItemSize), typeof(double), typeof(SfListView), -1d,
        propertyChanged: (b, o, n) => ((SfListView)b).Refresh());
    public static readonly BindableProperty RowHeightProperty = BindableProperty.Create(nameof(RowHeight), typeof(double), typeof(SfListView), -1d,
        propertyChanged: (b, o, n) => ((SfListView)b).Refresh());
    public static readonly BindableProperty ItemSpacingProperty = BindableProperty.Create(nameof(ItemSpacing), typeof(Thickness), typeof(SfListView), default(Thickness),
        propertyChanged: (b, o, n) => ((SfListView)b).Refresh());

    readonly VerticalStackLayout rows = new VerticalStackLayout();

    public SfListView()
    {
        Content = new ScrollView { Content = rows };
    }

    public event EventHandler<ItemTappedEventArgs> ItemTapped;

    public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }
    public DataTemplate ItemTemplate { get => (DataTemplate)GetValue(ItemTemplateProperty); set => SetValue(ItemTemplateProperty, value); }
    public object SelectedItem { get => GetValue(SelectedItemProperty); set => SetValue(SelectedItemProperty, value); }
    public ICommand SelectionChangedCommand { get => (ICommand)GetValue(SelectionChangedCommandProperty); set => SetValue(SelectionChangedCommandProperty, value); }
    public object SelectionChangedCommandParameter { get => GetValue(SelectionChangedCommandParameterProperty); set => SetValue(SelectionChangedCommandParameterProperty, value); }
    public Brush SelectionBackground { get => (Brush)GetValue(SelectionBackgroundProperty); set => SetValue(SelectionBackgroundProperty, value); }
    public SelectionMode SelectionMode { get => (SelectionMode)GetValue(SelectionModeProperty); set => SetValue(SelectionModeProperty, value); }
    public double ItemSize { get => (double)GetValue(ItemSizeProperty); set => SetValue(ItemSizeProperty, value); }
    public double RowHeight { get => (double)GetValue(RowHeightProperty); set => SetValue(RowHeightProperty, value); }
    public Thickness ItemSpacing { get => (Thickness)GetValue(ItemSpacingProperty); set => SetValue(ItemSpacingProperty, value); }

    void OnItemsSourceChanged(IEnumerable oldItems, IEnumerable newItems)
    {
        if (oldItems is INotifyCollectionChanged o)
            o.CollectionChanged -= OnCollectionChanged;
        if (newItems is INotifyCollectionChanged n)
            n.CollectionChanged += OnCollectionChanged;
        Refresh();
    }

    void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        if (e.Action == NotifyCollectionChangedAction.Add && e.NewStartingIndex >= 0 && e.NewStartingIndex <= rows.Count)
        {
            for (int i = 0; i < e.NewItems.Count; i++)
                rows.Insert(e.NewStartingIndex + i, CreateRow(e.NewItems[i]));
        }
        else if (e.Action == NotifyCollectionChangedAction.Remove && e.OldStartingIndex >= 0 && e.OldStartingIndex + e.OldItems.Count <= rows.Count)
        {
            for (int i = 0; i < e.OldItems.Count; i++)
                rows.RemoveAt(e.OldStartingIndex);
        }
        else
        {
            Refresh();
        }
    }

    /// <summary>Realizes every row again from ItemsSource and ItemTemplate.</summary>
    void Refresh()
    {
        rows.Clear();
        if (ItemsSource == null)
            return;
        foreach (var item in ItemsSource)
            rows.Add(CreateRow(item));
    }

    View CreateRow(object item)
    {
        var template = ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
        var content = template?.CreateContent();
        var view = content is ViewCell cell ? cell.View : content as View ?? new Label { Text = item?.ToString() };
        var row = new ContentView { Content = view, BindingContext = item, Margin = ItemSpacing };
        var height = ItemSize > 0 ? ItemSize : RowHeight;
        if (height > 0)
            row.HeightRequest = height;
        if (SelectedItem != null && Equals(item, SelectedItem))
            row.Background = SelectionBackground;
        row.GestureRecognizers.Add(new TapGestureRecognizer { Command = new Command(() => OnItemTapped(item)) });
        return row;
    }

    /// <summary>What a tap on a row does: ItemTapped, then the selection (pushed to its binding), then the command.</summary>
    void OnItemTapped(object item)
    {
        if (!IsEnabled)
            return;
        ItemTapped?.Invoke(this, new ItemTappedEventArgs(item));
        if (SelectionMode == SelectionMode.None)
            return;
        // In this stub Multiple acts like Single: a tap replaces SelectedItem. SfListView in
        // Multiple mode adds the tapped item to SelectedItems instead.
        var next = SelectionMode == SelectionMode.SingleDeselect && Equals(SelectedItem, item) ? null : item;
        if (Equals(SelectedItem, next))
            return;
        SelectedItem = next;
        var command = SelectionChangedCommand;
        var parameter = SelectionChangedCommandParameter;
        if (command != null && command.CanExecute(parameter))
            command.Execute(parameter);
    }

    void ShowSelection()
    {
        foreach (var row in rows.OfType<View>())
            row.Background = SelectedItem != null && Equals(row.BindingContext, SelectedItem) ? SelectionBackground : null;
    }
}
