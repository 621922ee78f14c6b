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
    public partial class BFPCalculatorApi : IBFPCalculatorApi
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
        public BFPCalculatorApi(Configuration configuration = null)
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

        public FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse GetRequiredFields(string aPId = null) => GetRequiredFieldsWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse> GetRequiredFieldsWithHttpInfo(string aPId = null) => GetRequiredFieldsAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse> GetRequiredFieldsAsync(string aPId = null) => (await GetRequiredFieldsAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse>> GetRequiredFieldsAsyncWithHttpInfo(string aPId = null) => CallAsync<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse>(Method.Get, "api/BFPCalculator/GetRequiredFields", new { aPId });

        public FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse SaveBodyFatPercentage(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => SaveBodyFatPercentageWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse> SaveBodyFatPercentageWithHttpInfo(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => SaveBodyFatPercentageAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse> SaveBodyFatPercentageAsync(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => (await SaveBodyFatPercentageAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse>> SaveBodyFatPercentageAsyncWithHttpInfo(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse>(Method.Post, "api/BFPCalculator/SaveBodyFatPercentage", body: request);
    }
}
