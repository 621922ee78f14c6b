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
    public partial class SupportApi : ApiAccessor, ISupportApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SupportApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public SupportApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SupportApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public SupportApi(Configuration configuration = null) : base(configuration)
        {
        }

        public FendavoMobApiServicesFeaturesSupportHelpResponse SendHelp(FendavoMobApiServicesFeaturesSupportHelpRequest request = null) => SendHelpWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesSupportHelpResponse> SendHelpWithHttpInfo(FendavoMobApiServicesFeaturesSupportHelpRequest request = null) => SendHelpAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesSupportHelpResponse> SendHelpAsync(FendavoMobApiServicesFeaturesSupportHelpRequest request = null) => (await SendHelpAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesSupportHelpResponse>> SendHelpAsyncWithHttpInfo(FendavoMobApiServicesFeaturesSupportHelpRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesSupportHelpResponse>(Method.Post, "api/Support/SendHelp", body: request);
    }
}
