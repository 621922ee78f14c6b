/*
 * Builds in code a three-tab page of growth charts for weight, height and head circumference, all
 * bound to the page's binding context. The constructor runs InitializeComponent, which binds the
 * title and busy state, creates the tab view and adds one tab per measurement through
 * CreateTabItem. Each tab stacks a translated title and unit, a chart taken from a bound property,
 * a months label and a range selector with previous and next arrows. Icons, colours and styles
 * come from GetResource, which checks page resources first and then application resources.
 */
namespace Fendavo.Mobile.Views.Growthbook;

using banditoth.MAUI.Multilanguage;
using Fendavo.Mobile.Components;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.TabView;

public partial class FriendGrowthBook : CustomPageNew
{
    private SfTabView tabView;
    private SfTabItem img1;
    private SfTabItem img2;
    private SfTabItem img3;

    public FriendGrowthBook()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.SetBinding(CustomPageNew.TitleTextProperty, "Title");
        SetBinding(IsBusyProperty, new Binding("UserCanAct", converter: GetResource<IValueConverter>("InverseBoolConverter")));

        var root = new StackLayout
        {
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        tabView = new SfTabView
        {
            AutomationId = "GrowthBookTabbedPage",
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            IndicatorPlacement = TabIndicatorPlacement.Top
        };
        var primary = GetResource<object>("PrimaryColor");
        tabView.IndicatorBackground = primary as Brush ?? (primary is Color primaryColor ? new SolidColorBrush(primaryColor) : null);

        img1 = CreateTabItem("IconWeight", "PrimaryColor", CreateTap("TapCommand"),
            "PercentilesOfWeight", "kg", "MeasurementsChart",
            "IconSubscription_outline", "IconSubscription_outline");
        img1.SetBinding(VisualElement.IsVisibleProperty, "IsTapped");

        img2 = CreateTabItem("IconHeight", "DefaultColor", CreateTap("SwitchCommand"),
            "PercentilesOfHeight", "cm", "MeasurementsChartHeight",
            "IconArrowPointToLeft", "IconArrowPointToRight");

        img3 = CreateTabItem("IconGroup18384", "PrimaryColor", CreateTap("SelectCommand", false),
            "PercentilesofCircum", "cm", "MeasurementsChartHeadCircumference",
            "IconArrowPointToLeft", "IconArrowPointToRight");

        tabView.Items.Add(img1);
        tabView.Items.Add(img2);
        tabView.Items.Add(img3);

        root.Children.Add(tabView);
        Content = root;
    }

    /// <summary>
    /// Selects the tab that was touched.
    /// </summary>
    private void TapGestureRecognizer_Tapped(object sender, TappedEventArgs e)
    {
        // Senders that are not items of this tab view are ignored, so the selection changes only
        // for the page's own tabs.
        if (sender is SfTabItem item && tabView.Items.Contains(item))
            tabView.SelectedIndex = tabView.Items.IndexOf(item);
    }

    private SfTabItem CreateTabItem(string iconKey, string iconColorKey, TapGestureRecognizer tap,
        string titleKey, string unitKey, string chartPath, string previousIconKey, string nextIconKey)
    {
        var tabItem = new SfTabItem
        {
            BackgroundColor = Color.FromRgb(246, 246, 246),
            ImageSource = CreateFontIcon(iconKey, iconColorKey)
        };
        // Every tab's recognizer also raises the Tapped handler, so a tap both runs the bound
        // command and selects its tab.
        tap.Tapped += TapGestureRecognizer_Tapped;
        tabItem.GestureRecognizers.Add(tap);

        var content = new StackLayout { Padding = new Thickness(5, 10, 10, 5) };

        var title = new Label { FontSize = 18, HorizontalTextAlignment = TextAlignment.Center };
        title.SetBinding(Label.TextProperty, Translate(titleKey));
        content.Children.Add(title);

        var unit = new Label
        {
            Margin = new Thickness(20, 5, 0, 0),
            FontSize = 14,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Style = GetResource<Style>("LabelMediumLightStyle")
        };
        unit.SetBinding(Label.TextProperty, Translate(unitKey));
        content.Children.Add(unit);

        var chart = new ContentView { HeightRequest = 240 };
        // The chart view is whatever the named property returns, so each tab shows a different
        // chart from the same binding context.
        chart.SetBinding(ContentView.ContentProperty, chartPath);
        content.Children.Add(chart);

        var months = new Label
        {
            FontSize = 14,
            HorizontalOptions = LayoutOptions.End,
            Style = GetResource<Style>("LabelMediumLightStyle")
        };
        months.SetBinding(Label.TextProperty, Translate("Months"));
        content.Children.Add(months);

        content.Children.Add(CreateRangeSelector(previousIconKey, nextIconKey));

        tabItem.Content = content;
        return tabItem;
    }

    private StackLayout CreateRangeSelector(string previousIconKey, string nextIconKey)
    {
        var selector = new StackLayout
        {
            Padding = new Thickness(20, 5, 5, 5),
            HorizontalOptions = LayoutOptions.StartAndExpand,
            WidthRequest = 130
        };

        var row = new StackLayout
        {
            Padding = new Thickness(5),
            HeightRequest = 20,
            Orientation = StackOrientation.Horizontal,
            Spacing = 0
        };

        var previous = new Image
        {
            HorizontalOptions = LayoutOptions.Start,
            WidthRequest = 30,
            Source = CreateFontIcon(previousIconKey, "DefaultColor")
        };
        // The arrows show or hide through HasPrevious and HasNext.
        previous.SetBinding(VisualElement.IsVisibleProperty, "HasPrevious");
        previous.GestureRecognizers.Add(CreateTap("TapRangeCommand"));
        row.Children.Add(previous);

        var range = new Label
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center,
            Style = GetResource<Style>("LabelMediumStyle")
        };
        range.SetBinding(Label.TextProperty, "Range");
        row.Children.Add(range);

        var next = new Image
        {
            HorizontalOptions = LayoutOptions.Start,
            WidthRequest = 30,
            Source = CreateFontIcon(nextIconKey, "DefaultColor")
        };
        next.SetBinding(VisualElement.IsVisibleProperty, "HasNext");
        next.GestureRecognizers.Add(CreateTap("TapRangeRightCommand"));
        row.Children.Add(next);

        selector.Children.Add(row);
        selector.Children.Add(new BoxView
        {
            HeightRequest = 4,
            Color = GetResource<Color>("PrimaryColor")
        });

        return selector;
    }

    private FontImageSource CreateFontIcon(string glyphKey, string colorKey)
    {
        var icon = new FontImageSource
        {
            Glyph = GetResource<string>(glyphKey),
            Color = GetResource<Color>(colorKey)
        };
        icon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
        return icon;
    }

    private static TapGestureRecognizer CreateTap(string commandPath, bool withParameter = true)
    {
        var tap = new TapGestureRecognizer();
        tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
        if (withParameter)
        {
            // "." passes the whole binding context as the command parameter.
            tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        }
        return tap;
    }

    private static BindingBase Translate(string key)
    {
        // No service provider is passed, so the extension builds its binding from the key alone.
        return ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);
    }

    private T GetResource<T>(string key)
    {
        // Page resources take precedence over application resources with the same key.
        if (Resources.TryGetValue(key, out var value)
            || (Application.Current?.Resources.TryGetValue(key, out value) ?? false))
        {
            // The cast throws if the stored value is not of type T; a missing key returns default,
            // such as null for a string or a Style.
            return (T)value;
        }
        return default;
    }
}
