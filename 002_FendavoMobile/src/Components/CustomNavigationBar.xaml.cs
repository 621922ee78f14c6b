/*
 * Provides a reusable header view with a title, an optional back button and caller-supplied left
 * and right toolbar items. Three bindable properties hold the title, the back-button visibility
 * and the back-navigation parameters. Their setters skip equal values before storing a value and
 * raising change notification. Callers pass toolbar item lists to UpdateToolbarItems, which
 * empties both button containers on the main thread and rebuilds them, placing the back button
 * first on the left. The back button picks which stack to pop by inspecting the modal and
 * navigation stacks, and falls back to an absolute Prism route when no case matches.
 */
using System.ComponentModel;
using Fendavo.Mobile.Extensions;
using Fendavo.Mobile.Helper;
using Prism.Navigation;
using static Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.NavigationPage;

namespace Fendavo.Mobile.Components;

public partial class CustomNavigationBar : ContentView, INotifyPropertyChanged
{
    /// <summary>
    /// Defaults to an empty string and binds one way.
    /// </summary>
    public static BindableProperty TitleTextProperty =
        BindableProperty.Create(nameof(TitleText), typeof(string), typeof(CustomNavigationBar), string.Empty, BindingMode.OneWay);

    /// <summary>
    /// Defaults to true and binds two way, so a value set through the property can flow back to a
    /// bound source.
    /// </summary>
    public static BindableProperty ShowBackButtonProperty =
        BindableProperty.Create(nameof(ShowBackButton), typeof(bool), typeof(CustomNavigationBar), true, BindingMode.TwoWay);

    /// <summary>
    /// Defaults to null; the code here only stores it and reads it back.
    /// </summary>
    public static BindableProperty BackButtonNavigationParametersProperty =
        BindableProperty.Create(nameof(BackButtonNavigationParameters), typeof(INavigationParameters), typeof(CustomNavigationBar), (INavigationParameters)null, BindingMode.OneWay);

    public string TitleText
    {
        get { return (string)GetValue(TitleTextProperty); }
        set
        {
            // An equal value returns early, so no SetValue call and no extra PropertyChanged event
            // are raised.
            if (string.Equals(TitleText, value))
            {
                return;
            }

            SetValue(TitleTextProperty, value);
            OnPropertyChanged(nameof(TitleText));
        }
    }

    public bool ShowBackButton
    {
        get { return (bool)GetValue(ShowBackButtonProperty); }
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

    public INavigationParameters BackButtonNavigationParameters
    {
        get { return (INavigationParameters)GetValue(BackButtonNavigationParametersProperty); }
        set
        {
            // Uses object.Equals, so two separate parameter instances count as different unless
            // their type overrides Equals.
            if (Equals(BackButtonNavigationParameters, value))
            {
                return;
            }

            SetValue(BackButtonNavigationParametersProperty, value);
            OnPropertyChanged(nameof(BackButtonNavigationParameters));
        }
    }

    private INavigationService _navigationService;

    public CustomNavigationBar()
    {
        // Creates the XAML-named containers leftButtons and rightButtons. The next lines require
        // MainPage to be a NavigationPage at construction time; otherwise the cast yields null and
        // the member access throws.
        InitializeComponent();
        ((Application.Current.MainPage as NavigationPage)!).BackgroundColor = Color.FromArgb("#43BFB5");

        (Application.Current.MainPage as NavigationPage)!.On<Microsoft.Maui.Controls.PlatformConfiguration.iOS>().EnableTranslucentNavigationBar();
    }

    /// <summary>
    /// Update Navigation toolbar items
    /// </summary>
    internal void UpdateToolbarItems(List<CustomToolbarItem> leftToolbarItems, List<CustomToolbarItem> rightToolbarItems)
    {
        // Runs the rebuild on the main thread, so callers on other threads can use this method.
        // Clearing comes first, so each call replaces the items rather than adding to them.
        MainThread.BeginInvokeOnMainThread(() =>
        {
            rightButtons.Children.Clear();
            leftButtons.Children.Clear();
            RenderRightToolbarItems(rightToolbarItems);
            RenderLeftToolbarItems(leftToolbarItems);
            // Makes the view remeasure after its children have changed.
            InvalidateLayout();
        });
    }

    /// <summary>
    /// Render right buttons
    /// </summary>
    private void RenderRightToolbarItems(List<CustomToolbarItem> rightToolbarItems)
    {
        // A null list leaves the right side empty after the clear.
        if (rightToolbarItems == null)
        {
            return;
        }

        foreach (var item in rightToolbarItems)
        {
            item.HorizontalOptions = LayoutOptions.End;
            rightButtons.Children.Add(item);
        }
    }

    /// <summary>
    /// Render left buttons
    /// </summary>
    private void RenderLeftToolbarItems(List<CustomToolbarItem> leftToolbarItems)
    {
        // A null list returns before the back button is added, so the left side stays empty even
        // when ShowBackButton is true.
        if (leftToolbarItems == null)
        {
            return;
        }

        if (ShowBackButton)
        {
            // Both containers are cleared before rendering, so each call shows one back button and
            // one copy of the items.
            leftButtons.Children.Add(
                new CustomToolbarItem
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Icon = "back.png",
                    Command = new Command(() =>
                    {
                        // The command only queues the async work and returns immediately.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            AppCenterHelper.AddTrackEvent("Back button pressed");
                            // currentPage is the first NavigationPage presented modally; mainPage
                            // is the root of this view's navigation stack.
                            var currentPage = Navigation?.ModalStack?.FirstOrDefault(x => x is NavigationPage);
                            var mainPage = Navigation?.NavigationStack?.FirstOrDefault();

                            // dos = current page is a normal page but need to pop
                            if (currentPage != null && currentPage.Navigation.NavigationStack.Count > 1)
                            {
                                // The modal NavigationPage holds several pages, so one is popped
                                // inside it; for example, a depth of 3 becomes 2.
                                await currentPage.Navigation.PopAsync();
                            }

                            // or normal page is presenting a modal and need to get rid of it
                            else if (currentPage?.Navigation?.NavigationStack?.Count == 1 && currentPage?.Navigation?.NavigationStack?.LastOrDefault() == this.ParentPage())
                            {
                                // The modal wrapper holds only this view's page, so the whole
                                // modal is dismissed.
                                await Navigation.PopModalAsync();
                            }

                            // or modal page and need to pop
                            else if (currentPage?.Navigation?.NavigationStack?.Count > 0)
                            {
                                // Here the modal stack holds exactly one page that is not this
                                // view's page, so the pop uses this view's own Navigation.
                                await Navigation.PopAsync();
                            }

                            // or mainpage is modal and nav stack is more than 1
                            else if (mainPage != null && mainPage.Navigation.NavigationStack.Count > 1)
                            {
                                // There is no modal NavigationPage and the root stack is deeper
                                // than one page.
                                await mainPage.Navigation.PopAsync();
                            }

                            else
                            {
                                // handle case where mainPage and currentPage is null - landing page
                                await _navigationService.NavigateAsync("myapp:///NavigationPage/LoadingPage/Dashboard");
                            }
                        });
                    }),
                });
        }

        foreach (var item in leftToolbarItems)
        {
            // Start alignment keeps caller items on the left, after the back button.
            item.HorizontalOptions = LayoutOptions.Start;
            leftButtons.Children.Add(item);
        }
    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // Sends true with this view as the sender; subscribers registered for this key and these
        // types decide what happens.
        MessagingCenter.Send<object, bool>(this, "Hide_keybaord", true);
    }
}
