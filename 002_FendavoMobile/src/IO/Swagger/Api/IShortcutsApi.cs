using System;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IShortcutsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Retrieves available user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse</returns>
        FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse GetMobileShortcuts();

        /// <summary>
        /// Retrieves available user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse> GetMobileShortcutsWithHttpInfo();
        /// <summary>
        /// Retrieves the selected shortcuts of the user by the account given
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse</returns>
        FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse GetUserSelectedShortcuts(Guid? accountId);

        /// <summary>
        /// Retrieves the selected shortcuts of the user by the account given
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse> GetUserSelectedShortcutsWithHttpInfo(Guid? accountId);
        /// <summary>
        /// Retrieves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse</returns>
        FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse GetUserShortcuts(Guid? accountId);

        /// <summary>
        /// Retrieves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> GetUserShortcutsWithHttpInfo(Guid? accountId);
        /// <summary>
        /// Saves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <param name="saveUserShortcutsRequest"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse</returns>
        FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse SaveUserShortcuts(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null);

        /// <summary>
        /// Saves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <param name="saveUserShortcutsRequest"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse> SaveUserShortcutsWithHttpInfo(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Retrieves available user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse> GetMobileShortcutsAsync();

        /// <summary>
        /// Retrieves available user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse>> GetMobileShortcutsAsyncWithHttpInfo();
        /// <summary>
        /// Retrieves the selected shortcuts of the user by the account given
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>Task of FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse> GetUserSelectedShortcutsAsync(Guid? accountId);

        /// <summary>
        /// Retrieves the selected shortcuts of the user by the account given
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse>> GetUserSelectedShortcutsAsyncWithHttpInfo(Guid? accountId);
        /// <summary>
        /// Retrieves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>Task of FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> GetUserShortcutsAsync(Guid? accountId);

        /// <summary>
        /// Retrieves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse>> GetUserShortcutsAsyncWithHttpInfo(Guid? accountId);
        /// <summary>
        /// Saves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <param name="saveUserShortcutsRequest"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse> SaveUserShortcutsAsync(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null);

        /// <summary>
        /// Saves user shortcuts
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="accountId"></param>
        /// <param name="saveUserShortcutsRequest"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse>> SaveUserShortcutsAsyncWithHttpInfo(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null);
        #endregion Asynchronous Operations
    }
}
