/*
 * Decides whether the current account may use a subscription feature and, when it may not, steers
 * the user toward an upgrade. Authorize loads the account through IAuthService and compares its
 * permission list with the requested feature. If showAlert is set and access is missing, it either
 * navigates to a feature-specific subscription page or shows a translated upgrade prompt.
 */
using System.Linq;
using System.Threading.Tasks;
using Prism.Navigation;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Prism.Services;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Controls;
using Application = Microsoft.Maui.Controls.Application;

namespace Fendavo.Mobile.Services
{
    public class SubscriptionsService:ISubscriptionsService
    {
        IPageDialogService _pageDialogService;
        IAuthService _authService;
        IPopupPageNavigation popup;
        private readonly ITranslator translator1;

        /// <summary>
        /// The dialog, auth and translator services are resolved from the app container at
        /// construction, so they must already be registered by then.
        /// </summary>
        public SubscriptionsService(IPopupPageNavigation popupPage)
        {
            _pageDialogService = App.RetrieveService<IPageDialogService>();
            _authService = App.RetrieveService<IAuthService>();
            popup = popupPage;
            translator1 = App.RetrieveService<ITranslator>();

        }
        public async Task<bool> Authorize(INavigationService navigationService, IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature permission, bool showAlert = true)
        {


            User user;
            user = await _authService.GetCurrentAccountBasicsAsync();

            // An account without an Id is treated as unauthorized, with no prompt.
            if (string.IsNullOrEmpty(user.Id))
            {
                return false;

            }
            // IsEnabled.Value throws InvalidOperationException if a permission with a matching
            // feature has a null IsEnabled.
            bool unblockAll = user.Permissions.Where(x => x.FeatureEnum.Equals(permission.FeatureEnum) && x.IsEnabled.Value == true).Any();

            // The result works out to unblockAll && isAuthorized. The method returns true only
            // when an enabled permission for the same feature exists and the list also contains
            // this exact permission by the type's Equals. For example, an enabled matching feature
            // with a non-equal permission object returns false, and shows no prompt because
            // unblockAll is true.
            bool isAuthorized = user.Permissions.Contains(permission);

            if (!unblockAll && !isAuthorized && showAlert)
            {
                switch (permission.FeatureEnum)
                {
                    case IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.MedicalRecords:
                        await navigationService.NavigateAsync("RecordsSubscriptionPage");
                        break;
                    case IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.QuickShare:
                        await navigationService.NavigateAsync("QuickShareSubscriptionPage");
                        break;
                    case IO.Swagger.Model.FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature.FeatureEnumEnum.SwitchProfilesManagement:
                        await navigationService.NavigateAsync("FamilySubscriptionPage");
                        break;
                    default:
                        // The dialog returns true for Ok, and only then does the method navigate
                        // to the general subscription page.
                        bool request = await Application.Current.MainPage.DisplayAlert( translator1.GetTranslation("Oops"), translator1.GetTranslation("YouNeedToUpgradeYourSubscription"), translator1.GetTranslation("Ok"),translator1.GetTranslation("Cancel"));
                        if (request)
                        {
                            await navigationService.NavigateAsync("NorreTixSubscription");
                        }
                        break;
                }

            }else if (!unblockAll)
            {
                isAuthorized = false;
            }
            return isAuthorized;
        }

    }
}
