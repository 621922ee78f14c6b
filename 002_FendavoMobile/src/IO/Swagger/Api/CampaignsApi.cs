using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;
using RestSharp;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class CampaignsApi : ICampaignsApi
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
        public CampaignsApi(Configuration configuration = null)
        {
            this.Configuration = configuration ?? Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public ExceptionFactory ExceptionFactory { get; set; }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        public String GetBasePath() => Configuration.BasePath;

        private Task<ApiResponse<T>> CallAsync<T>(Method method, string path, object query = null, object body = null, System.IO.Stream file = null, [CallerMemberName] string caller = null) =>
            Configuration.ApiClient.CallApiAsync<T>(method, path, query, body, file, ExceptionFactory, caller.Replace("AsyncWithHttpInfo", ""));

        public FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse UpdateOpenedCampaigns(Guid? campaignId = null) => UpdateOpenedCampaignsWithHttpInfo(campaignId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse> UpdateOpenedCampaignsWithHttpInfo(Guid? campaignId = null) => UpdateOpenedCampaignsAsyncWithHttpInfo(campaignId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse> UpdateOpenedCampaignsAsync(Guid? campaignId = null) => (await UpdateOpenedCampaignsAsyncWithHttpInfo(campaignId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse>> UpdateOpenedCampaignsAsyncWithHttpInfo(Guid? campaignId = null) => CallAsync<FendavoMobApiServicesFeaturesCampaignsUpdateOpenedCampaignsResponse>(Method.Post, "api/Campaigns/UpdateOpenedCampaigns", new { campaignId });
    }
}
