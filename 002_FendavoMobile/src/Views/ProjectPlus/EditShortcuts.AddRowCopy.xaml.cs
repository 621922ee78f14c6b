/*
 * Builds the row template for a shortcuts list, where each row is a horizontal strip with a
 * tappable add icon, the shortcut's cached icon image and its name. Tapping the icon runs a
 * command found on another object's binding context and passes the row's own item, so rows hold no
 * command logic themselves.
 */
using FFImageLoading.Maui;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Models;
using Fendavo.Mobile.Services;
using Fendavo.Mobile.ViewModels;
using System.Text.Json;
namespace Fendavo.Mobile.Views.ProjectPlus;

[XamlFilePath("Views\\ProjectPlus\\EditShortcuts.xaml")]
public partial class EditShortcuts : CustomPageNew
{
	public EditShortcuts()
	{
		InitializeComponent();
	}

	private DataTemplate ShortcutsItemTemplate()
	{
		// The DataTemplate calls this each time it needs a row, so every row gets fresh views and
		// its own gesture recognizer.
		object LoadDataTemplate()
		{
            ViewCell cell = new ViewCell();

			StackLayout stackLayout = new StackLayout
			{
				Margin = new Thickness(17, 0, 0, 0),
				HeightRequest = 60,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Center,
				AutomationId = "ConversationStackLayout"
			};

			FontImageSource svgSource = new FontImageSource();
			// Font, glyph and color come from application resources, and a missing key throws on
			// lookup.
			svgSource.FontFamily = (string)Application.Current.Resources["FontIcons"];
			svgSource.Glyph = (string)Application.Current.Resources["IconAdd"];
			svgSource.Color = (Color)Application.Current.Resources["ProjectPlusGreenButton"];

            Image AddShortcutButton = new Image { Margin = new Thickness(5, 0, 2, 0), HeightRequest = 25, WidthRequest = 25 };
			AddShortcutButton.Source = svgSource;

			// The command path is resolved against currentPage rather than the row, whose binding
			// context is the shortcut item itself.
			var binding = new Binding
			{
				Source = currentPage,
				Path = "BindingContext.AddShorcutsCommand"
			};

			var tapGestureRecognizer = new TapGestureRecognizer();
			tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandProperty, binding);
			// The "." path passes the whole row item as the command parameter.
			tapGestureRecognizer.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
			AddShortcutButton.GestureRecognizers.Add(tapGestureRecognizer);
			stackLayout.Children.Add(AddShortcutButton);

			CachedImage shortcutIconImage = new CachedImage
			{
				Margin = new Thickness(7, 0, 2, 0),
				HeightRequest = 30,
				WidthRequest = 30
			};
			// Row items must expose IconUri and Name for the image and label bindings.
			shortcutIconImage.SetBinding(CachedImage.SourceProperty, new Binding("IconUri"));

			stackLayout.Children.Add(shortcutIconImage);

			Label shortcutLabel = new Label
			{
				Margin = new Thickness(7, 0, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				WidthRequest = 220
			};

			shortcutLabel.SetBinding(Label.TextProperty, new Binding("Name"));
			stackLayout.Children.Add(shortcutLabel);

			cell.View = stackLayout;

			return cell;
		}

		return new DataTemplate(LoadDataTemplate);
	}
}
