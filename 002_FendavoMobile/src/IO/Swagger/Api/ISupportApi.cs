using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ISupportApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Sends help request from user
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesSupportHelpResponse</returns>
        FendavoMobApiServicesFeaturesSupportHelpResponse SendHelp(FendavoMobApiServicesFeaturesSupportHelpRequest request = null);

        /// <summary>
        /// Sends help request from user
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesSupportHelpResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesSupportHelpResponse> SendHelpWithHttpInfo(FendavoMobApiServicesFeaturesSupportHelpRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Sends help request from user
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesSupportHelpResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesSupportHelpResponse> SendHelpAsync(FendavoMobApiServicesFeaturesSupportHelpRequest request = null);

        /// <summary>
        /// Sends help request from user
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesSupportHelpResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesSupportHelpResponse>> SendHelpAsyncWithHttpInfo(FendavoMobApiServicesFeaturesSupportHelpRequest request = null);
        #endregion Asynchronous Operations
    }
}
