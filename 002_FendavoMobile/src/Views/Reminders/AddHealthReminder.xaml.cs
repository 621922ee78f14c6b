/*
 * Builds the add-health-reminder page in code: a toolbar save item, a scrolling form, a loading
 * overlay, a bottom bar and a shortcut button. Inputs and commands bind by property name to the
 * page's binding context. Static helpers look up app resources and translated text bindings by
 * key.
 */
using banditoth.MAUI.Multilanguage;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Components.BottomNavigationBar;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Xaml.Internals;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Prism.Behaviors;
using Syncfusion.Maui.Core;

namespace Fendavo.Mobile.Views.Reminders;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class AddHealthReminder : CustomPageNew
{
	private ToolbarItem ToolbarItems1;
	private Editor entry;
	private BottomNavigationBar BNB;

	public AddHealthReminder()
	{
		InitializeComponent();
    }

	/// <summary>
	/// Each section is appended to formLayout in display order. Later children of the root
	/// AbsoluteLayout draw on top of earlier ones.
	/// </summary>
	private void InitializeComponent()
	{
		SetBinding(CustomPageNew.TitleTextProperty, Translate("AddReminder"));
		SetValue(CustomPageNew.ShowNavigationBarProperty, false);

		var saveIcon = new FontImageSource
		{
			Size = 18,
			Glyph = Resource<string>("IconSave"),
			Color = DeviceInfo.Platform == DevicePlatform.iOS ? Color.FromArgb("#ffffff") : null
		};
		saveIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
		ToolbarItems1 = new ToolbarItem
		{
			AutomationId = "DoneHealthReminder",
			IconImageSource = saveIcon
		};
		ToolbarItems1.SetBinding(MenuItem.CommandProperty, "DoneHealthReminderCommand");
		ToolbarItems.Add(ToolbarItems1);

		var formLayout = new StackLayout
		{
			BackgroundColor = Colors.White,
			VerticalOptions = LayoutOptions.FillAndExpand
		};

		// Title
		var titleEntry = new Entry
		{
			Margin = new Thickness(0, 10, 0, 5),
			Style = Resource<Style>("EntryStyle")
		};
		titleEntry.SetBinding(Entry.TextProperty, "TitleValue");
		var titleColumn = new StackLayout
		{
			Padding = new Thickness(15, 0, 0, 0),
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		titleColumn.Children.Add(CreateInputLayout("Title", "MainEntryBoxStyle", titleEntry));
		var titleRow = new StackLayout
		{
			Padding = new Thickness(20, 14),
			Orientation = StackOrientation.Horizontal
		};
		titleRow.Children.Add(new Image
		{
			Aspect = Aspect.AspectFit,
			HeightRequest = 20,
			WidthRequest = 20,
			VerticalOptions = LayoutOptions.Center,
			Source = CreateIcon("IconInformation")
		});
		titleRow.Children.Add(titleColumn);
		formLayout.Children.Add(titleRow);
		formLayout.Children.Add(CreateSeparator());

		// Start date and time
		var startDatePicker = new CustomDatePicker
		{
			Margin = new Thickness(0, 0, 15, 0),
			AutomationId = "AddStartDateDatePicker",
			Style = Resource<Style>("DatePickerStyle"),
			VerticalOptions = LayoutOptions.Center
		};
		startDatePicker.SetValue(CustomDatePicker.DateFormatProperty, "dd MMM yyyy");
		startDatePicker.SetBinding(DatePicker.MinimumDateProperty, "MinDate");
		startDatePicker.SetBinding(CustomDatePicker.NullableDateProperty, new Binding("Data", BindingMode.TwoWay));

		var timePicker = new CustomTimePicker
		{
			Margin = new Thickness(0, 0, 15, 0),
			AutomationId = "AddTimeTimePicker",
			Style = Resource<Style>("TimePickerStyle")
		};
		timePicker.SetBinding(TimePicker.FormatProperty, "TimeFormat");
		timePicker.SetValue(CustomTimePicker.HorizontalTextAlignmentProperty, TextAlignment.Start);
		timePicker.SetBinding(CustomTimePicker.PlaceholderProperty, Translate("None"));
		timePicker.SetBinding(TimePicker.TimeProperty, new Binding("TimeOfDayChoossen", BindingMode.TwoWay));

		var dateTimeColumn = new StackLayout
		{
			Padding = new Thickness(15, 0, 0, 0),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Spacing = 14
		};
		dateTimeColumn.Children.Add(CreateInputLayout("Date", "MainEntryBoxStyle", startDatePicker));
		dateTimeColumn.Children.Add(CreateSeparator());
		dateTimeColumn.Children.Add(CreateInputLayout("Time", "MainEntryBoxStyle", timePicker));
		var dateTimeRow = new StackLayout
		{
			Padding = new Thickness(20, 14),
			Orientation = StackOrientation.Horizontal
		};
		dateTimeRow.Children.Add(new Image
		{
			Margin = new Thickness(0, 18, 0, 0),
			Aspect = Aspect.AspectFit,
			HeightRequest = 20,
			WidthRequest = 20,
			VerticalOptions = LayoutOptions.Start,
			Source = CreateIcon("IconTime")
		});
		dateTimeRow.Children.Add(dateTimeColumn);
		formLayout.Children.Add(dateTimeRow);
		formLayout.Children.Add(CreateSeparator());

		// Frequency
		var frequencyLayout = new StackLayout { Margin = new Thickness(60, 0, 25, 0) };
		frequencyLayout.SetBinding(VisualElement.IsVisibleProperty, "FreqLayoutVisible");
		var frequencyTitle = new Label
		{
			Margin = new Thickness(0, 25, 0, 0),
			FontAttributes = FontAttributes.Bold,
			TextColor = Color.FromArgb("#4E4E4E")
		};
		frequencyTitle.SetBinding(Label.TextProperty, Translate("ReminderAddReminderFrequency"));
		frequencyLayout.Children.Add(frequencyTitle);
		var frequencyButton = new Button
		{
			Padding = new Thickness(-60, 5, 100, 0),
			BackgroundColor = Colors.Transparent,
			TextColor = Color.FromArgb("#4E4E4E")
		};
		frequencyButton.SetBinding(Button.CommandProperty, "ShowHideFreqLayoutCommand");
		var frequencyInput = new SfTextInputLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Style = Resource<Style>("SfTextInputLayoutStyle"),
			Content = frequencyButton
		};
		frequencyInput.SetBinding(SfTextInputLayout.HintProperty, Translate("Frequency"));
		frequencyLayout.Children.Add(frequencyInput);
		formLayout.Children.Add(frequencyLayout);

		var frequencyPickerLayout = new StackLayout { Margin = new Thickness(60, 20, 30, 0) };
		frequencyPickerLayout.SetBinding(VisualElement.IsVisibleProperty, "FreqLayoutNotVisible");
		var frequencyPickerTitle = new Label
		{
			FontAttributes = FontAttributes.Bold,
			TextColor = Color.FromArgb("#4E4E4E")
		};
		frequencyPickerTitle.SetBinding(Label.TextProperty, Translate("ReminderAddReminderFrequency"));
		frequencyPickerLayout.Children.Add(frequencyPickerTitle);
		var frequencyValue = new Label
		{
			FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
			HorizontalTextAlignment = TextAlignment.Start,
			TextColor = Colors.Black
		};
		frequencyValue.SetBinding(Label.TextProperty, "FreqencyPickerSelectedValue");
		var frequencyFrame = new Frame
		{
			BorderColor = Color.FromArgb("#A8A8A8"),
			CornerRadius = 10,
			HasShadow = false,
			HeightRequest = 20,
			Content = frequencyValue
		};
		var openPickerTap = new TapGestureRecognizer();
		openPickerTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenPicker");
		frequencyFrame.GestureRecognizers.Add(openPickerTap);
		frequencyPickerLayout.Children.Add(frequencyFrame);
		formLayout.Children.Add(frequencyPickerLayout);
		formLayout.Children.Add(CreateSeparator());

		// End date
		var endDateLabel = new Label
		{
			FontSize = 16,
			HorizontalOptions = LayoutOptions.StartAndExpand,
			Style = Resource<Style>("SubtitleMediumStyle")
		};
		endDateLabel.SetBinding(Label.TextProperty, Translate("ReminderAddReminderEndDate"));
		var endDateSwitch = new Switch
		{
			AutomationId = "endDateSwitch",
			HorizontalOptions = LayoutOptions.EndAndExpand,
			VerticalOptions = LayoutOptions.Center
		};
		endDateSwitch.SetBinding(VisualElement.IsEnabledProperty, "IsEndDateEnabled");
		endDateSwitch.SetBinding(Switch.IsToggledProperty, new Binding("EndDatePickerVisibility", BindingMode.TwoWay));
		var toggledBehavior = new EventToCommandBehavior { EventName = "Toggled" };
		toggledBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ShowHideEndDatePicker");
		toggledBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, ".");
		endDateSwitch.Behaviors.Add(toggledBehavior);
		var endDateHeader = new StackLayout { Orientation = StackOrientation.Horizontal };
		endDateHeader.Children.Add(endDateLabel);
		endDateHeader.Children.Add(endDateSwitch);

		var endDatePicker = new CustomDatePicker
		{
			Margin = new Thickness(0, 0, 15, 0),
			Style = Resource<Style>("DatePickerStyle")
		};
		endDatePicker.SetBinding(DatePicker.DateProperty, "EndDateInput");
		endDatePicker.SetValue(CustomDatePicker.DateFormatProperty, "dd MMM yyyy");
		endDatePicker.SetBinding(DatePicker.MinimumDateProperty, "MinDate");
		endDatePicker.SetBinding(CustomDatePicker.NullableDateProperty, "EndDateValue");
		var endDateInput = CreateInputLayout("EndDateRequired", "SfTextInputLayoutStyle", endDatePicker);
		endDateInput.VerticalOptions = LayoutOptions.CenterAndExpand;
		var endDatePickerLayout = new StackLayout { Orientation = StackOrientation.Vertical };
		endDatePickerLayout.SetBinding(VisualElement.IsVisibleProperty, "ShowEndDatePicker");
		endDatePickerLayout.Children.Add(CreateSeparator());
		endDatePickerLayout.Children.Add(endDateInput);

		var endDateColumn = new StackLayout
		{
			Padding = new Thickness(40, 0, 0, 0),
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Spacing = 14
		};
		endDateColumn.Children.Add(endDateHeader);
		endDateColumn.Children.Add(endDatePickerLayout);
		var endDateRow = new StackLayout
		{
			Padding = new Thickness(20, 14),
			Orientation = StackOrientation.Horizontal
		};
		endDateRow.Children.Add(endDateColumn);
		formLayout.Children.Add(endDateRow);
		formLayout.Children.Add(CreateSeparator());

		// Note
		entry = new Editor
		{
			Margin = new Thickness(0, 10, 0, 5),
			AutomationId = "AddNoteEntry",
			BackgroundColor = Colors.White,
			FontFamily = "Roboto, Medium",
			HeightRequest = 75,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Style = Resource<Style>("EntryStyle"),
			TextColor = Resource<Color>("TextDefaultColor"),
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		entry.SetBinding(Editor.TextProperty, "NoteValue");
		var noteColumn = new StackLayout
		{
			Padding = new Thickness(15, 0, 0, 0),
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		noteColumn.Children.Add(CreateInputLayout("Note", "MainEntryBoxStyle", entry));
		var noteRow = new StackLayout
		{
			Padding = new Thickness(20, 14),
			Orientation = StackOrientation.Horizontal
		};
		noteRow.Children.Add(new Image
		{
			Aspect = Aspect.AspectFit,
			HeightRequest = 20,
			WidthRequest = 20,
			VerticalOptions = LayoutOptions.Center,
			Source = CreateIcon("IconTermsAndPolicy")
		});
		noteRow.Children.Add(noteColumn);
		formLayout.Children.Add(noteRow);
		formLayout.Children.Add(CreateSeparator());

		// Tagged to
		var taggedToLabel = new Label
		{
			FontAttributes = FontAttributes.None,
			Style = Resource<Style>("LabelMediumStyle"),
			TextColor = Color.FromArgb("#42BFB5"),
			VerticalOptions = LayoutOptions.Center
		};
		taggedToLabel.SetBinding(Label.TextProperty, Translate("Taggedto"));
		var vitalSignsLabel = new Label
		{
			FontSize = 17,
			HorizontalTextAlignment = TextAlignment.Start,
			LineBreakMode = LineBreakMode.TailTruncation,
			MaxLines = 2,
			TextColor = Color.FromArgb("#888888")
		};
		vitalSignsLabel.SetBinding(Label.TextProperty, "VitalSignsAdded");
		var vitalSignsRow = new StackLayout
		{
			Orientation = StackOrientation.Horizontal,
			Spacing = 0
		};
		vitalSignsRow.Children.Add(vitalSignsLabel);
		var taggedToTexts = new StackLayout
		{
			HorizontalOptions = LayoutOptions.FillAndExpand,
			Spacing = 5,
			VerticalOptions = LayoutOptions.Center
		};
		taggedToTexts.Children.Add(taggedToLabel);
		taggedToTexts.Children.Add(vitalSignsRow);

		var taggedToRow = new StackLayout
		{
			Padding = new Thickness(20),
			Orientation = StackOrientation.Horizontal,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		var taggedInTap = new TapGestureRecognizer();
		taggedInTap.SetBinding(TapGestureRecognizer.CommandProperty, "SetTaggedInCommand");
		taggedToRow.GestureRecognizers.Add(taggedInTap);
		taggedToRow.Children.Add(new Image
		{
			HeightRequest = 28,
			WidthRequest = 28,
			HorizontalOptions = LayoutOptions.Start,
			VerticalOptions = LayoutOptions.Center,
			Source = ImageSource.FromFile("push_pin.png")
		});
		taggedToRow.Children.Add(taggedToTexts);
		taggedToRow.Children.Add(new Image
		{
			Margin = new Thickness(0),
			HorizontalOptions = LayoutOptions.End,
			Source = Resource<ImageSource>("ArrowRightIcon"),
			VerticalOptions = LayoutOptions.Center
		});
		var taggedToFrame = new Frame
		{
			Margin = new Thickness(16),
			Padding = new Thickness(2),
			CornerRadius = 10,
			HeightRequest = 80,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			VerticalOptions = LayoutOptions.FillAndExpand,
			HasShadow = DeviceInfo.Platform == DevicePlatform.Android,
			BorderColor = DeviceInfo.Platform == DevicePlatform.iOS ? Color.FromArgb("#D7DAE2") : null,
			Content = taggedToRow
		};
		formLayout.Children.Add(taggedToFrame);

		var scrollView = new ScrollView
		{
			Padding = new Thickness(0, 0, 0, 50),
			IsClippedToBounds = true,
			VerticalOptions = LayoutOptions.FillAndExpand,
			Content = formLayout
		};
		var contentLayout = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand };
		AbsoluteLayout.SetLayoutBounds(contentLayout, new Rect(1, 1, 1, 1));
		AbsoluteLayout.SetLayoutFlags(contentLayout, AbsoluteLayoutFlags.All);
		contentLayout.Children.Add(scrollView);

		// Loading overlay
		var loadingLayout = new StackLayout
		{
			BackgroundColor = Colors.LightGray,
			Opacity = 0.8,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		AbsoluteLayout.SetLayoutBounds(loadingLayout, new Rect(1, 1, 1, 1));
		AbsoluteLayout.SetLayoutFlags(loadingLayout, AbsoluteLayoutFlags.All);
		loadingLayout.SetBinding(VisualElement.IsVisibleProperty, "Loading");
		loadingLayout.Children.Add(new ActivityIndicator
		{
			HorizontalOptions = LayoutOptions.CenterAndExpand,
			IsEnabled = true,
			IsRunning = true,
			IsVisible = true,
			VerticalOptions = LayoutOptions.CenterAndExpand,
			Color = Color.FromArgb("#43BFB5")
		});

		BNB = new BottomNavigationBar { Padding = new Thickness(0, 25, 0, 0) };

		var rootLayout = new AbsoluteLayout { VerticalOptions = LayoutOptions.FillAndExpand };
		rootLayout.Children.Add(contentLayout);
		rootLayout.Children.Add(loadingLayout);
		rootLayout.Children.Add(BNB);
		rootLayout.Children.Add(new ShortCutsFAB());

		Content = rootLayout;
	}

	private static SfTextInputLayout CreateInputLayout(string hintKey, string styleKey, View content)
	{
		var inputLayout = new SfTextInputLayout
		{
			InputViewPadding = new Thickness(15, 10, 0, 0),
			Style = Resource<Style>(styleKey),
			Content = content
		};
		inputLayout.SetBinding(SfTextInputLayout.HintProperty, Translate(hintKey));
		return inputLayout;
	}

	private static FontImageSource CreateIcon(string glyphKey)
	{
		var icon = new FontImageSource
		{
			Glyph = Resource<string>(glyphKey),
			Color = Resource<Color>("DefaultColor")
		};
		icon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
		return icon;
	}

	private static BoxView CreateSeparator()
	{
		return new BoxView { Style = Resource<Style>("SeparatorStyle") };
	}

	private static BindingBase Translate(string key)
	{
		var extension = new TranslationExtension { Key = key };
		// Runs the translation markup extension outside XAML to get its binding.
		return ((IMarkupExtension<BindingBase>)extension).ProvideValue(new XamlServiceProvider());
	}

	private static T Resource<T>(string key)
	{
		// Returns default when no application exists, the key is absent or the value is not a T.
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value) && value is T result)
		{
			return result;
		}

		return default;
	}
}
