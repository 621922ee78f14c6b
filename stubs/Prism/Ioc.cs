// Stands in for Prism (Prism.Ioc): registrations written into the app's IServiceCollection, and resolving from it.
using Microsoft.Extensions.DependencyInjection;
using Prism.Navigation;

namespace Prism.Ioc;

public interface IContainerRegistry
{
    /// <summary>Makes the page reachable by navigation under its class name, with the view model it gets.</summary>
    IContainerRegistry RegisterForNavigation<TView, TViewModel>() where TView : Page where TViewModel : class;
    IContainerRegistry RegisterSingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
    IContainerRegistry RegisterSingleton<T>() where T : class;
    IContainerRegistry RegisterScoped<TFrom, TTo>() where TFrom : class where TTo : class, TFrom;
}

public interface IContainerProvider
{
    T Resolve<T>();
}

internal sealed class ContainerRegistry : IContainerRegistry
{
    readonly IServiceCollection _services;
    readonly NavigationRegistry _navigation;

    public ContainerRegistry(IServiceCollection services, NavigationRegistry navigation)
    {
        _services = services;
        _navigation = navigation;
    }

    public IContainerRegistry RegisterForNavigation<TView, TViewModel>() where TView : Page where TViewModel : class
    {
        _services.AddTransient<TView>();
        _services.AddTransient<TViewModel>();
        _navigation.Add(typeof(TView).Name, typeof(TView), typeof(TViewModel));
        return this;
    }

    public IContainerRegistry RegisterSingleton<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
    {
        _services.AddSingleton<TFrom, TTo>();
        return this;
    }

    public IContainerRegistry RegisterSingleton<T>() where T : class
    {
        _services.AddSingleton<T>();
        return this;
    }

    // The app has one popup stack and resolves these from the root provider, so one instance serves the app.
    public IContainerRegistry RegisterScoped<TFrom, TTo>() where TFrom : class where TTo : class, TFrom
    {
        _services.AddSingleton<TFrom, TTo>();
        return this;
    }
}

internal sealed class ContainerProvider : IContainerProvider
{
    readonly IServiceProvider _services;

    public ContainerProvider(IServiceProvider services) => _services = services;

    public T Resolve<T>() => ActivatorUtilities.GetServiceOrCreateInstance<T>(_services);
}
