/*
 * Builds the shortcut-editing page in code: a save toolbar button bound to SaveShortcutsCommand, a
 * header with a bound count, and four shortcut lists, each bound to its own view-model collection,
 * stacked inside a scroll view. Controls are built before BindingContext is set, so their bindings
 * resolve against the view model once it is assigned. UserCanAct drives state: false disables the
 * lists and, through the inverse converter, marks the page busy and the favourites list
 * refreshing.
 */
using System;
using banditoth.MAUI.Multilanguage;
using CommunityToolkit.Mvvm.Messaging;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Graphics;
using Mopups.Services;
using Prism.Navigation;

namespace Fendavo.Mobile.Views.ProjectPlus;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class EditShortcuts : CustomPageNew
{
	private static readonly Color ListSeparatorColor = Color.FromArgb("#EAEAEA");

	private EditShortcuts currentPage;
	private ToolbarItem ToolbarItems1;

	public EditShortcuts(
		INavigationService navigationService,
		IPopupPageNavigation pageDialogService
        )
    {
        InitializeComponent();

		BindingContext = new EditShortcutsViewModel(navigationService, pageDialogService);
	}

	private void InitializeComponent()
	{
		currentPage = this;
		StyleId = "currentPage";

		SetBinding(TitleProperty, Translate("PlusButtonEditShortcutsTitle"));
		SetBinding(IsBusyProperty, new Binding("UserCanAct", converter: (IValueConverter)FindResource("InverseBoolConverter")));
		SetValue(ShowBackButtonProperty, true);
		SetValue(ShowNavigationBarProperty, true);

		var saveIcon = new FontImageSource
		{
			Size = 18d,
			Glyph = (string)FindResource("IconSave")
		};
		saveIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
		if (DeviceInfo.Platform == DevicePlatform.iOS)
		{
			saveIcon.Color = Color.FromArgb("#ffffff");
		}

		ToolbarItems1 = new ToolbarItem
		{
			StyleId = "ToolbarItems1",
			AutomationId = "DoneHealthReminder",
			IconImageSource = saveIcon
		};
		ToolbarItems1.SetBinding(MenuItem.CommandProperty, new Binding("SaveShortcutsCommand"));
		ToolbarItems.Add(ToolbarItems1);

		var selectedTitleLabel = new Label
		{
			Margin = new Thickness(20d, 10d, 10d, 10d),
			FontAttributes = FontAttributes.Bold,
			FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
		};
		selectedTitleLabel.SetBinding(Label.TextProperty, Translate("PlusButtonSelectedShortcutsTitle"));

		var selectedCountLabel = new Label
		{
			Margin = new Thickness(0d, 10d, 10d, 10d),
			FontAttributes = FontAttributes.Bold,
			FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
		};
		selectedCountLabel.SetBinding(Label.TextProperty, new Binding("Shortcutscount"));
		selectedCountLabel.SetBinding(Label.TextColorProperty, new Binding("ShortcutsColor"));

		var selectedHeader = new StackLayout
		{
			Orientation = StackOrientation.Horizontal
		};
		selectedHeader.Children.Add(selectedTitleLabel);
		selectedHeader.Children.Add(selectedCountLabel);

		var favouritesList = CreateShortcutsList("UserFavouriteShorcuts", LoadDataTemplate());
		favouritesList.SetBinding(ListView.IsRefreshingProperty, new Binding("UserCanAct", converter: (IValueConverter)FindResource("InverseBoolConverter")));

		var content = new StackLayout
		{
			BackgroundColor = Colors.White,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		content.Children.Add(selectedHeader);
		content.Children.Add(WrapList(favouritesList));
		content.Children.Add(CreateSectionLabel("PlusButtonMoreShortcutsTitle"));
		content.Children.Add(WrapList(CreateShortcutsList("MoreShorcuts", CreateShortcutItemTemplate())));
		content.Children.Add(CreateSectionLabel("VitalSigns"));
		content.Children.Add(WrapList(CreateShortcutsList("VitalSignsShorcuts", CreateShortcutItemTemplate())));
		content.Children.Add(CreateSectionLabel("Dental"));
		content.Children.Add(WrapList(CreateShortcutsList("DentalShorcuts", CreateShortcutItemTemplate())));

		Content = new ScrollView
		{
			VerticalOptions = LayoutOptions.FillAndExpand,
			Content = content
		};
	}

	private static Label CreateSectionLabel(string translationKey)
	{
		var label = new Label
		{
			Margin = new Thickness(20d, 10d, 10d, 10d),
			FontAttributes = FontAttributes.Bold,
			FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label))
		};
		label.SetBinding(Label.TextProperty, Translate(translationKey));
		return label;
	}

	/// <summary>
	/// Every list gets a fixed 360 height and takes its items from the view-model property named by
	/// itemsSourcePath, so each call yields a separate ListView.
	/// </summary>
	private static ListView CreateShortcutsList(string itemsSourcePath, DataTemplate itemTemplate)
	{
		var listView = new ListView
		{
			AutomationId = "ConversationsListView",
			HasUnevenRows = true,
			HeightRequest = 360d,
			IsPullToRefreshEnabled = false,
			SeparatorColor = ListSeparatorColor,
			VerticalOptions = LayoutOptions.FillAndExpand,
			ItemTemplate = itemTemplate
		};
		listView.SetBinding(IsEnabledProperty, new Binding("UserCanAct"));
		listView.SetBinding(ListView.ItemsSourceProperty, new Binding(itemsSourcePath));
		return listView;
	}

	private static StackLayout WrapList(ListView listView)
	{
		var container = new StackLayout
		{
			BackgroundColor = Colors.White,
			VerticalOptions = LayoutOptions.FillAndExpand
		};
		container.Children.Add(listView);
		return container;
	}

	/// <summary>
	/// Calls the translation markup extension directly, without a service provider, to get the same
	/// binding that XAML would produce.
	/// </summary>
	private static BindingBase Translate(string key)
	{
		return ((IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);
	}

	/// <summary>
	/// Looks in the page's own resources first, then the application's; returns null when there is
	/// no current application.
	/// </summary>
	private object FindResource(string key)
	{
		if (Resources.TryGetValue(key, out var value))
		{
			return value;
		}

		return Application.Current?.Resources[key];
	}
}
