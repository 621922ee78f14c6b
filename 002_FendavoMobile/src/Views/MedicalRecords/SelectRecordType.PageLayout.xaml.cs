/*
 * Builds the medical records page entirely in code: a title bar, a storage location chooser, a
 * records and vaccines tab view, a loading overlay, a bottom navigation bar and two floating add
 * buttons, all stacked in one AbsoluteLayout. Most layers fill the whole page, and bindings to
 * view-model flags decide which of them is visible. Text is localized through Translate, and
 * styles, colors and icon glyphs are looked up through FindStaticResource.
 */
using System.Collections.Generic;
using banditoth.MAUI.Multilanguage;
using DLToolkit.Maui.Controls.FlowListView;
using Fendavo.Mobile.Components;
using HybridWebView = Fendavo.Mobile.Components.HybridWebView;
using Maui.PancakeView;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Prism.Behaviors;
using iOSPage = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page;
using iOSSearchBar = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.SearchBar;
using StatusBarHiddenMode = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.StatusBarHiddenMode;
using UISearchBarStyle = Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.UISearchBarStyle;

namespace Fendavo.Mobile.Views.MedicalRecords
{
    public partial class SelectRecordType : Fendavo.Mobile.Components.CustomPageNew
    {
        /// <summary>
        /// Set to this page itself when the layout is built.
        /// </summary>
        private SelectRecordType MRPage;
        private Button recordsToolAction;
        private PancakeView bgLayout;
        private Syncfusion.Maui.Inputs.SfComboBox location;
        private StackLayout RecordtabViewLayout;
        private Syncfusion.Maui.TabView.SfTabView RecordtabView;
        private Syncfusion.Maui.TabView.SfTabItem RecordsFrame;
        private FontImageSource Recordcolor;
        private Syncfusion.Maui.TabView.SfTabItem vaccineFrame;
        private FontImageSource Vaccinecolor;
        private StackLayout NewVaccineUI;
        private HybridWebView webview;
        private Fendavo.Mobile.Components.BottomNavigationBar.BottomNavigationBar BNB;
        private FloatingActionButton RecordAddButton;
        private FloatingActionButton VaccineAddButton;

        public SelectRecordType() => InitializeComponent();

        /// <summary>
        /// Calls ProvideValue on a TranslationExtension with a null service provider and returns
        /// the binding, which callers attach with SetBinding in place of fixed text.
        /// </summary>
        private static BindingBase Translate(string key) =>
            ((Microsoft.Maui.Controls.Xaml.IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);

        /// <summary>
        /// Checks page resources first, then falls back to application resources; the application
        /// indexer throws KeyNotFoundException when the key is absent there too.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Children of root are added in drawing order, so the loading overlay, added after the
        /// tabs, covers them while Loading is true.
        /// </summary>
        private void InitializeComponent()
        {
            var brandColor = Color.FromArgb("#42BFB5");
            var textGray = Color.FromArgb("#4E4E4E");

            MRPage = this;
            StyleId = "MRPage";
            SetValue(iOSPage.UseSafeAreaProperty, true);
            SetValue(iOSPage.PrefersStatusBarHiddenProperty, StatusBarHiddenMode.True);
            SetBinding(CustomPageNew.TitleTextProperty, Translate("Records"));
            BackgroundColor = brandColor;
            Shell.SetNavBarIsVisible(this, false);
            this.SetBinding(CustomPageNew.ShowNavigationBarProperty, "IsShowNavigationBarVisible");

            // Title bar
            var titleView = new HorizontalStackLayout
            {
                HorizontalOptions = LayoutOptions.Fill,
                Padding = new Thickness(0),
                Margin = new Thickness(0),
                VerticalOptions = LayoutOptions.Fill,
                BackgroundColor = brandColor
            };
            var backButton = new Button
            {
                ImageSource = ImageSource.FromFile("back.png"),
                BackgroundColor = brandColor
            };
            backButton.Clicked += BackButtonPressed;
            titleView.Children.Add(backButton);

            var titleLabel = new Label
            {
                BackgroundColor = brandColor,
                TextColor = Colors.White,
                Padding = new Thickness(0, 17, 0, 0),
                FontSize = 17,
                FontAttributes = FontAttributes.Bold
            };
            titleLabel.SetBinding(Label.TextProperty, Translate("Records"));
            titleView.Children.Add(titleLabel);

            recordsToolAction = new Button
            {
                StyleId = "recordsToolAction",
                Margin = new Thickness(160, 0, 0, 0),
                TextColor = Colors.White,
                HeightRequest = 50,
                WidthRequest = 100,
                BackgroundColor = brandColor,
                HorizontalOptions = LayoutOptions.End
            };
            recordsToolAction.FontSize = Device.GetNamedSize(NamedSize.Medium, recordsToolAction.GetType());
            titleView.Children.Add(recordsToolAction);
            NavigationPage.SetTitleView(this, titleView);

            // Root layout
            var root = new AbsoluteLayout
            {
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var rootTap = new TapGestureRecognizer();
            rootTap.Tapped += TapGestureRecognizer_Tapped_1;
            root.GestureRecognizers.Add(rootTap);

            bgLayout = new PancakeView
            {
                StyleId = "bgLayout",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            bgLayout.SetBinding(VisualElement.IsVisibleProperty, "IsBackGroundVailable");
            AbsoluteLayout.SetLayoutFlags(bgLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(bgLayout, new Rect(1, 1, 1, 1));
            root.Children.Add(bgLayout);

            // Storage location selection
            var storageLayout = new StackLayout
            {
                Margin = new Thickness(30, 50, 30, 50),
                BackgroundColor = Colors.White,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            AbsoluteLayout.SetLayoutBounds(storageLayout, new Rect(1, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(storageLayout, AbsoluteLayoutFlags.All);
            storageLayout.SetBinding(VisualElement.IsVisibleProperty, "IsStorageLocationView");

            var storageTitle = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = textGray
            };
            storageTitle.SetBinding(Label.TextProperty, Translate("SetUpYourStorageLocation"));
            storageLayout.Children.Add(storageTitle);

            var storageImageLayout = new StackLayout
            {
                Padding = new Thickness(0, 60, 0, 60),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            storageImageLayout.Children.Add(new Image
            {
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("recordscloudsetup.png"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            storageLayout.Children.Add(storageImageLayout);

            var locationLayout = new StackLayout
            {
                Padding = new Thickness(0, 0, 0, 10),
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var locationInputLayout = new Syncfusion.Maui.Core.SfTextInputLayout
            {
                WidthRequest = 300,
                HeightRequest = 60
            };
            locationInputLayout.Style = (Style)FindStaticResource("MainEntryBoxStyle");

            location = new Syncfusion.Maui.Inputs.SfComboBox { StyleId = "location" };
            location.SetBinding(Syncfusion.Maui.Inputs.DropDownControls.DropDownListBase.ItemsSourceProperty, "Location");
            location.IsEnabled = true;
            location.SetValue(Syncfusion.Maui.Core.SfDropdownEntry.TextColorProperty, Colors.Black);
            location.SetValue(Syncfusion.Maui.Inputs.DropDownControls.DropDownListBase.TextMemberPathProperty, "Place");
            location.SetValue(Syncfusion.Maui.Core.SfDropdownEntry.ClearButtonIconColorProperty, Colors.Transparent);
            location.SetValue(Syncfusion.Maui.Core.SfDropdownEntry.StrokeProperty, Colors.Transparent);
            location.SetValue(Syncfusion.Maui.Inputs.DropDownControls.DropDownListBase.DisplayMemberPathProperty, "Place");
            location.SetValue(Syncfusion.Maui.Inputs.DropDownControls.DropDownListBase.SelectedValuePathProperty, "Place");
            location.SetBinding(Syncfusion.Maui.Inputs.DropDownControls.DropDownListBase.TextProperty, "LocationName");
            location.SetBinding(Syncfusion.Maui.Inputs.DropDownControls.DropDownListBase.SelectedItemProperty, "SelectedLocation");
            location.SelectionChanged += OnSelectionChangedLocation;
            var locationHeight = new OnPlatform<double>();
            locationHeight.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = 50d });
            locationHeight.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = 50d });
            location.HeightRequest = locationHeight;
            locationInputLayout.Content = location;
            locationLayout.Children.Add(locationInputLayout);
            storageLayout.Children.Add(locationLayout);

            var locationDescription = new Label
            {
                Padding = new Thickness(20, 0, 20, 0),
                FontSize = 17,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = textGray
            };
            locationDescription.SetBinding(VisualElement.IsVisibleProperty, "IsDescriptionVisible");
            locationDescription.SetBinding(Label.TextProperty, Translate("SelectGeographicLocation"));
            storageLayout.Children.Add(locationDescription);

            var saveButton = new Button
            {
                Margin = new Thickness(0, 20, 0, 0),
                BackgroundColor = brandColor,
                CornerRadius = 4,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                TextColor = Colors.White
            };
            saveButton.SetBinding(Button.CommandProperty, "OKCommand");
            saveButton.SetBinding(VisualElement.IsVisibleProperty, "IsSaveVisible");
            saveButton.SetBinding(Button.TextProperty, Translate("Save"));
            storageLayout.Children.Add(saveButton);
            root.Children.Add(storageLayout);

            // Records and vaccines tabs
            RecordtabViewLayout = new StackLayout
            {
                StyleId = "RecordtabViewLayout",
                Padding = new Thickness(20),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutBounds(RecordtabViewLayout, new Rect(1, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(RecordtabViewLayout, AbsoluteLayoutFlags.All);
            RecordtabViewLayout.SetBinding(VisualElement.IsVisibleProperty, "IsMedicalCasesView");

            RecordtabView = new Syncfusion.Maui.TabView.SfTabView
            {
                StyleId = "RecordtabView",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                IndicatorBackground = Brush.White
            };
            RecordtabView.SelectionChanged += Handle_SelectionChanged;

            // Records tab
            RecordsFrame = new Syncfusion.Maui.TabView.SfTabItem { StyleId = "RecordsFrame" };
            Recordcolor = new FontImageSource { StyleId = "Recordcolor" };
            Recordcolor.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
            Recordcolor.Glyph = (string)FindStaticResource("IconFolderOutline");
            RecordsFrame.ImageSource = Recordcolor;
            var recordsTap = new TapGestureRecognizer();
            recordsTap.Tapped += TapGestureRecognizer_Tapped;
            RecordsFrame.GestureRecognizers.Add(recordsTap);

            var recordsContent = new AbsoluteLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Fill
            };

            var recordsFeatureLayout = new StackLayout
            {
                Margin = new Thickness(10),
                Padding = new Thickness(10),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutFlags(recordsFeatureLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(recordsFeatureLayout, new Rect(1, 1, 1, 1));
            recordsFeatureLayout.SetBinding(VisualElement.IsVisibleProperty, "IsMedicalRecordsFeatureEnableForUser");

            var recordsAbsolute = new AbsoluteLayout { VerticalOptions = LayoutOptions.FillAndExpand };
            AbsoluteLayout.SetLayoutBounds(recordsAbsolute, new Rect(1, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(recordsAbsolute, AbsoluteLayoutFlags.All);

            var recordsListLayout = new StackLayout
            {
                Padding = new Thickness(0, 0, 0, 40),
                BackgroundColor = Colors.White,
                Spacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutBounds(recordsListLayout, new Rect(1, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(recordsListLayout, AbsoluteLayoutFlags.All);

            var searchGrid = new Grid
            {
                Margin = new Thickness(10, 10),
                RowDefinitions = { new RowDefinition(new GridLength(45)) },
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star),
                    new ColumnDefinition(GridLength.Star)
                }
            };

            var searchBar = new CustomSearchBar
            {
                Margin = new Thickness(0),
                AutomationId = "SearchFriendsSearchBar",
                BackgroundColor = Color.FromArgb("#C5C5C5")
            };
            Grid.SetRow(searchBar, 0);
            Grid.SetColumn(searchBar, 0);
            Grid.SetColumnSpan(searchBar, 3);
            searchBar.SetValue(CustomSearchBar.CornerRadiusProperty, 0f);
            searchBar.SetValue(CustomSearchBar.LineColorProperty, Colors.Transparent);
            searchBar.SetBinding(SearchBar.PlaceholderProperty, Translate("Search"));
            searchBar.SetBinding(SearchBar.SearchCommandProperty, "SearchRecordsCommand");
            searchBar.SetBinding(SearchBar.TextProperty, "SearchString");
            searchBar.SetValue(iOSSearchBar.SearchBarStyleProperty, UISearchBarStyle.Minimal);
            var clearBehavior = new EventToCommandBehavior { EventName = "TextChanged" };
            clearBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ClearCommand");
            clearBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, "SearchString");
            searchBar.Behaviors.Add(clearBehavior);
            searchGrid.Children.Add(searchBar);

            var sortFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                CornerRadius = 5,
                HasShadow = false
            };
            Grid.SetRow(sortFrame, 0);
            Grid.SetColumn(sortFrame, 3);
            var sortTap = new TapGestureRecognizer();
            sortTap.SetBinding(TapGestureRecognizer.CommandProperty, "SortCommandClicked");
            sortFrame.GestureRecognizers.Add(sortTap);
            var sortLabel = new Label
            {
                FontSize = 17,
                BackgroundColor = brandColor,
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            sortLabel.SetBinding(Label.TextProperty, "SortBtnText");
            sortFrame.Content = sortLabel;
            searchGrid.Children.Add(sortFrame);
            recordsListLayout.Children.Add(searchGrid);

            var recordsList = new FlowListView { BackgroundColor = Colors.White };
            recordsList.SetValue(FlowListView.FlowColumnCountProperty, (int?)2);
            recordsList.SetBinding(FlowListView.FlowItemTappedCommandProperty, "ItemTappedCommand");
            recordsList.SetBinding(FlowListView.FlowItemsSourceProperty, "MedicalCases");
            recordsList.HasUnevenRows = false;
            recordsList.SetBinding(VisualElement.IsEnabledProperty, "UserCanAct");
            recordsList.IsPullToRefreshEnabled = false;
            recordsList.SetBinding(ListView.IsRefreshingProperty,
                new Binding("UserCanAct", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));
            recordsList.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            recordsList.RowHeight = 220;
            recordsList.Style = (Style)FindStaticResource("FlowListViewStyle");
            recordsList.VerticalOptions = LayoutOptions.FillAndExpand;
            recordsList.SetValue(FlowListView.FlowColumnTemplateProperty, new DataTemplate(LoadDataTemplate));
            recordsListLayout.Children.Add(recordsList);
            recordsAbsolute.Children.Add(recordsListLayout);

            var selectionActions = new StackLayout
            {
                Padding = new Thickness(0, 10, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            AbsoluteLayout.SetLayoutBounds(selectionActions, new Rect(0.5, 0.93, 1, 0.08));
            AbsoluteLayout.SetLayoutFlags(selectionActions, AbsoluteLayoutFlags.All);
            selectionActions.SetBinding(VisualElement.IsVisibleProperty, "IsSelectedPressed");

            var editFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var editTap = new TapGestureRecognizer();
            editTap.SetBinding(TapGestureRecognizer.CommandProperty, "EditFolderCommand");
            editFrame.GestureRecognizers.Add(editTap);
            var editIcon = new FontImageSource();
            editIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
            editIcon.Glyph = (string)FindStaticResource("IconPencil");
            editIcon.Color = Colors.White;
            editFrame.Content = new Image
            {
                HeightRequest = 25,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 25,
                Source = editIcon
            };
            selectionActions.Children.Add(editFrame);

            var deleteFrame = new Frame
            {
                Padding = new Thickness(0),
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                HasShadow = false,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            var deleteTap = new TapGestureRecognizer();
            deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, "DeleteCommand");
            deleteFrame.GestureRecognizers.Add(deleteTap);
            var deleteIcon = new FontImageSource();
            deleteIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
            deleteIcon.Glyph = (string)FindStaticResource("IconTrash");
            deleteIcon.Color = Colors.White;
            deleteFrame.Content = new Image
            {
                HeightRequest = 20,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 20,
                Source = deleteIcon
            };
            selectionActions.Children.Add(deleteFrame);
            recordsAbsolute.Children.Add(selectionActions);
            recordsFeatureLayout.Children.Add(recordsAbsolute);
            recordsContent.Children.Add(recordsFeatureLayout);

            // Locked feature prompt
            var lockedLayout = new PancakeView
            {
                Margin = new Thickness(0, 0, 0, 60),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            lockedLayout.SetBinding(VisualElement.IsVisibleProperty,
                new Binding("IsMedicalRecordsFeatureEnableForUser", converter: (IValueConverter)FindStaticResource("InverseBoolConverter")));
            AbsoluteLayout.SetLayoutFlags(lockedLayout, AbsoluteLayoutFlags.All);
            AbsoluteLayout.SetLayoutBounds(lockedLayout, new Rect(1, 1, 1, 1));

            var lockedStack = new StackLayout
            {
                Padding = new Thickness(20),
                Spacing = 15
            };
            var lockedTitle = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            lockedTitle.SetBinding(Label.TextProperty, Translate("DashboardRecordsMedicalRecordsTrigger"));
            lockedTitle.TextColor = (Color)FindStaticResource("TextDefaultColor");
            lockedStack.Children.Add(lockedTitle);

            var lockedImageLayout = new StackLayout { Padding = new Thickness(0, 15, 0, 0) };
            lockedImageLayout.Children.Add(new Image { Source = ImageSource.FromFile("subscriptionrecords.png") });
            lockedStack.Children.Add(lockedImageLayout);

            var lockedTextLayout = new StackLayout { Padding = new Thickness(25) };
            var lockedText = new Label
            {
                FontSize = 17,
                HorizontalTextAlignment = TextAlignment.Center
            };
            lockedText.SetBinding(Label.TextProperty, Translate("LockedScreenRecords"));
            lockedText.TextColor = (Color)FindStaticResource("TextDefaultColor");
            lockedTextLayout.Children.Add(lockedText);
            lockedStack.Children.Add(lockedTextLayout);

            var upgradeButton = new Button
            {
                BackgroundColor = Colors.White,
                BorderColor = (Color)FindStaticResource("PrimaryColor"),
                BorderWidth = 1,
                FontAttributes = FontAttributes.Bold,
                FontSize = 17,
                HeightRequest = 48,
                TextColor = (Color)FindStaticResource("PrimaryColor"),
                VerticalOptions = LayoutOptions.EndAndExpand,
                WidthRequest = 320
            };
            upgradeButton.SetBinding(Button.TextProperty, Translate("LockedScreenButtonUpgrade"));
            upgradeButton.SetBinding(Button.CommandProperty, "SubscriptionCommand");
            lockedStack.Children.Add(upgradeButton);

            lockedLayout.Content = new ScrollView { Content = lockedStack };
            recordsContent.Children.Add(lockedLayout);
            RecordsFrame.Content = recordsContent;
            RecordtabView.Items.Add(RecordsFrame);

            // Vaccines tab
            vaccineFrame = new Syncfusion.Maui.TabView.SfTabItem { StyleId = "vaccineFrame" };
            Vaccinecolor = new FontImageSource { StyleId = "Vaccinecolor" };
            Vaccinecolor.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");
            Vaccinecolor.Glyph = (string)FindStaticResource("IconVaccineSyringe");
            vaccineFrame.ImageSource = Vaccinecolor;

            var vaccineLayout = new StackLayout
            {
                Margin = new Thickness(10),
                Padding = new Thickness(5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            var vaccineTap = new TapGestureRecognizer();
            vaccineTap.Tapped += TapGestureRecognizer_Tapped;
            vaccineFrame.GestureRecognizers.Add(vaccineTap);

            var vaccineAbsolute = new AbsoluteLayout { VerticalOptions = LayoutOptions.FillAndExpand };

            NewVaccineUI = new StackLayout
            {
                StyleId = "NewVaccineUI",
                Padding = new Thickness(0, 0, 0, 55),
                BackgroundColor = Colors.White,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            AbsoluteLayout.SetLayoutBounds(NewVaccineUI, new Rect(1, 1, 1, 1));
            AbsoluteLayout.SetLayoutFlags(NewVaccineUI, AbsoluteLayoutFlags.All);

            webview = new HybridWebView
            {
                StyleId = "webview",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            webview.Navigating += WebView_Navigating;
            webview.SetBinding(WebView.SourceProperty, "WebViewURL");
            webview.SetBinding(HybridWebView.UriProperty, "WebViewURL");
            NewVaccineUI.Children.Add(webview);
            vaccineAbsolute.Children.Add(NewVaccineUI);
            vaccineLayout.Children.Add(vaccineAbsolute);
            vaccineFrame.Content = vaccineLayout;
            RecordtabView.Items.Add(vaccineFrame);

            RecordtabViewLayout.Children.Add(RecordtabView);
            root.Children.Add(RecordtabViewLayout);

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
            root.Children.Add(loadingLayout);

            BNB = new Fendavo.Mobile.Components.BottomNavigationBar.BottomNavigationBar { StyleId = "BNB" };
            root.Children.Add(BNB);

            RecordAddButton = new FloatingActionButton { StyleId = "RecordAddButton" };
            RecordAddButton.SetBinding(FloatingActionButton.CommandProperty, "AddCommand");
            RecordAddButton.SetValue(FloatingActionButton.ImageProperty, "paddrecord.png");
            RecordAddButton.SetBinding(VisualElement.IsEnabledProperty, "IsMedicalRecordsFeatureEnableForUser");
            root.Children.Add(RecordAddButton);

            VaccineAddButton = new FloatingActionButton { StyleId = "VaccineAddButton" };
            VaccineAddButton.SetBinding(FloatingActionButton.CommandProperty, "AddVaccineCommand");
            VaccineAddButton.SetValue(FloatingActionButton.ImageProperty, "paddvaccine.png");
            root.Children.Add(VaccineAddButton);

            Content = root;
        }
    }
}
