using System;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;
using RestSharp;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class CampaignsApi : ApiAccessor, ICampaignsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CampaignsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public CampaignsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CampaignsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public CampaignsApi(Configuration configuration = null) : base(configuration)
        {
        }

        public FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse UpdateOpenedCampaigns(Guid? campaignId = null) => UpdateOpenedCampaignsWithHttpInfo(campaignId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse> UpdateOpenedCampaignsWithHttpInfo(Guid? campaignId = null) => UpdateOpenedCampaignsAsyncWithHttpInfo(campaignId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse> UpdateOpenedCampaignsAsync(Guid? campaignId = null) => (await UpdateOpenedCampaignsAsyncWithHttpInfo(campaignId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse>> UpdateOpenedCampaignsAsyncWithHttpInfo(Guid? campaignId = null) => CallAsync<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse>(Method.Post, "api/Campaigns/UpdateOpenedCampaigns", new { campaignId });
    }
}
