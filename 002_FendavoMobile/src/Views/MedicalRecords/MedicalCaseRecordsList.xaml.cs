/*
 * Builds the medical case records page in code and binds it to a view model. An absolute layout
 * holds two things. One is a content stack where an empty-state hint and the records panel (search
 * bar, sort button, list) switch on HasMedicalCaseRecords. The other is a set of overlays:
 * selection action buttons shown while IsSelectedPressed, a bottom navigation bar and a floating
 * add button.
 */
using Fendavo.Mobile.Components;
using banditoth.MAUI.Multilanguage;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Prism.Behaviors;
using Syncfusion.Maui.ListView;
using iOSSearchBar = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.SearchBar;
using UISearchBarStyle = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.UISearchBarStyle;

namespace Fendavo.Mobile.Views.MedicalRecords;

public partial class MedicalCaseRecordsList : CustomPageNew
{
	private MedicalCaseRecordsList medicalCaseRecord;
	private SfListView mrList;
	private Fendavo.Mobile.Components.BottomNavigationBar.BottomNavigationBar BNB;

	public MedicalCaseRecordsList()
	{
		InitializeComponent();
	}

	/// <summary>
	/// Content is assigned only after the whole tree is built.
	/// </summary>
	private void InitializeComponent()
	{
		var hintColor = Color.FromArgb("#707070");

		medicalCaseRecord = this;
		SetBinding(CustomPageNew.TitleTextProperty, new Binding("MedicalCaseName"));
		SetBinding(IsBusyProperty, new Binding("UserCanAct", converter: (IValueConverter)Resource("InverseBoolConverter")));
		SetValue(CustomPageNew.ShowNavigationBarProperty, true);

		var root = new AbsoluteLayout
		{
			VerticalOptions = LayoutOptions.FillAndExpand
		};

		var content = new StackLayout
		{
			Padding = new Thickness(0, 0, 0, 45),
			BackgroundColor = Colors.White,
			Spacing = 0,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		AbsoluteLayout.SetLayoutBounds(content, new Rect(1, 1, 1, 1));
		AbsoluteLayout.SetLayoutFlags(content, AbsoluteLayoutFlags.All);

		var emptyState = new StackLayout
		{
			HorizontalOptions = LayoutOptions.CenterAndExpand,
			VerticalOptions = LayoutOptions.CenterAndExpand
		};
		emptyState.SetBinding(IsVisibleProperty, new Binding("HasMedicalCaseRecords", converter: (IValueConverter)Resource("InverseBoolConverter")));

		emptyState.Children.Add(new Image
		{
			HeightRequest = 165,
			Source = ImageSource.FromFile("emptystateimage.png"),
			WidthRequest = 110
		});

		var descriptionLabel = new Label
		{
			FontSize = 17,
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = (Color)Resource("TextDefaultColor")
		};
		descriptionLabel.SetBinding(Label.TextProperty, Translation("Dentalrecordsdescription1"));
		emptyState.Children.Add(descriptionLabel);

		var hintRow = new StackLayout
		{
			Orientation = StackOrientation.Horizontal
		};

		var tapLabel = new Label
		{
			FontSize = 17,
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = hintColor,
			VerticalOptions = LayoutOptions.Center
		};
		tapLabel.SetBinding(Label.TextProperty, Translation("Tapaction"));
		hintRow.Children.Add(tapLabel);

		var addIcon = new FontImageSource
		{
			Glyph = (string)Resource("IconAddFile_outline"),
			Color = hintColor
		};
		addIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
		hintRow.Children.Add(new Image
		{
			HeightRequest = 20,
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 20,
			Source = addIcon
		});

		var secondDescriptionLabel = new Label
		{
			FontSize = 17,
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = hintColor,
			VerticalOptions = LayoutOptions.Center
		};
		secondDescriptionLabel.SetBinding(Label.TextProperty, Translation("Dentalrecordsdescription2"));
		hintRow.Children.Add(secondDescriptionLabel);

		emptyState.Children.Add(hintRow);
		content.Children.Add(emptyState);

		var recordsPanel = new StackLayout
		{
			BackgroundColor = Colors.White,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		recordsPanel.SetBinding(IsVisibleProperty, new Binding("HasMedicalCaseRecords"));

		var toolbar = new Grid
		{
			Margin = new Thickness(10, 10)
		};
		toolbar.RowDefinitions.Add(new RowDefinition { Height = new GridLength(45) });
		toolbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
		toolbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
		toolbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
		toolbar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

		var searchBar = new CustomSearchBar
		{
			AutomationId = "SearchFriendsSearchBar",
			BackgroundColor = (Color)Resource("BorderDefaultColor")
		};
		Grid.SetRow(searchBar, 0);
		Grid.SetColumn(searchBar, 0);
		Grid.SetColumnSpan(searchBar, 3);
		searchBar.SetValue(CustomSearchBar.CornerRadiusProperty, 10f);
		searchBar.SetBinding(SearchBar.PlaceholderProperty, Translation("Search"));
		searchBar.SetBinding(SearchBar.SearchCommandProperty, new Binding("SearchRecordsCommand"));
		searchBar.SetBinding(SearchBar.TextProperty, new Binding("SearchString"));
		searchBar.SetValue(iOSSearchBar.SearchBarStyleProperty, UISearchBarStyle.Minimal);

		var clearBehavior = new EventToCommandBehavior();
		clearBehavior.SetBinding(EventToCommandBehavior.CommandProperty, new Binding("ClearCommand"));
		clearBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, new Binding("SearchString"));
		clearBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "TextChanged");
		searchBar.Behaviors.Add(clearBehavior);
		toolbar.Children.Add(searchBar);

		var sortButton = new Frame
		{
			Padding = new Thickness(0),
			BackgroundColor = (Color)Resource("PrimaryColor"),
			CornerRadius = 5f,
			HasShadow = false
		};
		Grid.SetRow(sortButton, 0);
		Grid.SetColumn(sortButton, 3);
		var sortTap = new TapGestureRecognizer();
		sortTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SortCommandClicked"));
		sortButton.GestureRecognizers.Add(sortTap);

		var sortLabel = new Label
		{
			FontSize = 17,
			HorizontalOptions = LayoutOptions.FillAndExpand,
			HorizontalTextAlignment = TextAlignment.Center,
			TextColor = Colors.White,
			VerticalOptions = LayoutOptions.FillAndExpand,
			VerticalTextAlignment = TextAlignment.Center
		};
		sortLabel.SetBinding(Label.TextProperty, new Binding("SortBtnText"));
		sortButton.Content = sortLabel;
		toolbar.Children.Add(sortButton);

		recordsPanel.Children.Add(toolbar);

		mrList = new SfListView
		{
			AutomationId = "MedicalDataListView",
			BackgroundColor = Color.FromArgb("#F6F6F6"),
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		mrList.SetBinding(IsEnabledProperty, new Binding("UserCanAct"));
		mrList.SetValue(SfListView.ItemSpacingProperty, new Thickness(5));
		mrList.SetBinding(SfListView.ItemsSourceProperty, new Binding("MedicalCaseRecords"));
		mrList.SetBinding(SfListView.SelectionChangedCommandProperty, new Binding("ItemTappedCommand"));
		mrList.SetBinding(SfListView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: mrList));
		mrList.SetBinding(SfListView.SelectedItemProperty, new Binding("SelectedItem"));
		mrList.SetValue(SfListView.SelectionBackgroundProperty, new SolidColorBrush(Color.FromArgb("#9CDBD9")));
		mrList.SetValue(SfListView.ItemSizeProperty, 150d);
		mrList.SetValue(SfListView.ItemTemplateProperty, new DataTemplate(LoadDataTemplate));
		recordsPanel.Children.Add(mrList);

		content.Children.Add(recordsPanel);
		root.Children.Add(content);

		var selectionActions = new StackLayout
		{
			Padding = new Thickness(0, 10, 0, 0),
			Orientation = StackOrientation.Horizontal
		};
		AbsoluteLayout.SetLayoutBounds(selectionActions, new Rect(0.5, 0.93, 1, 0.08));
		AbsoluteLayout.SetLayoutFlags(selectionActions, AbsoluteLayoutFlags.All);
		selectionActions.SetBinding(IsVisibleProperty, new Binding("IsSelectedPressed"));

		selectionActions.Children.Add(CreateActionButton("MoveCommand", "IconShare1"));
		selectionActions.Children.Add(CreateActionButton("DeleteCommand", "IconTrash"));
		root.Children.Add(selectionActions);

		BNB = new Fendavo.Mobile.Components.BottomNavigationBar.BottomNavigationBar();
		root.Children.Add(BNB);

		var addButton = new FloatingActionButton();
		addButton.SetBinding(FloatingActionButton.CommandProperty, new Binding("AddCommand"));
		addButton.SetValue(FloatingActionButton.ImageProperty, "paddrecord.png");
		root.Children.Add(addButton);

		Content = root;
	}

	/// <summary>
	/// Tapping the returned frame runs the view-model command at commandPath, and its glyph comes
	/// from the iconKey resource.
	/// </summary>
	private static Frame CreateActionButton(string commandPath, string iconKey)
	{
		var button = new Frame
		{
			Padding = new Thickness(0),
			BackgroundColor = (Color)Resource("PrimaryColor"),
			HasShadow = false,
			HorizontalOptions = LayoutOptions.FillAndExpand
		};
		var tap = new TapGestureRecognizer();
		tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath));
		button.GestureRecognizers.Add(tap);

		var icon = new FontImageSource
		{
			Glyph = (string)Resource(iconKey),
			Color = Colors.White
		};
		icon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");

		button.Content = new Image
		{
			HeightRequest = 20,
			HorizontalOptions = LayoutOptions.Center,
			VerticalOptions = LayoutOptions.Center,
			WidthRequest = 20,
			Source = icon
		};
		return button;
	}

	private static object Resource(string key)
	{
		// A missing key or no running application gives null, so callers' casts yield null instead
		// of throwing.
		if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var value))
		{
			return value;
		}
		return null;
	}

	private static BindingBase Translation(string key)
	{
		// Passes a null service provider and returns the binding the translation extension creates
		// for the key.
		return ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);
	}
}
