/*
 * Builds, in code, the list-row template for health parameters, where each row shows a check state
 * and the item's name. The check state is two stacked images bound to the item's IsVisible: the
 * tick uses the value directly and the empty box uses it through an inverting converter. Styles
 * and converters are looked up through FindStaticResource.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Fendavo.Mobile.Views.HealthParameters;

public partial class HealthParametersList : CustomPageNew
{
	public HealthParametersList()
	{
		InitializeComponent();
	}

	private DataTemplate CreateHealthParameterItemTemplate()
	{
		return new DataTemplate(() =>
		{
			var tickImage = new Image
			{
				BackgroundColor = Colors.White,
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.Start,
				Source = ImageSource.FromFile("greentick.png"),
				VerticalOptions = LayoutOptions.Center
			};
			// The item's IsVisible drives which check image shows, not whether the row itself is
			// visible.
			tickImage.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsVisible"));

			var emptyBoxImage = new Image
			{
				BackgroundColor = Colors.White,
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.Start,
				Source = ImageSource.FromFile("emptybox.png"),
				VerticalOptions = LayoutOptions.Center
			};
			// If InverseBoolConverter is not found, the as cast gives null and the box binds to
			// IsVisible unconverted.
			emptyBoxImage.SetBinding(VisualElement.IsVisibleProperty,
				new Binding("IsVisible", converter: FindStaticResource("InverseBoolConverter") as IValueConverter));

			var checkLayout = new StackLayout
			{
				Margin = new Thickness(0, 0, 0, 0),
				IsVisible = true,
				VerticalOptions = LayoutOptions.Center
			};
			checkLayout.Children.Add(tickImage);
			checkLayout.Children.Add(emptyBoxImage);

			var nameLabel = new Label
			{
				FontFamily = "Roboto, Regular",
				FontSize = 14,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Style = FindStaticResource("LabelMediumStyle") as Style,
				VerticalOptions = LayoutOptions.Center
			};
			nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

			var rowLayout = new StackLayout
			{
				Margin = new Thickness(0),
				Padding = new Thickness(0, 10, 0, 10),
				Orientation = StackOrientation.Horizontal,
				Spacing = 20,
				HeightRequest = 50
			};
			rowLayout.Children.Add(checkLayout);
			rowLayout.Children.Add(nameLabel);

			// The factory runs once per cell, so each row gets its own fresh set of views.
			return new ViewCell { View = rowLayout };
		});
	}

	/// <summary>
	/// Page resources are checked before application resources, so a page key shadows an
	/// application key of the same name. Returns null if neither holds the key.
	/// </summary>
	private object FindStaticResource(string key)
	{
		if (Resources != null && Resources.TryGetValue(key, out var value))
			return value;

		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;

		return null;
	}
}
