// Stands in for DLToolkit.Maui.Controls.FlowListView: a ListView laying FlowItemsSource out FlowColumnCount to a row.
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;

namespace DLToolkit.Maui.Controls.FlowListView
{
    /// <summary>Each row shows up to FlowColumnCount items, each built from FlowColumnTemplate with the item as BindingContext; a tap runs FlowItemTappedCommand with the item.</summary>
    public class FlowListView : ListView
    {
        public static readonly BindableProperty FlowColumnCountProperty =
            BindableProperty.Create(nameof(FlowColumnCount), typeof(int), typeof(FlowListView), 1, propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty FlowColumnTemplateProperty =
            BindableProperty.Create(nameof(FlowColumnTemplate), typeof(DataTemplate), typeof(FlowListView), propertyChanged: OnLayoutChanged);

        public static readonly BindableProperty FlowItemsSourceProperty =
            BindableProperty.Create(nameof(FlowItemsSource), typeof(IList), typeof(FlowListView), propertyChanged: OnFlowItemsSourceChanged);

        public static readonly BindableProperty FlowItemTappedCommandProperty =
            BindableProperty.Create(nameof(FlowItemTappedCommand), typeof(ICommand), typeof(FlowListView));

        public FlowListView()
        {
            SelectionMode = ListViewSelectionMode.None;
            ItemTemplate = new DataTemplate(() => new FlowRowCell(this));
        }

        public int FlowColumnCount { get => (int)GetValue(FlowColumnCountProperty); set => SetValue(FlowColumnCountProperty, value); }

        public DataTemplate FlowColumnTemplate { get => (DataTemplate)GetValue(FlowColumnTemplateProperty); set => SetValue(FlowColumnTemplateProperty, value); }

        public IList FlowItemsSource { get => (IList)GetValue(FlowItemsSourceProperty); set => SetValue(FlowItemsSourceProperty, value); }

        public ICommand FlowItemTappedCommand { get => (ICommand)GetValue(FlowItemTappedCommandProperty); set => SetValue(FlowItemTappedCommandProperty, value); }

        static void OnFlowItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (FlowListView)bindable;
            if (oldValue is INotifyCollectionChanged oldItems)
                oldItems.CollectionChanged -= list.OnFlowItemsChanged;
            if (newValue is INotifyCollectionChanged newItems)
                newItems.CollectionChanged += list.OnFlowItemsChanged;
            list.BuildRows();
        }

        static void OnLayoutChanged(BindableObject bindable, object oldValue, object newValue) => ((FlowListView)bindable).BuildRows();

        void OnFlowItemsChanged(object sender, NotifyCollectionChangedEventArgs e) => BuildRows();

        /// <summary>Groups the items into rows of FlowColumnCount; the rows are the ListView's items.</summary>
        void BuildRows()
        {
            var rows = new List<IList<object>>();
            int columns = Math.Max(1, FlowColumnCount);
            if (FlowItemsSource != null)
            {
                foreach (object item in FlowItemsSource)
                {
                    if (rows.Count == 0 || rows[^1].Count == columns)
                        rows.Add(new List<object>(columns));
                    rows[^1].Add(item);
                }
            }
            ItemsSource = rows;
        }

        internal void OnFlowItemTapped(object item)
        {
            // Only the command runs here; the real FlowListView also raises its FlowItemTapped
            // event and records FlowLastTappedItem.
            if (FlowItemTappedCommand?.CanExecute(item) == true)
                FlowItemTappedCommand.Execute(item);
        }

        /// <summary>One row: a grid of FlowColumnCount equal columns.</summary>
        sealed class FlowRowCell : ViewCell
        {
            readonly FlowListView list;

            public FlowRowCell(FlowListView list) => this.list = list;

            protected override void OnBindingContextChanged()
            {
                base.OnBindingContextChanged();
                var grid = new Grid { ColumnSpacing = 0 };
                int columns = Math.Max(1, list.FlowColumnCount);
                for (int i = 0; i < columns; i++)
                    grid.ColumnDefinitions.Add(new ColumnDefinition(GridLength.Star));
                if (BindingContext is IList<object> row && list.FlowColumnTemplate != null)
                {
                    for (int i = 0; i < row.Count; i++)
                    {
                        object item = row[i];
                        DataTemplate template = list.FlowColumnTemplate is DataTemplateSelector selector
                            ? selector.SelectTemplate(item, list) : list.FlowColumnTemplate;
                        object content = template.CreateContent();
                        var view = content as View ?? (content as ViewCell)?.View;
                        if (view == null)
                            continue;
                        view.BindingContext = item;
                        var tap = new TapGestureRecognizer();
                        tap.Tapped += (s, e) => list.OnFlowItemTapped(item);
                        view.GestureRecognizers.Add(tap);
                        grid.Add(view, i, 0);
                    }
                }
                View = grid;
            }
        }
    }
}

namespace DLToolkit.Maui
{
    // Imported by the app's start, nothing taken from it.
    internal static class NamespaceMarker { }
}
