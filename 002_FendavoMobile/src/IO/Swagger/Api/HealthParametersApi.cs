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
    public partial class HealthParametersApi : ApiAccessor, IHealthParametersApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="HealthParametersApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public HealthParametersApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="HealthParametersApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public HealthParametersApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// aPId has no default here, unlike the other GET calls in this class, so every caller must
        /// supply it. Passing null still compiles, and null is sent on as given.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse GetAllHealthParameters(string aPId) => GetAllHealthParametersWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse> GetAllHealthParametersWithHttpInfo(string aPId) => GetAllHealthParametersAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse> GetAllHealthParametersAsync(string aPId) => (await GetAllHealthParametersAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The anonymous object takes its member name from the parameter. Renaming aPId also
        /// renames the member CallAsync receives for the query.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse>> GetAllHealthParametersAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse>(Method.Get, "api/HealthParameters/GetAllHealthParameters", new { aPId });

        /// <summary>
        /// Both arguments are optional. Null values go to CallAsync unchanged, and this class does
        /// not require either one to be set.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse GetHealthParameterDetails(string aPId = null, Guid? id = null) => GetHealthParameterDetailsWithHttpInfo(aPId, id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse> GetHealthParameterDetailsWithHttpInfo(string aPId = null, Guid? id = null) => GetHealthParameterDetailsAsyncWithHttpInfo(aPId, id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse> GetHealthParameterDetailsAsync(string aPId = null, Guid? id = null) => (await GetHealthParameterDetailsAsyncWithHttpInfo(aPId, id).ConfigureAwait(false)).Data;
        /// <summary>
        /// Details and Info send the same two query members to different routes. Keep the parameter
        /// names aPId and id, because they become the member names.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse>> GetHealthParameterDetailsAsyncWithHttpInfo(string aPId = null, Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse>(Method.Get, "api/HealthParameters/GetHealthParameterDetails", new { aPId, id });

        public FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse GetHealthParameterInfo(string aPId = null, Guid? id = null) => GetHealthParameterInfoWithHttpInfo(aPId, id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse> GetHealthParameterInfoWithHttpInfo(string aPId = null, Guid? id = null) => GetHealthParameterInfoAsyncWithHttpInfo(aPId, id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse> GetHealthParameterInfoAsync(string aPId = null, Guid? id = null) => (await GetHealthParameterInfoAsyncWithHttpInfo(aPId, id).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse>> GetHealthParameterInfoAsyncWithHttpInfo(string aPId = null, Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse>(Method.Get, "api/HealthParameters/GetHealthParameterInfo", new { aPId, id });

        /// <summary>
        /// recordNumber is typed Guid?, so callers pass a Guid or null, never an integer.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse GetMeasurementRecords(string aPId = null, Guid? id = null, Guid? recordNumber = null) => GetMeasurementRecordsWithHttpInfo(aPId, id, recordNumber).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse> GetMeasurementRecordsWithHttpInfo(string aPId = null, Guid? id = null, Guid? recordNumber = null) => GetMeasurementRecordsAsyncWithHttpInfo(aPId, id, recordNumber).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse> GetMeasurementRecordsAsync(string aPId = null, Guid? id = null, Guid? recordNumber = null) => (await GetMeasurementRecordsAsyncWithHttpInfo(aPId, id, recordNumber).ConfigureAwait(false)).Data;
        /// <summary>
        /// All three query members are named after the parameters, so each parameter name is part
        /// of the request shape.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse>> GetMeasurementRecordsAsyncWithHttpInfo(string aPId = null, Guid? id = null, Guid? recordNumber = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse>(Method.Get, "api/HealthParameters/GetMeasurementRecords", new { aPId, id, recordNumber });

        /// <summary>
        /// In this class, writes use POST with the request as the body and reads use GET with a
        /// query object. A null request passes through unchecked.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse SaveHealthParameters(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null) => SaveHealthParametersWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse> SaveHealthParametersWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null) => SaveHealthParametersAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse> SaveHealthParametersAsync(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null) => (await SaveHealthParametersAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse>> SaveHealthParametersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse>(Method.Post, "api/HealthParameters/SaveHealthParameters", body: request);

        /// <summary>
        /// This route sits under HealthParameters. SharingMedicalDataApi has a separate
        /// ShareHealthParameter route with its own request and response types, so the two cannot be
        /// swapped.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthParametersShareResponse Share(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null) => ShareWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParametersShareResponse> ShareWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null) => ShareAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParametersShareResponse> ShareAsync(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null) => (await ShareAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersShareResponse>> ShareAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParametersShareResponse>(Method.Post, "api/HealthParameters/Share", body: request);

        /// <summary>
        /// Like every WithHttpInfo form here, the blocking UpdateOrder holds the calling thread for
        /// the whole round trip.
        /// </summary>
        public FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse UpdateOrder(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null) => UpdateOrderWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse> UpdateOrderWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null) => UpdateOrderAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse> UpdateOrderAsync(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null) => (await UpdateOrderAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse>> UpdateOrderAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse>(Method.Post, "api/HealthParameters/UpdateOrder", body: request);
    }
}
