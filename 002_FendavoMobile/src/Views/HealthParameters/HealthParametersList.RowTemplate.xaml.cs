/*
 * Builds the row template for the health-parameter list, where each row shows a green tick or an
 * empty box next to the item's name. Both images bind to the same item flag, with one of them
 * inverted, so exactly one box shows per row. Converter and style resources come from
 * FindPageResource, which checks the page's resources before the application's.
 */
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Microsoft.Maui.Controls.Shapes;
using Mopups.Services;
using Microsoft.Maui.Graphics;
using Colors = Microsoft.Maui.Graphics.Colors;
using MSKO = ZXing.Net.Maui.Controls;
using MSK = ZXing.Net.Maui;
using Microsoft.Maui.Controls;
using Prism.Navigation;
using Plugin.LocalNotification;
using Prism.AppModel;
using Picker = Microsoft.Maui.Controls.Picker;
using Microsoft.Maui;

namespace Fendavo.Mobile.Views.HealthParameters;

public partial class HealthParametersList
{
    private DataTemplate CreateParameterItemTemplate()
    {
        // The factory runs each time the list needs a new row, so every row gets its own controls
        // and binds to its own item.
        return new DataTemplate(() =>
        {
            var checkedImage = new Image
            {
                BackgroundColor = Colors.White,
                HeightRequest = 20d,
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("greentick.png"),
                VerticalOptions = LayoutOptions.Center
            };
            // The binding path is read from the row item (the binding context), not from the
            // image, so a true item flag shows the tick.
            checkedImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));

            var uncheckedImage = new Image
            {
                BackgroundColor = Colors.White,
                HeightRequest = 20d,
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("emptybox.png"),
                VerticalOptions = LayoutOptions.Center
            };
            // The key must resolve to an IValueConverter; otherwise the cast gives null and this
            // image would follow the flag uninverted, just like the tick.
            uncheckedImage.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsVisible", converter: FindPageResource("InverseBoolConverter") as IValueConverter));

            var imageLayout = new StackLayout
            {
                Margin = new Thickness(0d, 0d, 0d, 0d),
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center
            };
            imageLayout.Children.Add(checkedImage);
            imageLayout.Children.Add(uncheckedImage);

            var nameLabel = new Label
            {
                FontFamily = "Roboto, Regular",
                FontSize = 14d,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindPageResource("LabelMediumStyle") as Style,
                VerticalOptions = LayoutOptions.Center
            };
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

            var rowLayout = new StackLayout
            {
                Margin = new Thickness(0d),
                Padding = new Thickness(0d, 10d, 0d, 10d),
                Orientation = StackOrientation.Horizontal,
                Spacing = 20d,
                HeightRequest = 50d
            };
            rowLayout.Children.Add(imageLayout);
            rowLayout.Children.Add(nameLabel);

            // The row is wrapped in a ViewCell, the cell type used by cell-based list controls.
            return new ViewCell { View = rowLayout };
        });
    }

    private object FindPageResource(string key)
    {
        // When a key exists on both the page and the application, the page's value is returned.
        if (Resources != null && Resources.TryGetValue(key, out var value))
        {
            return value;
        }

        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
        {
            return value;
        }

        // Null here makes the callers' casts yield null, so no converter or style is applied.
        return null;
    }
}
