/*
 * Builds, in code, the row template for the health parameters list. Each row pairs a check
 * indicator with the item's Name. The indicator is a tick image and an empty-box image, and only
 * one of them is shown, chosen by the item's IsVisible value. Styles and converters come from
 * FindResource, which searches the page's resources before the application's.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.ListView;

namespace Fendavo.Mobile.Views.HealthParameters;

public partial class HealthParametersList : CustomPageNew
{
    public HealthParametersList()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The factory lambda runs for each row the template creates, so every row gets its own views,
    /// and their bindings resolve against that row's item.
    /// </summary>
    private DataTemplate CreateParameterItemTemplate()
    {
        return new DataTemplate(() =>
        {
            var checkedImage = new Image
            {
                BackgroundColor = Colors.White,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("greentick.png"),
                VerticalOptions = LayoutOptions.Center
            };
            checkedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));

            var uncheckedImage = new Image
            {
                BackgroundColor = Colors.White,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("emptybox.png"),
                VerticalOptions = LayoutOptions.Center
            };
            // If InverseBoolConverter is not found, the converter is null and IsVisible passes
            // through unchanged, so both images show or hide together.
            uncheckedImage.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsVisible", converter: FindResource("InverseBoolConverter") as IValueConverter));

            var checkBox = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center
            };
            checkBox.Children.Add(checkedImage);
            checkBox.Children.Add(uncheckedImage);

            // The FontFamily and FontSize set here override any value the looked-up style gives
            // for those properties.
            var nameLabel = new Label
            {
                FontFamily = "Roboto, Regular",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource("LabelMediumStyle") as Style,
                VerticalOptions = LayoutOptions.Center
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

            var row = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0, 10, 0, 10),
                Orientation = StackOrientation.Horizontal,
                Spacing = 20,
                HeightRequest = 50
            };
            row.Children.Add(checkBox);
            row.Children.Add(nameLabel);

            return new ViewCell { View = row };
        });
    }

    /// <summary>
    /// Returns null when neither dictionary holds the key, and the callers' as-casts then yield a
    /// null style or converter.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var pageValue))
            return pageValue;
        if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
            return appValue;
        return null;
    }
}
