/*
 * Provides a page base whose XAML child content goes into PageBody instead of Content, so a
 * derived page supplies only its body while the navigation bar stays in place. When PageBody
 * changes, the OnPropertyChanged override rebuilds the layout. It trims the container to its first
 * child, appends the new body, makes the container the page's Content, and passes the left and
 * right toolbar lists to the navigation bar. On appearing, a ViewModelBase binding context is told
 * to run its page-appearing work.
 */
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Fendavo.Mobile.Components;

[XamlCompilation(XamlCompilationOptions.Compile)]
[ContentProperty(nameof(PageBody))]
public partial class CustomPage : ContentPage, INotifyPropertyChanged
{
    #region ShowNavigationBar Property
    public static readonly BindableProperty ShowNavigationBarProperty =
        BindableProperty.Create(
            nameof(ShowNavigationBar),
            typeof(bool),
            typeof(CustomPage),
            defaultValue: true,
            defaultBindingMode: BindingMode.TwoWay);

    /// <summary>
    /// The setter writes only when the value differs. SetValue already raises a change
    /// notification, and the OnPropertyChanged() call after it raises this property's name again.
    /// </summary>
    public bool ShowNavigationBar
    {
        get => (bool)GetValue(ShowNavigationBarProperty);
        set
        {
            if (ShowNavigationBar != value)
            {
                SetValue(ShowNavigationBarProperty, value);
                OnPropertyChanged();
            }
        }
    }
    #endregion ShowNavigationBarProperty

    #region TitleText Property
    public static readonly BindableProperty TitleTextProperty =
        BindableProperty.Create(
            nameof(TitleText),
            typeof(string),
            typeof(CustomPage),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

    public string TitleText
    {
        get => (string)GetValue(TitleTextProperty);
        set
        {
            // Ordinal comparison treats "Home" and "home" as different, so a change in case alone
            // still updates the title.
            if (!string.Equals(TitleText, value, StringComparison.Ordinal))
            {
                SetValue(TitleTextProperty, value);
                OnPropertyChanged();
            }
        }
    }
    #endregion TitleText Property

    #region PageBody Property
    public static readonly BindableProperty PageBodyProperty =
        BindableProperty.Create(
            nameof(PageBody),
            typeof(View),
            typeof(CustomPage),
            defaultValue: null,
            defaultBindingMode: BindingMode.TwoWay);

    public View PageBody
    {
        get => (View)GetValue(PageBodyProperty);
        set
        {
            if (!Equals(PageBody, value))
            {
                SetValue(PageBodyProperty, value);
                OnPropertyChanged();
            }
        }
    }
    #endregion PageBody Property

    #region ToolbarItems

    /// <summary>
    /// This field is static, and each page that leaves it unset gets its own default list.
    /// </summary>
    public static readonly BindableProperty LeftToolbarItemsProperty = BindableProperty.Create(
        nameof(LeftToolbarItems),
        typeof(List<CustomToolbarItem>),
        typeof(CustomPage),
        defaultValueCreator: _ => new List<CustomToolbarItem>(),
        defaultBindingMode: BindingMode.TwoWay);

    public List<CustomToolbarItem> LeftToolbarItems
    {
        get => (List<CustomToolbarItem>)GetValue(LeftToolbarItemsProperty);
        set
        {
            // List<T> does not override Equals, so this is a reference check. Adding items to the
            // current list is not seen as a change; only assigning a new list instance is.
            if (!Equals(LeftToolbarItems, value))
            {
                SetValue(LeftToolbarItemsProperty, value);
                OnPropertyChanged();
            }
        }
    }

    public static readonly BindableProperty RightToolbarItemsProperty = BindableProperty.Create(
        nameof(RightToolbarItems),
        typeof(List<CustomToolbarItem>),
        typeof(CustomPage),
        defaultValueCreator: _ => new List<CustomToolbarItem>(),
        defaultBindingMode: BindingMode.TwoWay);

    public List<CustomToolbarItem> RightToolbarItems
    {
        get => (List<CustomToolbarItem>)GetValue(RightToolbarItemsProperty);
        set
        {
            if (!Equals(RightToolbarItems, value))
            {
                SetValue(RightToolbarItemsProperty, value);
                OnPropertyChanged();
            }
        }
    }

    public static readonly BindableProperty ShowBackButtonProperty =
        BindableProperty.Create(
            nameof(ShowBackButton),
            typeof(bool),
            typeof(CustomNavigationBar),
            defaultValue: true,
            defaultBindingMode: BindingMode.OneWay);

    public bool ShowBackButton
    {
        get => (bool)GetValue(ShowBackButtonProperty);
        set
        {
            if (ShowBackButton != value)
            {
                SetValue(ShowBackButtonProperty, value);
                OnPropertyChanged();
            }
        }
    }

    #endregion ToolbarItems

    public CustomPage()
    {
        InitializeComponent();
    }

    private void UpdateNavigationBar()
    {
        // The toolbar lists reach the bar only when this runs. In this code that happens when a
        // body is attached, so later list changes appear on the next PageBody change.
        thisCustomPageNavBar.UpdateToolbarItems(LeftToolbarItems, RightToolbarItems);
    }

    /// <summary>
    /// This runs both for notifications from SetValue and for the setters' own calls. A PageBody
    /// assignment through the CLR setter can therefore reach UpdatePageContent twice, and its
    /// clearing loop keeps the result at a single body.
    /// </summary>
    protected override void OnPropertyChanged([CallerMemberName] string propertyName = null!)
    {
        base.OnPropertyChanged(propertyName);

        if (propertyName == PageBodyProperty.PropertyName)
        {
            UpdatePageContent();
        }
    }

    private void UpdatePageContent()
    {
        // Remove the previous page body, keeping the navigation bar
        while (customFendavoPageContent.Children.Count > 1)
        {
            // Removing from the end keeps index 0, the navigation bar. With children [bar,
            // oldBody], one pass leaves [bar].
            customFendavoPageContent.Children.RemoveAt(customFendavoPageContent.Children.Count - 1);
        }

        // Add new page body only if it's not null and not the container itself
        if (PageBody != null && PageBody != customFendavoPageContent)
        {
            customFendavoPageContent.Children.Add(PageBody);
            // Content and the toolbar are updated only when a body exists. Setting PageBody to
            // null removes the old body but leaves both untouched.
            this.Content = customFendavoPageContent;
            UpdateNavigationBar();
        }
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();

        // Only a ViewModelBase context is notified; a null or other BindingContext is skipped.
        // Because the method is async void, the page does not wait for this work to finish.
        if (BindingContext is ViewModelBase viewModel)
        {
            await viewModel.OnPageAppearing();
        }
    }
}
