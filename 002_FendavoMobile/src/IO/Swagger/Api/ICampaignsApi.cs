using System;
using System.Threading.Tasks;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ICampaignsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// API to update campaigns which AC opened.
        /// </summary>
        /// <remarks>
        /// This API is used for updating campaigns which the AC has been opened.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="campaignId">campaign to be marked as opened (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse</returns>
        FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse UpdateOpenedCampaigns(Guid? campaignId = null);

        /// <summary>
        /// API to update campaigns which AC opened.
        /// </summary>
        /// <remarks>
        /// This API is used for updating campaigns which the AC has been opened.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="campaignId">campaign to be marked as opened (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse> UpdateOpenedCampaignsWithHttpInfo(Guid? campaignId = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// API to update campaigns which AC opened.
        /// </summary>
        /// <remarks>
        /// This API is used for updating campaigns which the AC has been opened.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="campaignId">campaign to be marked as opened (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse> UpdateOpenedCampaignsAsync(Guid? campaignId = null);

        /// <summary>
        /// API to update campaigns which AC opened.
        /// </summary>
        /// <remarks>
        /// This API is used for updating campaigns which the AC has been opened.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="campaignId">campaign to be marked as opened (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse>> UpdateOpenedCampaignsAsyncWithHttpInfo(Guid? campaignId = null);
        #endregion Asynchronous Operations
    }
}
