// Stands in for Syncfusion.Maui.TabView (SfTabView, SfTabItem): a header per item, a tap on it selects; the selected item's content is shown.
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.TabView;

public enum TabIndicatorPlacement { Bottom, Top, Fill }

public class TabSelectionChangedEventArgs : EventArgs
{
    public int NewIndex { get; internal set; }
}

public partial class SfTabItem : ContentView
{
    public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(string), typeof(SfTabItem));
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SfTabItem));
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(SfTabItem), Colors.Black);
    public static readonly BindableProperty FontFamilyProperty = BindableProperty.Create(nameof(FontFamily), typeof(string), typeof(SfTabItem));
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(SfTabItem), 14d);

    public string Header { get => (string)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
    public ImageSource ImageSource { get => (ImageSource)GetValue(ImageSourceProperty); set => SetValue(ImageSourceProperty, value); }
    public Color TextColor { get => (Color)GetValue(TextColorProperty); set => SetValue(TextColorProperty, value); }
    public string FontFamily { get => (string)GetValue(FontFamilyProperty); set => SetValue(FontFamilyProperty, value); }
    public double FontSize { get => (double)GetValue(FontSizeProperty); set => SetValue(FontSizeProperty, value); }
    public bool IsSelected { get; internal set; }
}

[ContentProperty(nameof(Items))]
public partial class SfTabView : ContentView
{
    public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(SfTabView), 0, BindingMode.TwoWay,
        propertyChanged: (b, o, n) => ((SfTabView)b).OnSelectedIndexChanged((int)n));
    /// <summary>
    /// Indicator brush and placement are only stored. No selection indicator is drawn here, unlike
    /// SfTabView.
    /// </summary>
    public static readonly BindableProperty IndicatorBackgroundProperty = BindableProperty.Create(nameof(IndicatorBackground), typeof(Brush), typeof(SfTabView));
    public static readonly BindableProperty IndicatorPlacementProperty = BindableProperty.Create(nameof(IndicatorPlacement), typeof(TabIndicatorPlacement), typeof(SfTabView), TabIndicatorPlacement.Bottom);

    readonly HorizontalStackLayout headers = new HorizontalStackLayout();
    readonly Grid body = new Grid();

    public SfTabView()
    {
        Items.CollectionChanged += OnItemsChanged;
        var root = new Grid { RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Star) } };
        root.Add(headers, 0, 0);
        root.Add(body, 0, 1);
        Content = root;
    }

    public event EventHandler<TabSelectionChangedEventArgs> SelectionChanged;

    public ObservableCollection<SfTabItem> Items { get; } = new ObservableCollection<SfTabItem>();
    public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }
    public Brush IndicatorBackground { get => (Brush)GetValue(IndicatorBackgroundProperty); set => SetValue(IndicatorBackgroundProperty, value); }
    public TabIndicatorPlacement IndicatorPlacement { get => (TabIndicatorPlacement)GetValue(IndicatorPlacementProperty); set => SetValue(IndicatorPlacementProperty, value); }

    void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
        // Headers and bodies are rebuilt in item order; each item's body shows only while it is selected.
        headers.Clear();
        foreach (var page in body.Children.OfType<ContentView>())
            page.Content = null;
        body.Clear();
        foreach (var item in Items)
        {
            headers.Add(CreateHeader(item));
            body.Add(new ContentView { Content = item });
        }
        ShowSelection();
    }

    View CreateHeader(SfTabItem item)
    {
        // the header goes by its item's name too (x:Name), as its icon alone may show what it is
        var header = new Button { StyleId = item.StyleId };
        header.SetBinding(Button.TextProperty, new Binding(nameof(SfTabItem.Header), source: item));
        header.SetBinding(Button.ImageSourceProperty, new Binding(nameof(SfTabItem.ImageSource), source: item));
        header.SetBinding(Button.TextColorProperty, new Binding(nameof(SfTabItem.TextColor), source: item));
        header.SetBinding(Button.FontFamilyProperty, new Binding(nameof(SfTabItem.FontFamily), source: item));
        header.SetBinding(Button.FontSizeProperty, new Binding(nameof(SfTabItem.FontSize), source: item));
        header.SetBinding(BackgroundColorProperty, new Binding(nameof(BackgroundColor), source: item));
        header.SetBinding(IsVisibleProperty, new Binding(nameof(IsVisible), source: item));
        header.Clicked += (s, e) => OnHeaderTapped(item);
        return header;
    }

    /// <summary>A tap on an item's header selects it, then runs the tap gestures the app put on the item.</summary>
    void OnHeaderTapped(SfTabItem item)
    {
        SelectedIndex = Items.IndexOf(item);
        foreach (var tap in item.GestureRecognizers.OfType<TapGestureRecognizer>().ToList())
            SendTapped(tap, item, null);
    }

    [UnsafeAccessor(UnsafeAccessorKind.Method, Name = "SendTapped")]
    static extern void SendTapped(TapGestureRecognizer tap, View sender, Func<Microsoft.Maui.IElement, Point?> getPosition);

    void OnSelectedIndexChanged(int index)
    {
        ShowSelection();
        SelectionChanged?.Invoke(this, new TabSelectionChangedEventArgs { NewIndex = index });
    }

    void ShowSelection()
    {
        for (int i = 0; i < Items.Count; i++)
        {
            Items[i].IsSelected = i == SelectedIndex;
            ((View)body.Children[i]).IsVisible = i == SelectedIndex;
        }
    }
}
