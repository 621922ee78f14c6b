using System.Threading.Tasks;
using Fendavo.Mobile.IServices;
using Mopups.Services;
using Prism.Navigation;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Opens popup pages by their registered name and closes them, through the app's navigation service,
    /// which puts popup pages on the Mopups popup stack and tells their view models.
    /// </summary>
    public class PopupPageNavigation : IPopupPageNavigation
    {
        private readonly INavigationService _navigationService;

        public PopupPageNavigation(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        public Task NavigateAsync(string name) => NavigateAsync(name, null);

        public Task NavigateAsync(string name, INavigationParameters parameters) => _navigationService.NavigateAsync(name, parameters);

        public Task GoBackAsync() => GoBackAsync(null);

        /// <summary>
        /// Closes the top popup, or with none open goes back a page (as callers that close their popup
        /// first expect); the page under it gets the parameters.
        /// </summary>
        public async Task GoBackAsync(INavigationParameters parameters)
        {
            await _navigationService.GoBackAsync(parameters ?? new NavigationParameters());
        }

        public Task GoBackToRootAsync() => GoBackToRootAsync(null);

        public async Task GoBackToRootAsync(INavigationParameters parameters)
        {
            parameters ??= new NavigationParameters();
            while (MopupService.Instance.PopupStack.Count > 0)
            {
                if (!(await _navigationService.GoBackAsync(parameters)).Success)
                    break;
            }
        }
    }
}
