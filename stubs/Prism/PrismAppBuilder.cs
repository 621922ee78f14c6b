// Stands in for Prism (Prism.PrismAppBuilder, UsePrism): hooks the container registrations, the start-up
// callbacks and the first navigation into the MAUI app; MAUI asks the registered IWindowCreator for the window.
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Prism.Events;
using Prism.Ioc;
using Prism.Navigation;
using Prism.Services;

namespace Prism;

public static class PrismAppBuilderExtensions
{
    public static MauiAppBuilder UsePrism(this MauiAppBuilder builder, Action<PrismAppBuilder> configurePrism)
    {
        configurePrism(new PrismAppBuilder(builder));
        return builder;
    }
}

public sealed class PrismAppBuilder
{
    readonly MauiAppBuilder _builder;
    readonly ContainerRegistry _registry;
    Action<IContainerProvider> _onInitialized;
    Func<INavigationService, Task> _createWindow;

    internal PrismAppBuilder(MauiAppBuilder builder)
    {
        _builder = builder;
        var navigation = new NavigationRegistry();
        _registry = new ContainerRegistry(builder.Services, navigation);
        builder.Services.AddLogging();
        builder.Services.AddSingleton(navigation);
        builder.Services.AddSingleton<IEventAggregator, EventAggregator>();
        builder.Services.AddSingleton<PageNavigationService>();
        builder.Services.AddSingleton<INavigationService>(sp => sp.GetRequiredService<PageNavigationService>());
        builder.Services.AddSingleton<IPageDialogService, PageDialogService>();
        builder.Services.AddSingleton<IContainerProvider, ContainerProvider>();
        builder.Services.AddSingleton<IWindowCreator>(sp => new PrismWindowCreator(sp, this));
    }

    public PrismAppBuilder ConfigureServices(Action<IServiceCollection> configureServices)
    {
        configureServices(_builder.Services);
        return this;
    }

    public PrismAppBuilder ConfigureLogging(Action<ILoggingBuilder> configureLogging)
    {
        configureLogging(_builder.Logging);
        return this;
    }

    public PrismAppBuilder RegisterTypes(Action<IContainerRegistry> registerTypes)
    {
        registerTypes(_registry);
        return this;
    }

    /// <summary>Runs when the window is created, before the first navigation.</summary>
    public PrismAppBuilder OnInitialized(Action<IContainerProvider> onInitialized)
    {
        _onInitialized += onInitialized;
        return this;
    }

    /// <summary>The first navigation of a new window.</summary>
    public PrismAppBuilder CreateWindow(Func<INavigationService, Task> createWindow)
    {
        _createWindow = createWindow;
        return this;
    }

    sealed class PrismWindowCreator : IWindowCreator
    {
        readonly IServiceProvider _services;
        readonly PrismAppBuilder _prism;

        public PrismWindowCreator(IServiceProvider services, PrismAppBuilder prism)
        {
            _services = services;
            _prism = prism;
        }

        public Window CreateWindow(Application app, IActivationState activationState)
        {
            var window = new Window();
            var navigation = _services.GetRequiredService<PageNavigationService>();
            navigation.Window = window;
            _prism._onInitialized?.Invoke(_services.GetRequiredService<IContainerProvider>());
            // The first navigation runs once MAUI has added the window to the application, so the first
            // page's view model already finds Application.Current.MainPage and can open popups.
            EventHandler start = null;
            start = (_, _) =>
            {
                if (window.Parent == null)
                    return;
                window.ParentChanged -= start;
                var navigated = _prism._createWindow?.Invoke(navigation) ?? Task.CompletedTask;
                navigated.ContinueWith(t => _services.GetRequiredService<ILogger<PrismAppBuilder>>().LogError(t.Exception, "The first navigation failed"),
                    TaskContinuationOptions.OnlyOnFaulted);
            };
            window.ParentChanged += start;
            return window;
        }
    }
}
