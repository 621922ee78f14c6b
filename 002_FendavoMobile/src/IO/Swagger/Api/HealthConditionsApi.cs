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
    public partial class HealthConditionsApi : ApiAccessor, IHealthConditionsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthConditionsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public HealthConditionsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthConditionsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public HealthConditionsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// aPId has no default here or in GetHealthConditions, unlike Search, so callers must pass
        /// it explicitly. Null still compiles.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse GetAllHealthConditions(string aPId) => GetAllHealthConditionsWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse> GetAllHealthConditionsWithHttpInfo(string aPId) => GetAllHealthConditionsAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse> GetAllHealthConditionsAsync(string aPId) => (await GetAllHealthConditionsAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The anonymous member name comes from the parameter, so renaming aPId changes what
        /// CallAsync receives.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse>> GetAllHealthConditionsAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse>(Method.Get, "api/HealthConditions/GetAllHealthConditions", new { aPId });

        public FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse GetHealthConditions(string aPId) => GetHealthConditionsWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse> GetHealthConditionsWithHttpInfo(string aPId) => GetHealthConditionsAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse> GetHealthConditionsAsync(string aPId) => (await GetHealthConditionsAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse>> GetHealthConditionsAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse>(Method.Get, "api/HealthConditions/GetHealthConditions", new { aPId });

        /// <summary>
        /// This endpoint takes no arguments, so only the verb and route reach CallAsync.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse GetHepatitisTypes() => GetHepatitisTypesWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse> GetHepatitisTypesWithHttpInfo() => GetHepatitisTypesAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse> GetHepatitisTypesAsync() => (await GetHepatitisTypesAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse>> GetHepatitisTypesAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse>(Method.Get, "api/HealthConditions/GetHepatitisTypes");

        /// <summary>
        /// The request is the POST body, and the default null is passed through unchanged.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthConditionsSaveResponse Save(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null) => SaveWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSaveResponse> SaveWithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null) => SaveAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthConditionsSaveResponse> SaveAsync(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null) => (await SaveAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSaveResponse>> SaveAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthConditionsSaveResponse>(Method.Post, "api/HealthConditions/Save", body: request);

        /// <summary>
        /// Despite the Save_0 name, this takes a delete request and posts to the
        /// DeleteHealthCondition route, not Save. Callers must not treat it as a second save.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse Save_0(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null) => Save_0WithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse> Save_0WithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null) => Save_0AsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse> Save_0Async(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null) => (await Save_0AsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse>> Save_0AsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse>(Method.Post, "api/HealthConditions/DeleteHealthCondition", body: request);

        /// <summary>
        /// Both arguments are optional strings, so swapped positional arguments compile silently.
        /// Both members are always present in the anonymous object, in the order aPId, filter.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthConditionsSearchResponse Search(string aPId = null, string filter = null) => SearchWithHttpInfo(aPId, filter).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSearchResponse> SearchWithHttpInfo(string aPId = null, string filter = null) => SearchAsyncWithHttpInfo(aPId, filter).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthConditionsSearchResponse> SearchAsync(string aPId = null, string filter = null) => (await SearchAsyncWithHttpInfo(aPId, filter).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSearchResponse>> SearchAsyncWithHttpInfo(string aPId = null, string filter = null) => CallAsync<FendavoMobApiServicesFeaturesHealthConditionsSearchResponse>(Method.Get, "api/HealthConditions/Search", new { aPId, filter });
    }
}
