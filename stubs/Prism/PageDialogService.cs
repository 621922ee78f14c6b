// Stands in for Prism (Prism.Services.IPageDialogService): dialogs shown on the page the user sees.
using Prism.Navigation;

namespace Prism.Services;

/// <summary>
/// Prism declares alerts too; here only action sheets.
/// </summary>
public interface IPageDialogService
{
    Task<string> DisplayActionSheetAsync(string title, string cancelButton, string destroyButton, params string[] otherButtons);
}

internal sealed class PageDialogService : IPageDialogService
{
    readonly PageNavigationService _navigation;

    public PageDialogService(PageNavigationService navigation) => _navigation = navigation;

    public Task<string> DisplayActionSheetAsync(string title, string cancelButton, string destroyButton, params string[] otherButtons)
    {
        var page = _navigation.CurrentPage ?? throw new InvalidOperationException("No page is shown.");
        return page.DisplayActionSheetAsync(title, cancelButton, destroyButton, otherButtons);
    }
}
