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
    public partial class BFPCalculatorApi : ApiAccessor, IBFPCalculatorApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BFPCalculatorApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public BFPCalculatorApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BFPCalculatorApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public BFPCalculatorApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// aPId defaults to null here, unlike the required aPId in AccountsApi, so
        /// GetRequiredFields() with no argument is valid.
        /// </summary>
        public FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse GetRequiredFields(string aPId = null) => GetRequiredFieldsWithHttpInfo(aPId).Data;
        /// <summary>
        /// This blocks on the async form, and the original exception is rethrown unwrapped.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse> GetRequiredFieldsWithHttpInfo(string aPId = null) => GetRequiredFieldsAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse> GetRequiredFieldsAsync(string aPId = null) => (await GetRequiredFieldsAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// With aPId omitted, the anonymous object still has an aPId member that holds null.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse>> GetRequiredFieldsAsyncWithHttpInfo(string aPId = null) => CallAsync<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse>(Method.Get, "api/BFPCalculator/GetRequiredFields", new { aPId });

        /// <summary>
        /// The request is optional and goes to CallAsync unchanged as the POST body.
        /// </summary>
        public FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse SaveBodyFatPercentage(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => SaveBodyFatPercentageWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse> SaveBodyFatPercentageWithHttpInfo(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => SaveBodyFatPercentageAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) only affects this wrapper's own continuation, not the caller's
        /// await.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse> SaveBodyFatPercentageAsync(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => (await SaveBodyFatPercentageAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Saving goes out as a POST with a body, while GetRequiredFields uses a GET with a named
        /// value.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse>> SaveBodyFatPercentageAsyncWithHttpInfo(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse>(Method.Post, "api/BFPCalculator/SaveBodyFatPercentage", body: request);
    }
}
