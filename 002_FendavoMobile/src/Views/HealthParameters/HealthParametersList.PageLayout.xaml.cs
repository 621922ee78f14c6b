/*
 * Builds the health-parameter list page in code: a two-tab view for vital signs and dental, with
 * search bars and lists that bind to view-model properties and commands by name, under a
 * translucent loading overlay bound to "Loading". The dental tab holds two alternative panels
 * switched by IsDentalVisible and its inverse. The locked panel shows the dental list above a paid
 * list covered by an upgrade notice. Helpers supply search bars, translated bindings and app
 * resources.
 */
using Syncfusion.Maui.TabView;
using Syncfusion.Maui.ListView;
using Fendavo.Mobile.Components;
using Fendavo.Mobile.Converters;
using PhoneNumbers;
using Mopups.Services;
using System;
using ZXing;
using banditoth.MAUI.Multilanguage;
using Prism.Behaviors;
using Microsoft.Maui.Layouts;


namespace Fendavo.Mobile.Views.HealthParameters;

public partial class HealthParametersList : CustomPageNew
{
    private HealthParametersList HPPage;
    private ToolbarItem ToolbarItems1;
    private SfTabView tabView;
    private SfTabItem VitalSignFrame;
    private SfListView allParameters;
    private SfTabItem DentalFrame;
    private SfListView allDentalParams;
    private SfListView dentalAllParams;

    /// <summary>
    /// Busy is bound to the inverse of UserCanAct, so the page reports busy while actions are
    /// blocked.
    /// </summary>
    private void InitializeComponent()
    {
        HPPage = this;
        SetBinding(CustomPageNew.TitleTextProperty, Translate("List"));
        var inverseBoolConverter = (IValueConverter)GetResource("InverseBoolConverter");
        SetBinding(IsBusyProperty, new Binding("UserCanAct", converter: inverseBoolConverter));

        var toolbarIcon = new FontImageSource
        {
            Size = 18,
            Glyph = (string)GetResource("IconSave"),
            Color = new OnPlatform<Color>
            {
                Platforms =
                {
                    new On
                    {
                        Platform = new List<string> { "iOS" },
                        Value = Color.FromArgb("#ffffff")
                    }
                }
            }
        };
        toolbarIcon.SetDynamicResource(FontImageSource.FontFamilyProperty, "FontIcons");

        ToolbarItems1 = new ToolbarItem
        {
            AutomationId = "DoneButton",
            IconImageSource = toolbarIcon
        };
        ToolbarItems1.SetBinding(MenuItem.CommandProperty, "SubmitCommand");
        ToolbarItems.Add(ToolbarItems1);

        tabView = new SfTabView
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            IndicatorBackground = new SolidColorBrush(Color.FromArgb("#43BFB5"))
        };
        Shell.SetTabBarTitleColor(tabView, Colors.White);
        tabView.SelectionChanged += Index_Changed;

        // Vital signs tab
        var vitalSignSearchArea = new StackLayout { BackgroundColor = Colors.White, Spacing = 0 };
        vitalSignSearchArea.Children.Add(CreateSearchBar("SearchHealthConditionsCommand", "SearchString"));

        allParameters = new SfListView
        {
            Margin = new Thickness(20, 20, 0, 0),
            AutomationId = "HealthConditionsListView",
            VerticalOptions = LayoutOptions.FillAndExpand,
            SelectionBackground = Brush.Transparent,
            SelectionMode = Syncfusion.Maui.ListView.SelectionMode.SingleDeselect
        };
        allParameters.SetBinding(VisualElement.IsEnabledProperty, "UserCanAct");
        allParameters.ItemTemplate = CreateParameterItemTemplate();
        allParameters.SetBinding(SfListView.ItemsSourceProperty, "AllHealthParametersSearchList");
        allParameters.SetBinding(SfListView.SelectionChangedCommandProperty, "ItemTappedCommand");
        allParameters.SetBinding(SfListView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: allParameters));
        allParameters.SetBinding(SfListView.SelectedItemProperty, "SelectedItemAll", BindingMode.TwoWay);

        var vitalSignContent = new StackLayout { VerticalOptions = LayoutOptions.FillAndExpand };
        vitalSignContent.Children.Add(vitalSignSearchArea);
        vitalSignContent.Children.Add(allParameters);

        VitalSignFrame = new SfTabItem
        {
            BackgroundColor = Color.FromArgb("#F6F6F6"),
            Content = vitalSignContent
        };
        VitalSignFrame.SetBinding(SfTabItem.HeaderProperty, Translate("VitalSigns"));
        var vitalSignTap = new TapGestureRecognizer();
        vitalSignTap.Tapped += TapGestureRecognizer_Tapped;
        VitalSignFrame.GestureRecognizers.Add(vitalSignTap);
        tabView.Items.Add(VitalSignFrame);

        // Dental tab, shown when dental parameters are available
        var dentalSearchArea = new StackLayout { BackgroundColor = Colors.White, Spacing = 0 };
        dentalSearchArea.Children.Add(CreateSearchBar("SearchDentalConditionsCommand", "DentalSearchString"));

        allDentalParams = new SfListView
        {
            Margin = new Thickness(20, 20, 0, 0),
            AutomationId = "HealthConditionsListView",
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.FillAndExpand,
            SelectionMode = Syncfusion.Maui.ListView.SelectionMode.SingleDeselect,
            SelectionBackground = Brush.Transparent
        };
        allDentalParams.ItemTemplate = CreateParameterItemTemplate();
        allDentalParams.SetBinding(SfListView.ItemsSourceProperty, "AllDentalParametersSearchList");
        allDentalParams.SetBinding(SfListView.SelectionChangedCommandProperty, "DentalItemTappedCommand");
        allDentalParams.SetBinding(SfListView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: allDentalParams));
        allDentalParams.SetBinding(SfListView.SelectedItemProperty, "SelectedItemDental", BindingMode.TwoWay);

        var dentalContent = new StackLayout { VerticalOptions = LayoutOptions.Center };
        dentalContent.SetBinding(VisualElement.IsVisibleProperty, "IsDentalVisible");
        dentalContent.Children.Add(dentalSearchArea);
        dentalContent.Children.Add(allDentalParams);

        // Dental tab, shown with the locked paid parameters
        var lockedSearchArea = new StackLayout { BackgroundColor = Colors.White, Spacing = 0 };
        lockedSearchArea.Children.Add(CreateSearchBar("SearchDentalConditionsCommand", "DentalSearchString"));

        dentalAllParams = new SfListView
        {
            Margin = new Thickness(20, 20, 0, 0),
            AutomationId = "HealthConditionsListView",
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.FillAndExpand,
            SelectionBackground = Brush.Transparent,
            SelectionMode = Syncfusion.Maui.ListView.SelectionMode.SingleDeselect
        };
        dentalAllParams.ItemTemplate = CreateParameterItemTemplate();
        dentalAllParams.SetBinding(SfListView.ItemsSourceProperty, "AllDentalParametersSearchList");
        dentalAllParams.SetBinding(SfListView.SelectionChangedCommandProperty, "DentalItemTappedCommand");
        dentalAllParams.SetBinding(SfListView.SelectionChangedCommandParameterProperty, new Binding("SelectedItem", source: dentalAllParams));
        dentalAllParams.SetBinding(SfListView.SelectedItemProperty, "SelectedItemDental", BindingMode.TwoWay);

        var dentalListArea = new StackLayout();
        dentalListArea.Children.Add(dentalAllParams);

        var paidParameters = new SfListView
        {
            Margin = new Thickness(20, 20, 0, 0),
            AutomationId = "HealthConditionsListView",
            BackgroundColor = Colors.White,
            VerticalOptions = LayoutOptions.FillAndExpand,
            SelectionBackground = Brush.Transparent
        };
        paidParameters.ItemTemplate = CreateParameterItemTemplate();
        paidParameters.SetBinding(SfListView.ItemsSourceProperty, "PaidParameterList");

        var lockOverlay = new StackLayout
        {
            BackgroundColor = Colors.White,
            Opacity = 0.8,
            HeightRequest = 900,
            Padding = new Thickness(0, 150, 0, 0)
        };
        AbsoluteLayout.SetLayoutBounds(lockOverlay, new Rect(0.5, 0, 1, 2.5));
        AbsoluteLayout.SetLayoutFlags(lockOverlay, AbsoluteLayoutFlags.All);
        lockOverlay.Children.Add(new Image
        {
            BackgroundColor = Colors.White,
            HeightRequest = 50,
            HorizontalOptions = LayoutOptions.Center,
            Source = ImageSource.FromFile("lock.png"),
            VerticalOptions = LayoutOptions.Center
        });
        lockOverlay.Children.Add(new Label
        {
            FontFamily = "Roboto, Regular",
            FontSize = 14,
            TextColor = Color.FromArgb("#888888"),
            HorizontalOptions = LayoutOptions.Center,
            Style = (Style)GetResource("LabelMediumStyle"),
            Text = "Upgrade your subscription to unlock",
            VerticalOptions = LayoutOptions.Center
        });

        var paidArea = new AbsoluteLayout();
        paidArea.Children.Add(paidParameters);
        paidArea.Children.Add(lockOverlay);

        var paidContainer = new StackLayout();
        paidContainer.Children.Add(paidArea);

        var lockedDentalContent = new StackLayout
        {
            VerticalOptions = LayoutOptions.Start,
            HeightRequest = 450,
            Orientation = StackOrientation.Vertical
        };
        lockedDentalContent.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsDentalVisible", converter: (IValueConverter)GetResource("InverseBoolConverter")));
        lockedDentalContent.Children.Add(lockedSearchArea);
        lockedDentalContent.Children.Add(dentalListArea);
        lockedDentalContent.Children.Add(paidContainer);

        var dentalTabContent = new StackLayout { Orientation = StackOrientation.Vertical };
        dentalTabContent.Children.Add(dentalContent);
        dentalTabContent.Children.Add(lockedDentalContent);

        DentalFrame = new SfTabItem { Content = dentalTabContent };
        DentalFrame.SetBinding(SfTabItem.HeaderProperty, Translate("Dental"));
        var dentalTap = new TapGestureRecognizer();
        dentalTap.Tapped += TapGestureRecognizer_Tapped;
        DentalFrame.GestureRecognizers.Add(dentalTap);
        tabView.Items.Add(DentalFrame);

        var pageContent = new StackLayout
        {
            Padding = new Thickness(20, 10, 20, 10),
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        AbsoluteLayout.SetLayoutBounds(pageContent, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(pageContent, AbsoluteLayoutFlags.All);
        pageContent.Children.Add(tabView);

        // Loading overlay
        var loadingOverlay = new StackLayout
        {
            BackgroundColor = Colors.LightGray,
            Opacity = 0.8,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        AbsoluteLayout.SetLayoutBounds(loadingOverlay, new Rect(1, 1, 1, 1));
        AbsoluteLayout.SetLayoutFlags(loadingOverlay, AbsoluteLayoutFlags.All);
        loadingOverlay.SetBinding(VisualElement.IsVisibleProperty, "Loading");
        loadingOverlay.Children.Add(new ActivityIndicator
        {
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            IsEnabled = true,
            IsRunning = true,
            IsVisible = true,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Color = Color.FromArgb("#43BFB5")
        });

        var rootLayout = new AbsoluteLayout
        {
            BackgroundColor = Colors.White,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.FillAndExpand
        };
        rootLayout.Children.Add(pageContent);
        rootLayout.Children.Add(loadingOverlay);

        Content = rootLayout;
    }

    /// <summary>
    /// The text path is also ClearCommand's parameter, so each text change passes the bound search
    /// text to ClearCommand.
    /// </summary>
    private static CustomSearchBar CreateSearchBar(string searchCommandPath, string searchTextPath)
    {
        var searchBar = new CustomSearchBar
        {
            Margin = new Thickness(20, 9, 19, 12),
            AutomationId = "SearchHealthConditionsSearchBar",
            BackgroundColor = Colors.White,
            FontSize = 14,
            HeightRequest = 42,
            Style = (Style)GetResource("customSearchBarStyle"),
            TextColor = Color.FromArgb("#999999")
        };
        searchBar.SetBinding(SearchBar.PlaceholderProperty, Translate("Search"));
        searchBar.SetBinding(SearchBar.SearchCommandProperty, searchCommandPath);
        searchBar.SetBinding(SearchBar.TextProperty, searchTextPath);
        searchBar.SetValue(
            Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.SearchBar.SearchBarStyleProperty,
            Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.UISearchBarStyle.Minimal);

        var clearBehavior = new EventToCommandBehavior { EventName = "TextChanged" };
        clearBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ClearCommand");
        clearBehavior.SetBinding(EventToCommandBehavior.CommandParameterProperty, searchTextPath);
        searchBar.Behaviors.Add(clearBehavior);

        return searchBar;
    }

    private static BindingBase Translate(string key)
    {
        // Evaluates the translation extension directly, with no service provider, to turn a key
        // into a binding.
        return ((Microsoft.Maui.Controls.Xaml.IMarkupExtension<BindingBase>)new TranslationExtension { Key = key }).ProvideValue(null);
    }

    private static object GetResource(string key)
    {
        // A key missing from the application resources makes the indexer throw.
        return Application.Current.Resources[key];
    }
}
