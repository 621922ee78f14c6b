// Stands in for Prism (Prism.Navigation): the navigation service contract, its result, and the interfaces
// a view model implements to take part in navigation.
namespace Prism.Navigation;

public interface INavigationService
{
    Task<INavigationResult> NavigateAsync(string name);
    Task<INavigationResult> NavigateAsync(string name, INavigationParameters parameters);
    Task<INavigationResult> GoBackAsync();
    Task<INavigationResult> GoBackAsync(INavigationParameters parameters);
    Task<INavigationResult> GoBackToRootAsync();
}

public interface INavigationResult
{
    bool Success { get; }
    Exception Exception { get; }
}

internal sealed record NavigationResult(bool Success, Exception Exception) : INavigationResult;

public interface INavigatedAware
{
    void OnNavigatedFrom(INavigationParameters parameters);
    void OnNavigatedTo(INavigationParameters parameters);
}

public interface INavigationAware : INavigatedAware
{
}

/// <summary>Asked before navigation leaves the page; false cancels the navigation.</summary>
public interface IConfirmNavigationAsync
{
    Task<bool> CanNavigateAsync(INavigationParameters parameters);
}

/// <summary>Told when its page has been removed for good.</summary>
public interface IDestructible
{
    void Destroy();
}

public interface INavigationPageOptions
{
    bool ClearNavigationStackOnNavigation { get; }
}
