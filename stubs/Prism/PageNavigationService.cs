// Stands in for Prism (Prism.Navigation.PageNavigationService): navigation by page name over the window's
// NavigationPage, modal and Mopups popup stacks, with the view models' navigation lifecycle.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Mopups.Pages;
using Mopups.Services;
using Prism.Events;

namespace Prism.Navigation;

/// <summary>The names pages are registered under for navigation, with their view model types.</summary>
internal sealed class NavigationRegistry
{
    readonly Dictionary<string, (Type View, Type ViewModel)> _pages = new();

    public void Add(string name, Type view, Type viewModel) => _pages[name] = (view, viewModel);

    public bool TryFind(string name, out (Type View, Type ViewModel) entry) => _pages.TryGetValue(name, out entry);
}

internal sealed class PageNavigationService : INavigationService
{
    readonly IServiceProvider _services;
    readonly NavigationRegistry _registry;
    readonly IEventAggregator _events;
    readonly ILogger _logger;
    // Pages this service takes off itself; any other removal is a plain PopAsync/PopModalAsync of the app.
    readonly HashSet<Page> _removing = new();
    Window _window;

    public PageNavigationService(IServiceProvider services, NavigationRegistry registry, IEventAggregator events, ILogger<PageNavigationService> logger)
    {
        _services = services;
        _registry = registry;
        _events = events;
        _logger = logger;
    }

    internal Window Window
    {
        get => _window;
        set
        {
            _window = value;
            _window.ModalPopped += (_, e) => OnRemovedElsewhere(e.Modal, PagesOf(e.Modal), () => CurrentPage);
        }
    }

    Page Root => _window?.Page;

    IReadOnlyList<Page> Modals => Root?.Navigation.ModalStack ?? (IReadOnlyList<Page>)Array.Empty<Page>();

    /// <summary>The page the user sees: the top popup or modal, else the window's page.</summary>
    internal Page CurrentPage => Leaf(Modals.LastOrDefault() ?? Root);

    // Pages are pushed on the top modal that is not a popup, else on the window's page: so under any popup.
    Page Host => Modals.LastOrDefault(p => p is not PopupPage) ?? Root;

    public Task<INavigationResult> NavigateAsync(string name) => NavigateAsync(name, null);

    public Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters)
    {
        ArgumentNullException.ThrowIfNull(name); // as Prism's uri parsing does, before any navigation
        parameters ??= new NavigationParameters();
        return Run(name, () => Navigate(name ?? string.Empty, parameters));
    }

    public Task<INavigationResult> GoBackAsync() => GoBackAsync(null);

    public Task<INavigationResult> GoBackAsync(INavigationParameters parameters)
    {
        parameters ??= new NavigationParameters();
        return Run("../", () => GoBack(parameters));
    }

    public Task<INavigationResult> GoBackToRootAsync()
    {
        var parameters = new NavigationParameters();
        return Run("GoBackToRoot", () => GoBackToRoot(parameters));
    }

    async Task<INavigationResult> Run(string uri, Func<Task<bool>> navigation)
    {
        NavigationResult result;
        try
        {
            result = new NavigationResult(await navigation(), null);
            if (!result.Success)
                _logger.LogInformation("Navigation '{Uri}' was cancelled by the page it leaves", uri);
        }
        catch (Exception e)
        {
            _logger.LogError(e, "Navigation '{Uri}' failed: {Message}", uri, e.Message);
            result = new NavigationResult(false, e);
        }
        _events.GetEvent<NavigationRequestEvent>().Publish(new NavigationRequestContext(uri, result));
        return result;
    }

    async Task<bool> Navigate(string uri, INavigationParameters parameters)
    {
        var path = uri.Trim();
        var scheme = path.IndexOf("://", StringComparison.Ordinal);
        if (scheme >= 0)
            path = "/" + path[(scheme + 3)..].TrimStart('/');
        while (path.StartsWith("../", StringComparison.Ordinal))
        {
            if (!await GoBack(parameters))
                return false;
            path = path[3..];
        }
        var segments = new Queue<string>(path.Split('/', StringSplitOptions.RemoveEmptyEntries));
        if (segments.Count == 0)
            return true;
        var source = CurrentPage;
        if (!await CanLeave(source, parameters))
            return false;
        return path.StartsWith('/') || Root == null
            ? await NavigateAbsolute(segments, parameters, source)
            : await NavigateRelative(segments, parameters, source);
    }

    async Task<bool> NavigateAbsolute(Queue<string> segments, INavigationParameters parameters, Page source)
    {
        // Built before anything changes: an unknown first name leaves the screen as it is.
        var (root, leaf) = CreateLevel(segments);
        var removed = new List<Page>();
        if (Root != null)
            removed.AddRange(PagesOf(Root));
        removed.AddRange(Modals.SelectMany(PagesOf));
        From(source, parameters);
        while (Modals.Count > 0)
        {
            _removing.Add(Modals[^1]);
            await Root.Navigation.PopModalAsync(false);
        }
        await MopupService.Instance.PopAllAsync(false);
        _window.Page = root;
        To(leaf, parameters);
        Destroy(removed);
        while (segments.Count > 0)
            await Show(CreateLevel(segments), parameters);
        return true;
    }

    async Task<bool> NavigateRelative(Queue<string> segments, INavigationParameters parameters, Page source)
    {
        var first = CreateLevel(segments);
        // Opening a popup leaves the page under it where it is.
        if (first.Root is not PopupPage)
            From(source, parameters);
        await Show(first, parameters);
        while (segments.Count > 0)
            await Show(CreateLevel(segments), parameters);
        return true;
    }

    async Task Show((Page Root, Page Leaf) level, INavigationParameters parameters)
    {
        if (level.Root is PopupPage popup)
            await MopupService.Instance.PushAsync(popup);
        else if (level.Root is not NavigationPage && Host is NavigationPage navigationPage)
            await navigationPage.PushAsync(level.Root);
        else
            await Root.Navigation.PushModalAsync(level.Root);
        To(level.Leaf, parameters);
    }

    async Task<bool> GoBack(INavigationParameters parameters)
    {
        var source = CurrentPage;
        if (!await CanLeave(source, parameters))
            return false;
        var top = Modals.LastOrDefault();
        IReadOnlyList<Page> removed;
        if (top is NavigationPage modalNavigation && modalNavigation.Navigation.NavigationStack.Count > 1 || top == null && Root is NavigationPage)
        {
            var navigationPage = (NavigationPage)(top ?? Root);
            if (navigationPage.Navigation.NavigationStack.Count < 2)
                throw new InvalidOperationException("There is no page to go back to.");
            removed = new[] { navigationPage.CurrentPage };
            From(source, parameters);
            _removing.Add(navigationPage.CurrentPage);
            await navigationPage.PopAsync();
        }
        else if (top != null)
        {
            removed = PagesOf(top);
            From(source, parameters);
            _removing.Add(top);
            if (top is PopupPage popup && MopupService.Instance.PopupStack.Contains(popup))
                await MopupService.Instance.PopAsync();
            else
                await Root.Navigation.PopModalAsync();
        }
        else
            throw new InvalidOperationException("There is no page to go back to.");
        To(CurrentPage, parameters);
        Destroy(removed);
        return true;
    }

    async Task<bool> GoBackToRoot(INavigationParameters parameters)
    {
        if (Host is not NavigationPage navigationPage)
            throw new InvalidOperationException("The current page is not in a NavigationPage.");
        var source = CurrentPage;
        if (!await CanLeave(source, parameters))
            return false;
        var removed = navigationPage.Navigation.NavigationStack.Skip(1).ToList();
        From(source, parameters);
        foreach (var page in removed)
            _removing.Add(page);
        await navigationPage.PopToRootAsync();
        To(navigationPage.CurrentPage, parameters);
        Destroy(removed);
        return true;
    }

    // A page taken off by the app's own PopAsync/PopModalAsync (back buttons): its view model and the one now shown are told.
    void OnRemovedElsewhere(Page removedPage, IReadOnlyList<Page> removed, Func<Page> shown)
    {
        if (_removing.Remove(removedPage))
            return;
        var parameters = new NavigationParameters();
        From(removed.LastOrDefault(), parameters);
        To(shown(), parameters);
        Destroy(removed);
    }

    (Page Root, Page Leaf) CreateLevel(Queue<string> segments)
    {
        var name = segments.Dequeue();
        if (name != nameof(NavigationPage))
        {
            var page = Create(name);
            return (page, page);
        }
        if (segments.Count == 0)
            throw new ArgumentException("NavigationPage needs a page to show.");
        var first = Create(segments.Dequeue());
        var navigationPage = new NavigationPage(first);
        navigationPage.ChildRemoved += (_, e) => OnRemovedElsewhere((Page)e.Element, new[] { (Page)e.Element },
            () => navigationPage.Navigation.NavigationStack.LastOrDefault(p => p != e.Element));
        return (navigationPage, first);
    }

    Page Create(string name)
    {
        // A segment with a query, such as "ViewA?id=1", is looked up whole and so is not found.
        // Prism reads that query into the parameters instead.
        if (!_registry.TryFind(name, out var entry))
            throw new KeyNotFoundException($"No page is registered for navigation under the name '{name}'.");
        var page = (Page)ActivatorUtilities.GetServiceOrCreateInstance(_services, entry.View);
        if (page.BindingContext == null && entry.ViewModel != null)
            page.BindingContext = ActivatorUtilities.GetServiceOrCreateInstance(_services, entry.ViewModel);
        return page;
    }

    /// <summary>
    /// Only a view model that implements IConfirmNavigationAsync is asked. Prism also asks the page
    /// itself and also honours the synchronous IConfirmNavigation.
    /// </summary>
    static async Task<bool> CanLeave(Page page, INavigationParameters parameters) =>
        page?.BindingContext is not IConfirmNavigationAsync confirm || await confirm.CanNavigateAsync(parameters);

    static Page Leaf(Page page) => page is NavigationPage navigationPage ? navigationPage.CurrentPage : page;

    static IReadOnlyList<Page> PagesOf(Page page) =>
        page is NavigationPage navigationPage ? navigationPage.Navigation.NavigationStack.ToList() : new[] { page };

    static void From(Page page, INavigationParameters parameters)
    {
        if (Leaf(page)?.BindingContext is INavigatedAware aware)
            aware.OnNavigatedFrom(parameters);
    }

    /// <summary>
    /// Only the view model is told. Prism also tells the page itself, and runs
    /// IInitialize/IInitializeAsync on a new page before OnNavigatedTo.
    /// </summary>
    static void To(Page page, INavigationParameters parameters)
    {
        if (Leaf(page)?.BindingContext is INavigatedAware aware)
            aware.OnNavigatedTo(parameters);
    }

    /// <summary>
    /// Only view models are destroyed. Prism also destroys a page that is itself IDestructible.
    /// </summary>
    static void Destroy(IEnumerable<Page> pages)
    {
        foreach (var page in pages)
            (page.BindingContext as IDestructible)?.Destroy();
    }
}
