/*
 * Builds, in code, the row view for one medical case record in a list: a ViewCell with a tappable
 * file preview, a two-line title, a formatted date and a selection marker. Each element binds to
 * properties of the row's binding context. The tap command is instead read from the binding
 * context of the medicalCaseRecord element. Icons, colors, styles and converters come through
 * LookupResource, which tries the page's resources before the application's.
 */
using Fendavo.Mobile.Components;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;

namespace Fendavo.Mobile.Views.MedicalRecords;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MedicalCaseRecordsList : CustomPageNew
{
	private object LoadDataTemplate()
	{
		// The lambda is invoked once at the end, so each call to LoadDataTemplate returns a fresh
		// cell.
		Func<object> row = () => {
			var openFileGesture = new TapGestureRecognizer();
			// The command comes from the binding context of medicalCaseRecord, not from the row
			// item; the "." parameter below passes the row item itself to that command.
			openFileGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OpenFileCommand", source: medicalCaseRecord));
			openFileGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));

			var preview = new FFImageLoading.Maui.CachedImage
			{
				Aspect = Aspect.AspectFill,
				ErrorPlaceholder = Microsoft.Maui.Controls.ImageSource.FromFile("file_white.png"),
				HeightRequest = 110,
				LoadingPlaceholder = Microsoft.Maui.Controls.ImageSource.FromFile("file_white.png"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				WidthRequest = 100
			};
			// Preview and noPreview are bound to IsNoPreview in opposite directions, so exactly
			// one of them shows; the image shows the placeholder file while loading and on error.
			preview.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNoPreview", converter: (IValueConverter)LookupResource("InverseBoolConverter")));
			preview.SetBinding(FFImageLoading.Maui.CachedImage.SourceProperty, new Binding("PreviewUri"));

			var noPreview = new StackLayout
			{
				HeightRequest = 80,
				WidthRequest = 100,
				Children =
				{
					new Image
					{
						HeightRequest = 40,
						VerticalOptions = LayoutOptions.CenterAndExpand,
						Source = CreateIconSource("IconRecordsNewFolder", "DefaultColor")
					}
				}
			};
			// When IsNoPreview is true, this folder icon replaces the image.
			noPreview.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsNoPreview"));

			var previewArea = new StackLayout
			{
				Spacing = 0,
				Children = { preview, noPreview }
			};
			// The gesture sits on the whole preview area, so tapping either the image or the
			// folder icon runs the same command.
			previewArea.GestureRecognizers.Add(openFileGesture);

			var title = new Label
			{
				Margin = new Thickness(0, 5, 0, 0),
				FontAttributes = FontAttributes.Bold,
				FontSize = 17,
				HeightRequest = 50,
				LineBreakMode = LineBreakMode.TailTruncation,
				MaxLines = 2,
				TextColor = (Color)LookupResource("TextDefaultColor"),
				WidthRequest = 200
			};
			title.SetBinding(Label.TextProperty, new Binding("DisplayName"));

			var date = new Label
			{
				Style = (Style)LookupResource("TitleSmallStyle"),
				TextColor = (Color)LookupResource("DefaultColor")
			};
			// The date shows as day/month/four-digit year, with day and month padded to two
			// digits.
			date.SetBinding(Label.TextProperty, new Binding("DateOfRecord", stringFormat: "{0:dd/MM/yyyy}"));

			var details = new StackLayout
			{
				Padding = new Thickness(15, 5, 5, 5),
				VerticalOptions = LayoutOptions.CenterAndExpand,
				Children =
				{
					title,
					new StackLayout
					{
						Padding = 1,
						Orientation = StackOrientation.Horizontal,
						Children =
						{
							new Image { Source = (Microsoft.Maui.Controls.ImageSource)LookupResource("TimeIcon") },
							date
						}
					}
				}
			};

			var selectedIcon = new Image
			{
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Source = CreateIconSource("IconCheck1", "PrimaryColor")
			};
			// Selected chooses between the check icon and the empty circle, which bind to it in
			// opposite directions.
			selectedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("Selected"));

			var unselectedIcon = new Image
			{
				HeightRequest = 20,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				Source = CreateIconSource("IconCircleEmpty", "TextDefaultColor")
			};
			unselectedIcon.SetBinding(VisualElement.IsVisibleProperty, new Binding("Selected", converter: (IValueConverter)LookupResource("InverseBoolConverter")));

			var selection = new StackLayout
			{
				Padding = new Thickness(15),
				VerticalOptions = LayoutOptions.Start,
				Children = { selectedIcon, unselectedIcon }
			};
			// The whole selection column shows only while IsSelectedPressed is true.
			selection.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsSelectedPressed"));

			var container = new StackLayout()
			{
				Padding = new Thickness(12, 7, 12, 1),
				Children = {
					new StackLayout {
						Padding = new Thickness(0),
						AutomationId = "MedicalDataFrame",
						HeightRequest = 125,
						Children = {
							new StackLayout {
								Orientation = StackOrientation.Horizontal,
								Children = {
									new StackLayout { Children = { previewArea } },
									details,
									selection
								}
							}
						}
					}
				}
			};
			return new ViewCell() { View = container };
		};
		return row();
	}

	private FontImageSource CreateIconSource(string glyphKey, string colorKey)
	{
		var iconSource = new FontImageSource
		{
			Glyph = (string)LookupResource(glyphKey),
			Color = (Color)LookupResource(colorKey)
		};
		// The font family is a dynamic resource, so it follows a later change to the "FontIcons"
		// entry.
		iconSource.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
		return iconSource;
	}

	private object LookupResource(string key)
	{
		// Page resources win over application resources for the same key. When neither dictionary
		// holds the key, the method returns null.
		if (Resources != null && Resources.TryGetValue(key, out var value))
			return value;
		if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
			return value;
		return null;
	}
}
