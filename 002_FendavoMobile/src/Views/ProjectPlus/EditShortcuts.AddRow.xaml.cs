/*
 * Builds the per-row template for a shortcut list, where each row shows a green add icon, a cached
 * image bound to IconUri and a label bound to Name. Tapping the add icon runs the page view
 * model's AddShorcutsCommand with that row's item. Styling values come from FindResourceValue,
 * which looks in page resources before application resources.
 */
using FFImageLoading.Maui;
using Fendavo.Mobile.Components;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Fendavo.Mobile.Views.ProjectPlus;

public partial class EditShortcuts : CustomPageNew
{
	private DataTemplate CreateShortcutItemTemplate()
	{
		// The factory runs for each cell created, so every row gets its own views and tap
		// recognizer.
		return new DataTemplate(() =>
		{
			var addIcon = new FontImageSource
			{
				FontFamily = (string)FindResourceValue("FontIcons"),
				Glyph = (string)FindResourceValue("IconAdd"),
				Color = (Color)FindResourceValue("ProjectPlusGreenButton")
			};

			var addTap = new TapGestureRecognizer();
			// The source is the page, so the path reaches the page's view model instead of the
			// row's item.
			addTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.AddShorcutsCommand", source: this));
			// "." passes the row's own bound item as the parameter.
			addTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

			var addImage = new Image
			{
				Margin = new Thickness(5, 0, 2, 0),
				HeightRequest = 25,
				WidthRequest = 25,
				Source = addIcon
			};
			addImage.GestureRecognizers.Add(addTap);

			var shortcutIcon = new CachedImage
			{
				Margin = new Thickness(7, 0, 2, 0),
				HeightRequest = 30,
				WidthRequest = 30
			};
			shortcutIcon.SetBinding(CachedImage.SourceProperty, new Binding("IconUri"));

			var nameLabel = new Label
			{
				Margin = new Thickness(7, 0, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				WidthRequest = 220
			};
			nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

			var rowLayout = new StackLayout
			{
				Margin = new Thickness(17, 0, 0, 0),
				AutomationId = "ConversationStackLayout",
				HeightRequest = 60,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center
			};
			rowLayout.Children.Add(addImage);
			rowLayout.Children.Add(shortcutIcon);
			rowLayout.Children.Add(nameLabel);

			return new ViewCell { View = rowLayout };
		});
	}

	private object FindResourceValue(string key)
	{
		// Page resources win over application resources that share the key.
		if (Resources != null && Resources.TryGetValue(key, out var value))
		{
			return value;
		}

		if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
		{
			return value;
		}

		// Reached when neither dictionary holds the key.
		return null;
	}
}
