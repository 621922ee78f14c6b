/*
 * Builds the health parameters page with its view model as binding context, and defines in code a
 * list row template for health conditions. Each row shows a tick or an empty box, picked by the
 * item's bound IsVisible flag, next to a label bound to the item's Name. Converters and styles for
 * the row come from resources looked up first on the page, then on the application.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Fendavo.Mobile.Views.HealthParameters;

public partial class HealthParametersList : CustomPageNew
{
	public HealthParametersList()
	{
        // Setting the view model before InitializeComponent lets the XAML bindings resolve against
        // it as soon as they are created.
        this.BindingContext = new HealthParametersViewModel();
        InitializeComponent();
    }

    private DataTemplate CreateHealthConditionTemplate()
    {
        // The factory runs for each row the list creates, so every row gets its own images, label
        // and layouts.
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
            checkedImage.SetBinding(VisualElement.IsVisibleProperty, "IsVisible");

            var uncheckedImage = new Image
            {
                BackgroundColor = Colors.White,
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Start,
                Source = ImageSource.FromFile("emptybox.png"),
                VerticalOptions = LayoutOptions.Center
            };
            // Both images read the same IsVisible value; the converter inverts it here, so a true
            // value shows the tick and a false value shows the empty box.
            uncheckedImage.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsVisible", converter: FindResource("InverseBoolConverter") as IValueConverter));

            var stateLayout = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                IsVisible = true,
                VerticalOptions = LayoutOptions.Center,
                Children = { checkedImage, uncheckedImage }
            };

            var nameLabel = new Label
            {
                FontFamily = "Roboto, Regular",
                FontSize = 14,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Style = FindResource("LabelMediumStyle") as Style,
                TextColor = Colors.Black,
                VerticalOptions = LayoutOptions.Center
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");

            var conditionLayout = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0, 10, 0, 10),
                AutomationId = "HealthConditionStackLayout",
                Orientation = StackOrientation.Horizontal,
                Spacing = 20,
                HeightRequest = 50,
                Children = { stateLayout, nameLabel }
            };

            return new ViewCell { View = conditionLayout };
        });
    }

    /// <summary>
    /// Page resources win over application resources for the same key; null comes back when neither
    /// holds the key, and callers cast the result with as.
    /// </summary>
    private object FindResource(string key)
    {
        if (Resources != null && Resources.TryGetValue(key, out var value))
            return value;
        if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            return value;
        return null;
    }
}
