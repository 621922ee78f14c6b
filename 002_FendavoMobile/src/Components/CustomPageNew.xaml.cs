/*
 * Hosts a content page with a title, back-button and navigation-bar flags, a page style and a
 * single toolbar item, all exposed as bindable properties that feed an inner page element named
 * thisCustomContentPage. The constructor builds the visual tree, resolves the navigation service
 * from the app container and copies the current toolbar item into the inner page; later toolbar
 * changes reach it through the property callback. On appearing it forwards to a ViewModelBase
 * binding context, and the back button walks the modal and navigation stacks to pick what to pop,
 * falling back to an absolute navigation.
 */
using Fendavo.Mobile.Extensions;
using Fendavo.Mobile.ViewModels;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Messaging;
using CommunityToolkit.Mvvm.Messaging.Messages;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.PlatformConfiguration;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Layouts;
using Prism.Navigation;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace Fendavo.Mobile.Components;

public partial class CustomPageNew : ContentPage, INotifyPropertyChanged
{
    private INavigationService navigationService;

    public INavigationService _navigationService
    {
        get => navigationService;
        // The equality check keeps a reassignment of the same instance from raising a change
        // notification.
        private set
        {
            if (Equals(navigationService, value))
            {
                return;
            }
            navigationService = value;
            OnPropertyChanged(nameof(_navigationService));
        }
    }

    public static BindableProperty TitleTextProperty =
         BindableProperty.Create("TitleText", typeof(string), typeof(CustomPageNew), string.Empty);

    public string TitleText
    {
        get => (string)GetValue(TitleTextProperty);
        set
        {
            // Ordinal comparison means a value that differs only in case still counts as a change
            // and is written.
            if (string.Equals(TitleText, value, StringComparison.Ordinal))
            {
                return;
            }
            SetValue(TitleTextProperty, value);
            OnPropertyChanged(nameof(TitleText));
        }
    }

    /// <summary>
    /// Defaults to true, so the back button shows unless a page turns it off.
    /// </summary>
    public static BindableProperty ShowBackButtonProperty =
         BindableProperty.Create("ShowBackButton", typeof(bool), typeof(CustomPageNew), true, BindingMode.TwoWay);

    public bool ShowBackButton
    {
        get => (bool)GetValue(ShowBackButtonProperty);
        set
        {
            if (ShowBackButton == value)
            {
                return;
            }
            SetValue(ShowBackButtonProperty, value);
            OnPropertyChanged(nameof(ShowBackButton));
        }
    }

    public static BindableProperty ShowNavigationBarProperty =
        BindableProperty.Create("ShowNavigationBar", typeof(bool), typeof(CustomPageNew), true);

    public bool ShowNavigationBar
    {
        get => (bool)GetValue(ShowNavigationBarProperty);
        set
        {
            if (ShowNavigationBar == value)
            {
                return;
            }
            SetValue(ShowNavigationBarProperty, value);
            OnPropertyChanged(nameof(ShowNavigationBar));
        }
    }

    /// <summary>
    /// Same as ShowBackButton.
    /// </summary>
    public bool BackButtonVisible
    {
        get => ShowBackButton;
        set => ShowBackButton = value;
    }

    /// <summary>
    /// A style for the page itself, e.g. {DynamicResource FormsPageBackground}.
    /// </summary>
    public static BindableProperty PageStyleProperty =
        BindableProperty.Create("PageStyle", typeof(Style), typeof(CustomPageNew), null,
            propertyChanged: (bindable, oldValue, newValue) => ((CustomPageNew)bindable).Style = (Style)newValue);

    public Style PageStyle
    {
        get => (Style)GetValue(PageStyleProperty);
        set => SetValue(PageStyleProperty, value);
    }

    /// <summary>
    /// The default value creator gives every page its own new ToolbarItem, so the constructor never
    /// adds a null item.
    /// </summary>
    public static readonly BindableProperty ToolbarItems1Property = BindableProperty.Create(nameof(ToolbarItems1), typeof(ToolbarItem), typeof(CustomPageNew), null,
        propertyChanged: OnToolbarItemsChanged, defaultValueCreator: _ => new ToolbarItem());

    private static void OnToolbarItemsChanged(BindableObject bindable, object oldValue, object newValue)
    {
        // Skips the update while the inner page does not exist yet; the constructor then copies
        // the value itself.
        if (bindable is CustomPageNew page && page.thisCustomContentPage != null)
        {
            page.thisCustomContentPage.ToolbarItems.Clear();
            // A null value leaves the inner toolbar empty, because the items were already cleared.
            if (newValue is ToolbarItem item)
            {
                page.thisCustomContentPage.ToolbarItems.Add(item);
            }
        }
    }

    public ToolbarItem ToolbarItems1
    {
        get => (ToolbarItem)GetValue(ToolbarItems1Property);
        set
        {
            if (Equals(ToolbarItems1, value))
            {
                return;
            }
            SetValue(ToolbarItems1Property, value);
            OnPropertyChanged(nameof(ToolbarItems1));
        }
    }

    /// <summary>
    /// A messenger payload carrying one Color value.
    /// </summary>
    public class ColorChangedMessage : ValueChangedMessage<Color>
    {
        public ColorChangedMessage(Color color) : base(color)
        {
        }
    }

    public CustomPageNew()
    {
        // ToolbarItems1 is read after InitializeComponent; values set later are applied by the
        // property's change callback.
        InitializeComponent();
        _navigationService = App.RetrieveService<INavigationService>();

        // Clearing first keeps the inner toolbar at exactly one item.
        thisCustomContentPage.ToolbarItems.Clear();
        thisCustomContentPage.ToolbarItems.Add(ToolbarItems1);

        Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(On<iOS>(), true);
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        // Only view models deriving from ViewModelBase get the appearing hook, and it is awaited
        // before the status-bar call.
        if (BindingContext is ViewModelBase viewModel)
        {
            await viewModel.OnPageAppearing();
        }


        iosStatusBarHide();
    }

    private async void BackButtonPressed(object sender, EventArgs e)
    {
        // Looks for the first modal page that is a NavigationPage, and separately for the first
        // page of this page's own stack.
        var rootNav = Navigation?.ModalStack?.FirstOrDefault(x => x is NavigationPage);
        var rootPage = Navigation?.NavigationStack?.FirstOrDefault();

        // With a modal NavigationPage holding 3 pages, this pops one inside it and leaves the
        // modal open.
        if (rootNav != null && rootNav.Navigation.NavigationStack.Count > 1)
        {
            await rootNav.Navigation.PopAsync();
        }
        else if (rootNav?.Navigation?.NavigationStack?.Count == 1 && rootNav?.Navigation?.NavigationStack?.LastOrDefault() == this.ParentPage())
        {
            await Navigation.PopModalAsync();
        }
        else if (rootNav?.Navigation?.NavigationStack?.Count > 0)
        {
            await Navigation.PopAsync();
        }
        else if (rootPage != null && rootPage.Navigation.NavigationStack.Count > 1)
        {
            await rootPage.Navigation.PopAsync();
        }
        else
        {
            // With nothing left to pop, the app navigates to an absolute path.
            await _navigationService.NavigateAsync("myapp:///NavigationPage/LoadingPage/Dashboard");
        }
    }

    public void iosStatusBarHide()
    {
    }
}
