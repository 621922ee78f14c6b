/*
 * Builds, in code, the templates that draw each tile of the dashboard's dental tab. A template
 * selector chooses between a carousel of tiles and a single tile. Each tile stacks four parts: a
 * basic view, a detail view, a no-data hint and an action bar. Bindings on the item's boolean
 * flags decide which parts show. Every label, image and command in a tile binds against the item
 * it displays, so the page only supplies structure, and the static color fields are shared by all
 * builders.
 */
using System;
using System.Net.NetworkInformation;
using banditoth.MAUI.Multilanguage;
using FFImageLoading.Maui;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Models;
using Maui.Skeleton;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Microsoft.Maui.Storage;
using Mopups.Pages;
using Mopups.Services;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Plugin.InAppBilling;
using Syncfusion.Maui.ListView;
using ZXing.Net.Maui;
using ZXing.Net.Maui.Controls;

namespace Fendavo.Mobile.Views.Dashboard;

public partial class Dashboard : CustomPageNew
{
    /// <summary>
    /// The colors are parsed once when the class is first used, then shared by every tile and
    /// helper that the templates create.
    /// </summary>
    private static readonly Color SkeletonColor = Color.FromArgb("#C6C6C5");
    private static readonly Color AccentColor = Color.FromArgb("#41BEB4");
    private static readonly Color ValueColor = Color.FromArgb("#4E4E4E");
    private static readonly Color DividerColor = Color.FromArgb("#DCDCDC");
    private static readonly Color DateColor = Color.FromArgb("#888888");
    private static readonly Color DescriptionColor = Color.FromArgb("#999999");

    /// <summary>
    /// Builds the dental tab's tiles for the stored layout: a grid or big tile shows its carousel's
    /// tiles (the big tile's, which carry the action bar), a medium tile is one tile.
    /// </summary>
    private DataTemplateSelector CreateDentalTileTemplate()
    {
        // The grid and large layouts share this one DataTemplate instance, but each time it is
        // instantiated the lambda runs again and creates a new CarouselView whose items come from
        // the bound item's DentalBigTileCarouselListItems.
        var carousel = new DataTemplate(() =>
        {
            // Each carousel page is built by the same CreateVitalSignTile as a list tile, so
            // carousel pages have the same four-part structure, bound to each carousel item rather
            // than to the outer item.
            var tiles = new CarouselView { ItemTemplate = new DataTemplate(CreateVitalSignTile) };
            tiles.SetBinding(ItemsView.ItemsSourceProperty, "DentalBigTileCarouselListItems");
            return tiles;
        });
        // The selector decides which of the three templates an item gets. For the list layout the
        // item itself becomes the tile's BindingContext, with no carousel in between.
        return new DentalTilesDataTemplateSelectorcs
        {
            DentalGridTilesTemplate = carousel,
            DentalListTilesTemplate = new DataTemplate(CreateVitalSignTile),
            DentalLargeTilesTemplate = carousel
        };
    }

    /// <summary>
    /// Passed as a method group to DataTemplate, so it runs once for every tile that is realized,
    /// and each tile gets its own controls and gesture recognizer.
    /// </summary>
    private View CreateVitalSignTile()
    {
        // Spacing 0 keeps the parts flush, because their spacing comes from each part's own
        // padding.
        var tile = new StackLayout
        {
            Padding = new Thickness(2),
            Spacing = 0,
            VerticalOptions = LayoutOptions.Fill
        };

        var tapGesture = new TapGestureRecognizer();
        // Bindings here have no explicit source, so they resolve against the tile's
        // BindingContext; the command must therefore be exposed by each item (the dental items
        // carry DentalItemTappedCommand), and "." passes the whole item as the parameter.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "DentalItemTappedCommand");
        tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
        tile.GestureRecognizers.Add(tapGesture);

        // All four parts are added to every tile, and only their bound flags (IsBasicTileVisible,
        // IsDetailTileVisible, IsNoDataTileVisible, isActionVisible) decide what shows. Nothing
        // here makes them exclusive, so when several flags are true the parts stack vertically in
        // this order.
        tile.Children.Add(CreateBasicTile());
        tile.Children.Add(CreateDetailTile());
        tile.Children.Add(CreateNoDataTile());
        tile.Children.Add(CreateActionBar());

        return tile;
    }

    private static View CreateBasicTile()
    {
        // Shows a round icon, the category name in upper case and a row of values with the date.
        var basicTile = new VerticalStackLayout
        {
            Padding = new Thickness(0, 10, 0, 0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        basicTile.SetBinding(VisualElement.IsVisibleProperty, "IsBasicTileVisible");

        var imageGrid = new Grid
        {
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            RowDefinitions = { new RowDefinition(GridLength.Star) },
            ColumnDefinitions = { new ColumnDefinition(GridLength.Star) }
        };

        // The 140 by 140 circle with a 20 wide border forms a backdrop. The 80 by 80 icon goes in
        // the same grid cell, and because it is added later it is drawn on top of the circle,
        // centered.
        var background = new CustomCircleImage
        {
            Aspect = Aspect.AspectFit,
            HeightRequest = 140,
            WidthRequest = 140,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center,
            Source = Microsoft.Maui.Controls.ImageSource.FromFile("vsbackground.png")
        };
        background.SetValue(CustomCircleImage.BorderColorProperty, "#ffffff");
        background.SetValue(CustomCircleImage.BorderSizeProperty, 20d);
        imageGrid.Add(background, 0, 0);

        // The cached image uses the backdrop file both while VSUrl loads and when it fails, so a
        // missing or broken URL leaves only the backdrop visible.
        var icon = new CachedImage
        {
            Aspect = Aspect.AspectFit,
            ErrorPlaceholder = Microsoft.Maui.Controls.ImageSource.FromFile("vsbackground.png"),
            LoadingPlaceholder = Microsoft.Maui.Controls.ImageSource.FromFile("vsbackground.png"),
            HeightRequest = 80,
            WidthRequest = 80,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        // The skeleton attached properties paint the control in SkeletonColor while the item's
        // IsBusy is true, and show the real content once it turns false.
        icon.SetValue(Skeleton.BackgroundColorProperty, SkeletonColor);
        icon.SetBinding(Skeleton.IsBusyProperty, "IsBusy");
        icon.SetBinding(CachedImage.SourceProperty, "VSUrl");
        imageGrid.Add(icon, 0, 0);

        basicTile.Children.Add(imageGrid);

        var categoryLabel = new Label
        {
            Padding = new Thickness(0),
            FontSize = 22,
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            TextColor = AccentColor,
            TextTransform = TextTransform.Uppercase,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            WidthRequest = 200
        };
        categoryLabel.SetValue(Skeleton.BackgroundColorProperty, SkeletonColor);
        categoryLabel.SetBinding(Skeleton.IsBusyProperty, "IsBusy");
        categoryLabel.SetBinding(Label.TextProperty, "CategoryTile");
        basicTile.Children.Add(categoryLabel);

        // Order in the row: first value, its unit, a divider, second value, its unit, another
        // divider, date. Each divider shows only when its own flag (isBarVisible, isNoDataBoxview)
        // is true, so an item with one value can hide the divider between the pairs.
        var valueRow = new StackLayout
        {
            Padding = new Thickness(20, 0, 20, 0),
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Orientation = StackOrientation.Horizontal
        };

        valueRow.Children.Add(CreateValueLabel("TileValue", 20, LayoutOptions.Center));
        valueRow.Children.Add(CreateValueLabel("MeasuredIn", 17, LayoutOptions.CenterAndExpand));
        valueRow.Children.Add(CreateValueSeparator("isBarVisible"));
        valueRow.Children.Add(CreateValueLabel("TileValue2", 20, LayoutOptions.Center));

        var secondUnitLabel = CreateValueLabel("MeasuredIn2", 17, LayoutOptions.Center);
        // The extra 3 of top padding lowers the second unit label slightly against the larger
        // value beside it.
        secondUnitLabel.Padding = new Thickness(0, 3, 0, 0);
        valueRow.Children.Add(secondUnitLabel);

        valueRow.Children.Add(CreateValueSeparator("isNoDataBoxview"));

        var dateLabel = new Label
        {
            Padding = new Thickness(0, 0, 0, 0),
            FontSize = 20,
            HorizontalOptions = LayoutOptions.Center,
            LineBreakMode = LineBreakMode.CharacterWrap,
            TextColor = DateColor,
            VerticalOptions = LayoutOptions.EndAndExpand
        };
        // The "{0:d}" format renders TileDateTime with the short date pattern, which drops the
        // time of day.
        dateLabel.SetBinding(Label.TextProperty, new Binding("TileDateTime", stringFormat: "{0:d}"));
        valueRow.Children.Add(dateLabel);

        basicTile.Children.Add(valueRow);

        return basicTile;
    }

    /// <summary>
    /// Shared value-label factory: ValueColor, horizontally centered, with text bound to the given
    /// path on the item. The caller chooses the size and vertical placement.
    /// </summary>
    private static Label CreateValueLabel(string path, double fontSize, LayoutOptions verticalOptions)
    {
        var label = new Label
        {
            FontSize = fontSize,
            HorizontalOptions = LayoutOptions.Center,
            TextColor = ValueColor,
            VerticalOptions = verticalOptions
        };
        label.SetBinding(Label.TextProperty, path);
        return label;
    }

    /// <summary>
    /// A 2 wide, 25 tall divider with 3 of margin on each side, visible only while the named item
    /// property is true.
    /// </summary>
    private static BoxView CreateValueSeparator(string visibilityPath)
    {
        var separator = new BoxView
        {
            Margin = new Thickness(3, 0, 3, 0),
            BackgroundColor = DividerColor,
            HeightRequest = 25,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.FillAndExpand,
            WidthRequest = 2
        };
        separator.SetBinding(VisualElement.IsVisibleProperty, visibilityPath);
        return separator;
    }

    /// <summary>
    /// Unlike the value-row dividers, this one is not bound, so it shows whenever its section
    /// shows.
    /// </summary>
    private static BoxView CreateDetailSeparator()
    {
        return new BoxView
        {
            BackgroundColor = DividerColor,
            HeightRequest = 46,
            VerticalOptions = LayoutOptions.FillAndExpand,
            WidthRequest = 2
        };
    }

    private static View CreateDetailTile()
    {
        // Arranges a 60 high header row of sections above a 120 high graph image.
        var detailTile = new StackLayout
        {
            Padding = new Thickness(5),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Orientation = StackOrientation.Vertical,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        detailTile.SetBinding(VisualElement.IsVisibleProperty, "IsDetailTileVisible");

        // Section widths are requested as 135, 124, 140 and 67, so with every optional section
        // visible the row asks for 466. The heart-rate, description and empty sections toggle on
        // IsBloodPressureTile, IsNormalTile and IsEmptyTile, while the status section and the date
        // badge always show.
        var headerRow = new StackLayout
        {
            Padding = new Thickness(0),
            HeightRequest = 60,
            Orientation = StackOrientation.Horizontal,
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        // Status and current value
        var statusSection = new StackLayout
        {
            Margin = new Thickness(0),
            Padding = new Thickness(0),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.FillAndExpand,
            WidthRequest = 135
        };
        statusSection.Children.Add(CreateDetailSeparator());

        var statusColumn = new StackLayout
        {
            Padding = new Thickness(0),
            HeightRequest = 44,
            Orientation = StackOrientation.Vertical
        };

        var statusLabel = new Label
        {
            FontSize = 14,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        // Both the text and its color come from the item, so the item picks the color for each
        // status.
        statusLabel.SetBinding(Label.TextProperty, "StatusOfTile");
        statusLabel.SetBinding(Label.TextColorProperty, "StatusColor");
        statusColumn.Children.Add(statusLabel);

        var valueRow = new StackLayout
        {
            Padding = new Thickness(0),
            HeightRequest = 40,
            HorizontalOptions = LayoutOptions.StartAndExpand,
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var icon = new Image
        {
            HeightRequest = 30,
            WidthRequest = 30,
            VerticalOptions = LayoutOptions.Start
        };
        // Uses the same VSUrl as the basic tile's large icon, here as a plain 30 by 30 Image with
        // no cache or placeholder.
        icon.SetBinding(Image.SourceProperty, "VSUrl");
        valueRow.Children.Add(icon);

        var valueLabel = new Label
        {
            FontSize = 15,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            LineBreakMode = LineBreakMode.WordWrap,
            MaxLines = 2,
            TextColor = ValueColor,
            VerticalOptions = LayoutOptions.Center
        };
        // WordWrap with MaxLines 2 lets a long value wrap but stops it at two lines, so the 60
        // high header row does not grow.
        valueLabel.SetBinding(Label.TextProperty, "TileValue");
        valueRow.Children.Add(valueLabel);

        var unitLabel = new Label
        {
            FontSize = 12,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            LineBreakMode = LineBreakMode.WordWrap,
            MaxLines = 2,
            TextColor = ValueColor,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        unitLabel.SetBinding(Label.TextProperty, "MeasuredIn");
        valueRow.Children.Add(unitLabel);

        statusColumn.Children.Add(valueRow);
        statusSection.Children.Add(statusColumn);
        headerRow.Children.Add(statusSection);

        // Heart rate, shown for blood pressure
        var heartRateSection = new StackLayout
        {
            Margin = new Thickness(0, 0, 0, 3),
            Padding = new Thickness(0),
            HeightRequest = 44,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.FillAndExpand,
            WidthRequest = 124
        };
        // This whole section, divider included, is hidden unless IsBloodPressureTile is true.
        heartRateSection.SetBinding(VisualElement.IsVisibleProperty, "IsBloodPressureTile");
        heartRateSection.Children.Add(CreateDetailSeparator());

        var heartRateColumn = new StackLayout
        {
            Padding = new Thickness(0),
            HeightRequest = 44,
            Orientation = StackOrientation.Vertical,
            VerticalOptions = LayoutOptions.FillAndExpand
        };

        var heartRateStatusLabel = new Label { FontSize = 14 };
        // Works like the main status label: the item supplies both the heart-rate status text and
        // its color.
        heartRateStatusLabel.SetBinding(Label.TextProperty, "HRStatusofTile");
        heartRateStatusLabel.SetBinding(Label.TextColorProperty, "HRStatusColor");
        heartRateColumn.Children.Add(heartRateStatusLabel);

        var heartRateRow = new StackLayout
        {
            Padding = new Thickness(0),
            Orientation = StackOrientation.Horizontal
        };
        // The heart icon is a fixed file, not bound, so it is the same on every tile.
        heartRateRow.Children.Add(new Image
        {
            HeightRequest = 30,
            Source = Microsoft.Maui.Controls.ImageSource.FromFile("heartrate.png"),
            WidthRequest = 30
        });

        var heartRateValueLabel = new Label
        {
            FontSize = 15,
            TextColor = ValueColor,
            VerticalOptions = LayoutOptions.Center
        };
        heartRateValueLabel.SetBinding(Label.TextProperty, "HeartRateValue");
        heartRateRow.Children.Add(heartRateValueLabel);

        var heartRateUnitLabel = new Label
        {
            FontSize = 12,
            TextColor = ValueColor,
            VerticalOptions = LayoutOptions.CenterAndExpand
        };
        heartRateUnitLabel.SetBinding(Label.TextProperty, "HeartRateMeasuredIn");
        heartRateRow.Children.Add(heartRateUnitLabel);

        heartRateColumn.Children.Add(heartRateRow);
        heartRateSection.Children.Add(heartRateColumn);
        headerRow.Children.Add(heartRateSection);

        // Description
        var descriptionSection = new StackLayout
        {
            Margin = new Thickness(0),
            Padding = new Thickness(0, 0, 0, 0),
            HeightRequest = 44,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Orientation = StackOrientation.Horizontal,
            VerticalOptions = LayoutOptions.FillAndExpand,
            WidthRequest = 140
        };
        // Description text shows only for tiles whose IsNormalTile is true.
        descriptionSection.SetBinding(VisualElement.IsVisibleProperty, "IsNormalTile");

        var descriptionLabel = new Label
        {
            Padding = new Thickness(0),
            FontSize = 12,
            HorizontalOptions = LayoutOptions.Fill,
            TextColor = DescriptionColor,
            VerticalOptions = LayoutOptions.Fill
        };
        descriptionLabel.SetBinding(Label.TextProperty, "Description");
        descriptionSection.Children.Add(descriptionLabel);
        headerRow.Children.Add(descriptionSection);

        // Has no children, so when IsEmptyTile is true it only takes up width in the header row.
        var emptySection = new StackLayout
        {
            Padding = new Thickness(10, 0, 0, 3),
            HeightRequest = 44,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        emptySection.SetBinding(VisualElement.IsVisibleProperty, "IsEmptyTile");
        headerRow.Children.Add(emptySection);

        // Date badge
        var dateBadge = new Frame
        {
            Padding = new Thickness(6, 0, 6, 2),
            BackgroundColor = DividerColor,
            BorderColor = Color.FromArgb("#0000004D"),
            CornerRadius = 15,
            HasShadow = false,
            HeightRequest = 20,
            HorizontalOptions = LayoutOptions.Fill,
            VerticalOptions = LayoutOptions.Start,
            WidthRequest = 67
        };

        var dateLabel = new Label
        {
            FontAttributes = FontAttributes.None,
            FontSize = 12,
            HorizontalOptions = LayoutOptions.Center,
            HorizontalTextAlignment = TextAlignment.Center,
            InputTransparent = true,
            LineBreakMode = LineBreakMode.NoWrap,
            VerticalOptions = LayoutOptions.Center
        };
        dateLabel.SetBinding(Label.TextProperty, new Binding("TileDateTime", stringFormat: "{0:d}"));
        dateBadge.Content = dateLabel;
        headerRow.Children.Add(dateBadge);

        detailTile.Children.Add(headerRow);

        var graph = new Image
        {
            HeightRequest = 120,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        // The trend graph is loaded from the item's GraphURL at a requested height of 120.
        graph.SetBinding(Image.SourceProperty, "GraphURL");
        detailTile.Children.Add(graph);

        return detailTile;
    }

    private static View CreateNoDataTile()
    {
        var noDataTile = new StackLayout
        {
            Padding = new Thickness(5),
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        // Shown while IsNoDataTileVisible is true, with the hint pushed 80 down from the top by
        // its margin.
        noDataTile.SetBinding(VisualElement.IsVisibleProperty, "IsNoDataTileVisible");

        var hintLabel = new Label
        {
            Margin = new Thickness(0, 80, 0, 0),
            FontSize = 17,
            HorizontalOptions = LayoutOptions.Center,
            TextColor = DateColor,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        // The translation markup extension is used outside XAML here. ProvideValue is called
        // directly with a null service provider, and the BindingBase it returns is applied to
        // Text, so the label shows the translator's text for the key "Adddatatogetstarted".
        var translation = new TranslationExtension { Key = "Adddatatogetstarted" };
        hintLabel.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)translation).ProvideValue(null));
        noDataTile.Children.Add(hintLabel);

        return noDataTile;
    }

    private View CreateActionBar()
    {
        // Both this bar and the CollectionView inside it bind their visibility to isActionVisible,
        // so either one hides the actions.
        var actionBar = new StackLayout
        {
            Margin = new Thickness(0),
            Padding = new Thickness(2),
            BackgroundColor = Colors.White,
            Spacing = 0,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        actionBar.SetBinding(VisualElement.IsVisibleProperty, "isActionVisible");

        // A horizontal grid layout with Span 1 gives one scrollable row of actions spaced 15
        // apart. Single selection drives the command binding below.
        var actions = new CollectionView
        {
            StyleId = "VSCollectionView",
            Margin = new Thickness(15, 0, 15, 0),
            BackgroundColor = Colors.White,
            HeightRequest = 30,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Never,
            IsEnabled = true,
            ItemsUpdatingScrollMode = ItemsUpdatingScrollMode.KeepItemsInView,
            SelectionMode = Microsoft.Maui.Controls.SelectionMode.Single,
            VerticalOptions = LayoutOptions.FillAndExpand,
            ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Horizontal)
            {
                HorizontalItemSpacing = 15,
                Span = 1
            },
            ItemTemplate = new DataTemplate(CreateVitalSignActionItem)
        };
        actions.SetBinding(VisualElement.IsVisibleProperty, "isActionVisible");
        actions.SetBinding(ItemsView.ItemsSourceProperty, "VSBigTileItemSource");
        // The SelectedItem property binds two-way by default, so picking an action also writes it
        // back to the item's VSBigTileSelectedItem. Because the command fires only when the
        // selection changes, picking the action that is already selected does not invoke it again.
        actions.SetBinding(SelectableItemsView.SelectedItemProperty, "VSBigTileSelectedItem");
        // The command is the one the chosen action carries (the dashboard's DentalTileActionCommand), handed that action.
        actions.SetBinding(SelectableItemsView.SelectionChangedCommandProperty, new Binding("SelectedItem.DentalTileActionCommand", source: actions));
        // The parameter is bound to the CollectionView's own SelectedItem, so the command receives
        // the chosen action object, not the tile's item.
        actions.SetBinding(SelectableItemsView.SelectionChangedCommandParameterProperty, new Binding(nameof(SelectableItemsView.SelectedItem), source: actions));
        // The item supplies the bar's width through VSBigTileWidth, and CenterAndExpand centers
        // that width within the tile.
        actions.SetBinding(VisualElement.WidthRequestProperty, "VSBigTileWidth");

        actionBar.Children.Add(actions);

        return actionBar;
    }

    /// <summary>
    /// Builds one action of the tile's action bar: its icon glyph and its name.
    /// </summary>
    private static View CreateVitalSignActionItem()
    {
        // The glyph comes from VSBigTileActionIcon, drawn in the font family "f6" at size 16.
        var icon = new Label { FontFamily = "f6", FontSize = 16, TextColor = ValueColor, VerticalOptions = LayoutOptions.Center };
        icon.SetBinding(Label.TextProperty, "VSBigTileActionIcon");
        var action = CreateValueLabel("VSBigTileAction", 12, LayoutOptions.Center);
        // A spacing of 4 separates the glyph from the action name, which comes from
        // VSBigTileAction through the shared 12-point value label.
        return new HorizontalStackLayout { Spacing = 4, Children = { icon, action } };
    }
}
