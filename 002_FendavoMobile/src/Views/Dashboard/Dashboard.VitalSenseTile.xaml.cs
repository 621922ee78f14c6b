using System.Timers;
using Microsoft.Maui.Layouts;
using Newtonsoft.Json;
using Syncfusion.Maui.Picker;
using Syncfusion.Maui.TabView;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Graphics.Platform;
using CommunityToolkit.Maui.Animations;
using CommunityToolkit.Mvvm.Messaging;
using ZXing.Net.Maui;
using CommunityToolkit.Maui.Views;
using System.Net.Sockets;
using CommunityToolkit.Maui.Alerts;
#if ANDROID
using Java.Net;
#endif
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Converters;
using banditoth.MAUI.Multilanguage;
using Plugin.LocalNotification;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Graphics;
using Syncfusion.Licensing;
using System.Drawing;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using FFImageLoading.Maui;

namespace Fendavo.Mobile.Views.Dashboard;

public partial class Dashboard : CustomPageNew {

    /// <summary>
    /// Builds the template for one health tile. Its three-column grid (1*, 3*, 1*) holds the icon,
    /// the reading details and the date. At a 380 width, the middle column gets about three fifths
    /// of the space after padding.
    /// </summary>
    private static DataTemplate CreateVitalSenseTileTemplate()
    {
        // The factory runs once for each realized item, so every tile gets its own controls,
        // bindings and resource dictionary. Nothing here is shared between items.
        return new DataTemplate(() =>
        {
            bool isIos = DeviceInfo.Platform == DevicePlatform.iOS;
            var titleColor = Microsoft.Maui.Graphics.Color.FromArgb("#41BEB4");
            var valueColor = Microsoft.Maui.Graphics.Color.FromArgb("#4E4E4E");
            var hintColor = Microsoft.Maui.Graphics.Color.FromArgb("#888888");

            // Every tile title uses this label except the title-only and empty-state ones, which
            // set their own padding and font size.
            Label CreateTitleLabel(string path)
            {
                var label = new Label
                {
                    Padding = new Thickness(0),
                    FontAttributes = FontAttributes.Bold,
                    HorizontalOptions = LayoutOptions.Center,
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = LineBreakMode.CharacterWrap,
                    TextColor = titleColor,
                    TextTransform = TextTransform.Default,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    WidthRequest = 170,
                    FontSize = isIos ? 12 : 13
                };
                label.SetBinding(Label.TextProperty, path);
                return label;
            }

            // Builds one reading column: the title, then the value with its smaller unit, then the
            // status. The parameters are binding paths, which lets the main reading and the
            // heart-rate reading share this layout.
            StackLayout CreateReadingLayout(string titlePath, string valuePath, string unitPath, string statusPath, string statusColorPath)
            {
                var readingLayout = new StackLayout
                {
                    Padding = new Thickness(5, 5, 0, 5),
                    HorizontalOptions = LayoutOptions.StartAndExpand,
                    Orientation = StackOrientation.Vertical,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };
                readingLayout.Children.Add(CreateTitleLabel(titlePath));

                var valueRow = new StackLayout
                {
                    Padding = new Thickness(0),
                    Orientation = StackOrientation.Horizontal
                };
                var valueLabel = new Label
                {
                    FontSize = 17,
                    TextColor = valueColor,
                    VerticalOptions = LayoutOptions.Center
                };
                valueLabel.SetBinding(Label.TextProperty, valuePath);
                valueRow.Children.Add(valueLabel);
                var unitLabel = new Label
                {
                    FontSize = 12,
                    TextColor = valueColor,
                    VerticalOptions = LayoutOptions.End
                };
                unitLabel.SetBinding(Label.TextProperty, unitPath);
                valueRow.Children.Add(unitLabel);
                readingLayout.Children.Add(valueRow);

                var statusLabel = new Label { FontSize = 12 };
                statusLabel.SetBinding(Label.TextProperty, statusPath);
                // The status text colour comes from the item, so each state decides its own colour
                // instead of the template fixing one.
                statusLabel.SetBinding(Label.TextColorProperty, statusColorPath);
                readingLayout.Children.Add(statusLabel);

                return readingLayout;
            }

            var tileFrame = new Frame
            {
                Margin = new Thickness(5),
                Padding = new Thickness(2),
                CornerRadius = 10,
                HeightRequest = 100,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 380,
                HasShadow = false,
                BorderColor = Microsoft.Maui.Graphics.Color.FromArgb("#DCDCDC")
            };
            // The converter is registered on each frame for any binding that looks it up by key.
            // No binding in this template uses it.
            tileFrame.Resources = new ResourceDictionary
            {
                { "CustomTileTitleVisibleConverter", new CustomTileTitleVisibleConverter() }
            };

            var tileGrid = new Grid
            {
                Padding = new Thickness(10, 5, 10, 5),
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(3, GridUnitType.Star) });
            tileGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var tapGesture = new TapGestureRecognizer();
            // The tap command is resolved on the item itself, because the binding context is the
            // item. The item passes itself as the parameter through the "." path.
            tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, "VSHealthItemTappedCommand");
            tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            tileGrid.GestureRecognizers.Add(tapGesture);

            // Icon on a round background
            var imageGrid = new Grid
            {
                Padding = new Thickness(0),
                HeightRequest = 120,
                HorizontalOptions = LayoutOptions.Fill,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 120
            };
            imageGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            imageGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            Grid.SetColumn(imageGrid, 0);

            var circleImage = new CustomCircleImage
            {
                Aspect = Aspect.AspectFit,
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.Fill,
                Source = "vsbackground.png",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 80
            };
            circleImage.SetValue(CustomCircleImage.BorderColorProperty, "#ffffff");
            // The white border of width 20 around the 80-wide circle makes a ring on which the
            // 32-wide icon is centred.
            circleImage.SetValue(CustomCircleImage.BorderSizeProperty, 20d);
            Grid.SetRow(circleImage, 0);
            Grid.SetColumn(circleImage, 0);
            imageGrid.Children.Add(circleImage);

            var tileIcon = new CachedImage
            {
                Aspect = Aspect.AspectFit,
                ErrorPlaceholder = "vsbackground.png",
                HeightRequest = 32,
                HorizontalOptions = LayoutOptions.Center,
                LoadingPlaceholder = "vsbackground.png",
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 32
            };
            Grid.SetRow(tileIcon, 0);
            Grid.SetColumn(tileIcon, 0);
            tileIcon.SetValue(global::Maui.Skeleton.Skeleton.BackgroundColorProperty, Microsoft.Maui.Graphics.Color.FromArgb("#C6C6C5"));
            // While IsBusy is true, the skeleton shows a grey placeholder instead of the icon.
            tileIcon.SetBinding(global::Maui.Skeleton.Skeleton.IsBusyProperty, "IsBusy");
            tileIcon.SetBinding(CachedImage.SourceProperty, "VSUrl");
            imageGrid.Children.Add(tileIcon);
            tileGrid.Children.Add(imageGrid);

            // Reading details, with heart rate beside blood pressure
            var detailLayout = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetColumn(detailLayout, 1);
            // The detail, title-only and empty-state layouts all sit in column 1, one on top of
            // another. Their visibility flags should be exclusive. If two are true at once, their
            // contents overlap.
            detailLayout.SetBinding(VisualElement.IsVisibleProperty, "IsDetailTileVisible");
            detailLayout.Children.Add(CreateReadingLayout("CategoryTile", "TileValue", "MeasuredIn", "StatusOfTile", "StatusColor"));

            var separator = new BoxView
            {
                BackgroundColor = Microsoft.Maui.Graphics.Color.FromArgb("#DCDCDC"),
                HeightRequest = 44,
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 2
            };
            // The separator and the heart-rate reading are bound to the same flag, so the divider
            // only appears when there is a second reading to divide.
            separator.SetBinding(VisualElement.IsVisibleProperty, "IsBloodPressureTile");
            detailLayout.Children.Add(separator);

            var heartRateLayout = CreateReadingLayout("CategoryTileHR", "HeartRateValue", "HeartRateMeasuredIn", "HRStatusofTile", "HRStatusColor");
            heartRateLayout.SetBinding(VisualElement.IsVisibleProperty, "IsBloodPressureTile");
            detailLayout.Children.Add(heartRateLayout);
            tileGrid.Children.Add(detailLayout);

            // Title only
            var titleOnlyLayout = new StackLayout
            {
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            Grid.SetColumn(titleOnlyLayout, 1);
            titleOnlyLayout.SetBinding(VisualElement.IsVisibleProperty, "IsIFTile");
            var titleOnlyInner = new StackLayout
            {
                Padding = new Thickness(0, 5, 0, 5),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var titleOnlyLabel = new Label
            {
                Padding = new Thickness(2, 0, 0, 0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 13,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                HorizontalTextAlignment = TextAlignment.Start,
                LineBreakMode = LineBreakMode.CharacterWrap,
                TextColor = titleColor,
                TextTransform = TextTransform.Default,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 170
            };
            titleOnlyLabel.SetBinding(Label.TextProperty, "CategoryTile");
            titleOnlyInner.Children.Add(titleOnlyLabel);
            titleOnlyLayout.Children.Add(titleOnlyInner);
            tileGrid.Children.Add(titleOnlyLayout);

            // Date of the reading
            var dateLabel = new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                HorizontalTextAlignment = TextAlignment.End,
                LineBreakMode = LineBreakMode.CharacterWrap,
                TextColor = hintColor,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 170,
                Padding = isIos ? new Thickness(0, 12, 0, 20) : new Thickness(0, 9, 0, 20)
            };
            Grid.SetColumn(dateLabel, 2);
            // "{0:d}" formats the value with the current culture's short date pattern. For
            // example, 2024-03-05 shows as 3/5/2024 in en-US and as 05/03/2024 in en-GB. If the
            // property is not a DateTime, the format has no effect.
            dateLabel.SetBinding(Label.TextProperty, new Binding("TileDateTime", stringFormat: "{0:d}"));
            tileGrid.Children.Add(dateLabel);

            // Empty state
            var noDataLayout = new StackLayout
            {
                Padding = new Thickness(0, 9, 5, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            Grid.SetColumn(noDataLayout, 1);
            noDataLayout.SetBinding(VisualElement.IsVisibleProperty, "IsNoDataTileVisible");
            var noDataTitle = new Label
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                FontAttributes = FontAttributes.Bold,
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.CharacterWrap,
                TextColor = titleColor,
                TextTransform = TextTransform.Default,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            noDataTitle.SetBinding(Label.TextProperty, "CategoryTile");
            noDataLayout.Children.Add(noDataTitle);
            var noDataHint = new Label
            {
                Margin = new Thickness(0, 0, 0, 0),
                FontSize = 14,
                HorizontalOptions = LayoutOptions.Start,
                TextColor = hintColor,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            // Unlike the other texts, the empty-state hint is a localized string rather than item
            // data, so it follows language changes and not the bound item.
            var hintTranslation = new TranslationExtension { Key = "Adddatatogetstarted" };
            // The translation extension is turned into a binding by hand because there is no XAML
            // parser here. Passing null as the service provider works only as long as this
            // extension does not read from it.
            noDataHint.SetBinding(Label.TextProperty, ((IMarkupExtension<BindingBase>)hintTranslation).ProvideValue(null));
            noDataLayout.Children.Add(noDataHint);
            tileGrid.Children.Add(noDataLayout);

            tileFrame.Content = tileGrid;
            return tileFrame;
        });
    }
}
