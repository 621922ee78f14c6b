// Stands in for Mopups (Mopups.Services.MopupService, Mopups.Interfaces.IPopupNavigation): the popup stack.
// A popup is shown as a modal page of the current window, so the screen shows it over the window's page.
using Mopups.Interfaces;
using Mopups.Pages;

namespace Mopups.Interfaces
{
    public interface IPopupNavigation
    {
        IReadOnlyList<PopupPage> PopupStack { get; }
        Task PushAsync(PopupPage page, bool animate = true);
        Task PopAsync(bool animate = true);
        Task PopAllAsync(bool animate = true);
    }
}

namespace Mopups.Services
{
    public static class MopupService
    {
        public static IPopupNavigation Instance { get; } = new PopupNavigation();

        sealed class PopupNavigation : IPopupNavigation
        {
            readonly List<PopupPage> _stack = new();
            readonly Dictionary<PopupPage, Task> _closing = new();

            public IReadOnlyList<PopupPage> PopupStack
            {
                get
                {
                    // A popup closed with a plain PopModalAsync leaves the stack as well.
                    var modals = Host()?.Navigation.ModalStack;
                    _stack.RemoveAll(p => modals == null || !modals.Contains(p));
                    return _stack.ToList();
                }
            }

            public async Task PushAsync(PopupPage page, bool animate = true)
            {
                var host = Host() ?? throw new InvalidOperationException("No window to show the popup in.");
                _stack.Add(page);
                await host.Navigation.PushModalAsync(page, animate);
            }

            public Task PopAsync(bool animate = true)
            {
                var stack = PopupStack;
                if (stack.Count == 0)
                    throw new IndexOutOfRangeException("No popup to close.");
                return Remove(stack[^1], animate);
            }

            public async Task PopAllAsync(bool animate = true)
            {
                foreach (var page in PopupStack.Reverse())
                    await Remove(page, animate);
            }

            // A popup that is closing stays on top of the stack until its close has run its course; a second
            // close of it closes nothing more and ends with the first.
            async Task Remove(PopupPage page, bool animate)
            {
                if (_closing.TryGetValue(page, out var closing))
                {
                    await closing;
                    return;
                }
                var closed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
                _closing[page] = closed.Task;
                try
                {
                    // The closing animation plays over the UI loop's next turn.
                    if (animate)
                        await Task.Yield();
                    await Close(page, animate);
                }
                finally
                {
                    _closing.Remove(page);
                    closed.SetResult();
                }
            }

            async Task Close(PopupPage page, bool animate)
            {
                var navigation = Host().Navigation;
                _stack.Remove(page);
                if (!navigation.ModalStack.Contains(page))
                    return;
                // Modal pages pushed over the popup are taken off and put back, so only the popup leaves.
                var above = new Stack<Page>();
                while (navigation.ModalStack.Count > 0 && navigation.ModalStack[^1] != page)
                    above.Push(await navigation.PopModalAsync(false));
                await navigation.PopModalAsync(animate);
                while (above.Count > 0)
                    await navigation.PushModalAsync(above.Pop(), false);
            }

            static Page Host() => Application.Current?.Windows.LastOrDefault(w => w.Page != null)?.Page;
        }
    }
}

namespace Mopups.Extensions
{
    // The app imports this namespace without using anything from it.
    internal static class Placeholder
    {
    }
}

namespace Mopups.PreBuilt
{
    // The app imports this namespace without using anything from it.
    internal static class Placeholder
    {
    }
}
