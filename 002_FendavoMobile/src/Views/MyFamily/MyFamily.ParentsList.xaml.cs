/*
 * Shows the family-members list page, binding it to a view model from ViewModelLocator and
 * building the row template for each member in code. Each row's avatar, name and arrow bind to the
 * item's ImageUri, FullName and IsAccessibleProfile. The arrow's font, glyph and color come from
 * FindResource, which checks page resources before application resources.
 */
using FFImageLoading.Maui;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Services;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using ZXing.QrCode.Internal;

namespace Fendavo.Mobile.Views.MyFamily;

public partial class MyFamily : CustomPageNew
{
	MyFamiliesFilter myFamiliesFilter;
	public MyFamily()
	{
		InitializeComponent();

		this.BindingContext = ViewModelLocator.MyFamillyListViewModel;
	}

	DataTemplate CreateFamilyMemberTemplate()
	{
		// The factory runs for every cell the list creates, so each row gets its own controls and
		// repeats the resource lookups.
		return new DataTemplate(() =>
		{
			// The default avatar shows while the image loads and if loading fails.
			var avatar = new CustomCircleImage
			{
				Aspect = Aspect.AspectFit,
				DownsampleHeight = 90d,
				ErrorPlaceholder = ImageSource.FromFile("defaultAvatar.png"),
				HeightRequest = 40d,
				HorizontalOptions = LayoutOptions.Start,
				LoadingPlaceholder = ImageSource.FromFile("defaultAvatar.png"),
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 40d
			};
			avatar.SetBinding(CachedImage.SourceProperty, "ImageUri");

			var nameLabel = new Label
			{
				Margin = new Thickness(5d, 0d, 0d, 0d),
				FontAttributes = FontAttributes.None,
				FontFamily = "Roboto,Medium",
				FontSize = 14d,
				HorizontalOptions = LayoutOptions.StartAndExpand,
				VerticalTextAlignment = TextAlignment.Center,
				WidthRequest = 150d
			};
			nameLabel.SetBinding(Label.TextProperty, "FullName");

			var arrowImage = new Image
			{
				HeightRequest = 20d,
				HorizontalOptions = LayoutOptions.EndAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				WidthRequest = 20d,
				Source = new FontImageSource
				{
					FontFamily = (string)FindResource("FontIcons"),
					Glyph = (string)FindResource("IconArrowPointToRight"),
					Color = (Color)FindResource("DefaultColor")
				}
			};
			// The arrow is shown only when the item's IsAccessibleProfile is true.
			arrowImage.SetBinding(VisualElement.IsVisibleProperty, "IsAccessibleProfile");

			var row = new StackLayout
			{
				Padding = new Thickness(0d, 2d, 0d, 2d),
				HeightRequest = 49d,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			row.Children.Add(avatar);
			row.Children.Add(nameLabel);
			row.Children.Add(arrowImage);

			return new ViewCell { View = row };
		});
	}

	object FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
			return value;
		// A miss in the page dictionary leaves value null, so this lookup decides. If
		// Application.Current is null or lacks the key, null is returned.
		Application.Current?.Resources.TryGetValue(key, out value);
		return value;
	}
}
