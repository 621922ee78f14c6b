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
    public partial class HealthParameterReadingRecordsApi : ApiAccessor, IHealthParameterReadingRecordsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthParameterReadingRecordsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public HealthParameterReadingRecordsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthParameterReadingRecordsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public HealthParameterReadingRecordsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Each endpoint comes in four forms, each built on the next. The plain call returns only
        /// Data. The WithHttpInfo call blocks on the async one. The AsyncWithHttpInfo call is the
        /// only one that issues the request, so a change to route, verb or body belongs in that
        /// form alone.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse AddMeasurementRecords(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null) => AddMeasurementRecordsWithHttpInfo(request).Data;
        /// <summary>
        /// GetAwaiter().GetResult() blocks the calling thread until the request finishes. It
        /// rethrows the original exception rather than wrapping it in an AggregateException.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse> AddMeasurementRecordsWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null) => AddMeasurementRecordsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) lets the continuation that reads Data run without returning to the
        /// caller's synchronization context. Status code and headers are dropped here; use the
        /// WithHttpInfo form to see them.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse> AddMeasurementRecordsAsync(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null) => (await AddMeasurementRecordsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// A null request is handed to CallAsync as the body unchanged. Nothing in this class
        /// checks it.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse>> AddMeasurementRecordsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse>(Method.Post, "api/HealthParameterReadingRecords/AddMeasurementRecords", body: request);

        public FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse DeleteMeasurementRecords(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null) => DeleteMeasurementRecordsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse> DeleteMeasurementRecordsWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null) => DeleteMeasurementRecordsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse> DeleteMeasurementRecordsAsync(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null) => (await DeleteMeasurementRecordsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Deletion is sent as a POST with the request in the body, not as an HTTP DELETE. The verb
        /// and route must stay as they are for the server to match them.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse>> DeleteMeasurementRecordsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse>(Method.Post, "api/HealthParameterReadingRecords/DeleteMeasurementRecords", body: request);

        public FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse EditMeasurementRecords(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null) => EditMeasurementRecordsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse> EditMeasurementRecordsWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null) => EditMeasurementRecordsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse> EditMeasurementRecordsAsync(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null) => (await EditMeasurementRecordsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Add, Delete and Edit differ only in route and in request and response types. All three
        /// post their request as the body.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse>> EditMeasurementRecordsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse>(Method.Post, "api/HealthParameterReadingRecords/EditMeasurementRecords", body: request);
    }
}
