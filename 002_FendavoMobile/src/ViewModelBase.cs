/*
 * Base class for the Prism view models: it holds the navigation service, bindable title, busy and
 * paging properties, and builds commands that are enabled only while UserCanAct is true.
 * Navigation hooks log to AppCenterHelper, and CanNavigateAsync and Authorized ask
 * ISubscriptionsService whether a subscription feature may be used.
 */
using IO.Swagger.Model;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Helper;
using IO.Swagger.Client;
using IO.Swagger.Api;
using System.Linq.Expressions;

namespace Fendavo.Mobile
{
    public class ViewModelBase : BindableBase, IDestructible, INavigationAware, INavigatedAware, INavigationPageOptions, IConfirmNavigationAsync
    {
        private INavigationService _navigationServiceValue;
        /// <summary>
        /// Only the constructor assigns it; a change raises PropertyChanged under the field's own
        /// name.
        /// </summary>
        protected INavigationService _navigationService
        {
            get => _navigationServiceValue;
            private set
            {
                if (Equals(_navigationServiceValue, value))
                    return;

                _navigationServiceValue = value;
                RaisePropertyChanged(nameof(_navigationService));
            }
        }
        public ViewModelBase(INavigationService navigationService)
        {
            _navigationService = navigationService;
        }

        private string _title;
        public string Title
        {
            get => _title;
            set
            {
                if (string.Equals(_title, value, StringComparison.Ordinal))
                    return;

                SetProperty(ref _title, value);
            }
        }

        /// <summary>
        /// Starts true, so commands built by NewDelegateCommand are enabled until a view model
        /// clears it.
        /// </summary>
        private bool _userCanAct = true;
        public bool UserCanAct
        {
            get => _userCanAct;
            set
            {
                if (_userCanAct == value)
                    return;

                SetProperty(ref _userCanAct, value);
            }
        }

        private int _pageNumber;
        public int PageNumber
        {
            get => _pageNumber;
            set
            {
                if (_pageNumber == value)
                    return;

                SetProperty(ref _pageNumber, value);
            }
        }

        /// <summary>
        /// Defaults to 15 items per page; PageNumber starts at 0.
        /// </summary>
        private int _pageSize = 15;
        public int PageSize
        {
            get => _pageSize;
            set
            {
                if (_pageSize == value)
                    return;

                SetProperty(ref _pageSize, value);
            }
        }

        public virtual void Destroy()
        {
        }

        /// <summary>
        /// CanExecute returns UserCanAct, and ObservesProperty re-raises CanExecuteChanged when it
        /// changes, so setting UserCanAct to false disables every command made here at once.
        /// </summary>
        protected DelegateCommand<object> NewDelegateCommand(Action<object> action) => new DelegateCommand<object>(action, item => UserCanAct).ObservesProperty(() => UserCanAct);

        protected DelegateCommand NewDelegateCommand(Action action) => new DelegateCommand(action, () => UserCanAct).ObservesProperty(() => UserCanAct);
        public virtual void OnNavigatedFrom(INavigationParameters parameters)
        {
            // With null parameters the ?. yields null, which concatenates as empty, leaving just
            // "OnNavigatedFrom :: ".
            AppCenterHelper.AddTrackEvent("OnNavigatedFrom :: " + parameters?.ToString());
        }

        public virtual void OnNavigatedTo(INavigationParameters parameters)
        {
            AppCenterHelper.AddTrackEvent("OnNavigatedTo :: " + parameters?.ToString());
        }
        public virtual Task OnPageAppearing()
        {
            return Task.CompletedTask;
        }
        public Task OnNavigatedToAsync(INavigationParameters parameters) => Task.FromResult((object)null);

        /// <summary>
        /// Default for INavigationPageOptions; subclasses may override it to keep the stack.
        /// </summary>
        public virtual bool ClearNavigationStackOnNavigation => true;

        /// <summary>
        /// Navigation waits on Authorize, with its alert shown, only when a "permission" entry of
        /// the feature type is present; any other parameters allow navigation straight away.
        /// </summary>
        public async Task<bool> CanNavigateAsync(INavigationParameters parameters)
        {
            if (parameters.ContainsKey("permission") && parameters["permission"] is FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature permission)
            {
                return await App.RetrieveService<ISubscriptionsService>().Authorize(_navigationService, permission, true);
            }
            return true;
        }
        /// <summary>
        /// On denial UserCanAct is set back to true, so commands a caller disabled before the check
        /// become usable again.
        /// </summary>
        public async Task<bool> Authorized(FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature permission, bool showAlert = true)
        {
            if (!await App.RetrieveService<ISubscriptionsService>().Authorize(_navigationService, permission, showAlert))
            {
                UserCanAct = true;
                return false;
            }
            return true;
        }
        public async Task ActivityLog(FendavoMobApiServicesFeaturesAccountsActivityLogRequest.FeatureEnum feature)
        {
            // A new AccountsApi is built on each call; the HTTP info returned is awaited but not
            // read.
            AccountsApi api2 = new AccountsApi();
            await api2.ActivityLogAsyncWithHttpInfo(new FendavoMobApiServicesFeaturesAccountsActivityLogRequest() { Feature = feature});
        }
    }


}
