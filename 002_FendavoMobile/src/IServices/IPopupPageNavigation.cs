/*
 * Navigation for popup pages built on Prism's INavigationParameters: go forward by page name, go
 * back, or go back to root. Each comes in a plain form and in one that also passes parameters.
 */
using System.Threading.Tasks;
using Prism.Navigation;

namespace Fendavo.Mobile.IServices
{
    public interface IPopupPageNavigation
    {
        Task NavigateAsync(string name);

        Task NavigateAsync(string name, INavigationParameters parameters);

        Task GoBackAsync();

        Task GoBackAsync(INavigationParameters parameters);

        Task GoBackToRootAsync();

        Task GoBackToRootAsync(INavigationParameters parameters);
    }
}
