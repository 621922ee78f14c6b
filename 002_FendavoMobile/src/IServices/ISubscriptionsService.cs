/*
 * Decides as a bool whether one feature permission is authorized, given the navigation service;
 * showAlert defaults to true.
 */
using System.Threading.Tasks;
using IO.Swagger.Model;
using Prism.Navigation;

namespace Fendavo.Mobile.IServices
{
    public interface ISubscriptionsService
    {
        Task<bool> Authorize(INavigationService navigationService, FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsNewResponseFeature permission, bool showAlert = true);
    }
}
