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
    public partial class ShortcutsApi : ApiAccessor, IShortcutsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ShortcutsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public ShortcutsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortcutsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public ShortcutsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Each operation has four entry points, and all of them funnel into the AsyncWithHttpInfo
        /// variant. The route and HTTP method are therefore set in exactly one place per operation.
        /// </summary>
        public FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse GetMobileShortcuts() => GetMobileShortcutsWithHttpInfo().Data;
        /// <summary>
        /// Blocks the caller until the request finishes. GetAwaiter().GetResult() rethrows the
        /// original exception rather than an AggregateException.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse> GetMobileShortcutsWithHttpInfo() => GetMobileShortcutsAsyncWithHttpInfo().GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) lets the continuation run off the captured context. Only Data is
        /// returned, so the status code and headers are dropped.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse> GetMobileShortcutsAsync() => (await GetMobileShortcutsAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse>> GetMobileShortcutsAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesMobileShortcutsGetShortcutsResponse>(Method.Get, "api/Shortcuts/GetMobileShortcuts");

        public FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse GetUserSelectedShortcuts(Guid? accountId) => GetUserSelectedShortcutsWithHttpInfo(accountId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse> GetUserSelectedShortcutsWithHttpInfo(Guid? accountId) => GetUserSelectedShortcutsAsyncWithHttpInfo(accountId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse> GetUserSelectedShortcutsAsync(Guid? accountId) => (await GetUserSelectedShortcutsAsyncWithHttpInfo(accountId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The anonymous member takes its name from the parameter, so renaming accountId also
        /// renames what is handed to CallAsync. A null accountId is passed through unchanged.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse>> GetUserSelectedShortcutsAsyncWithHttpInfo(Guid? accountId) => CallAsync<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsResponse>(Method.Get, "api/Shortcuts/GetUserSelectedShortcuts", new { accountId });

        public FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse GetUserShortcuts(Guid? accountId) => GetUserShortcutsWithHttpInfo(accountId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> GetUserShortcutsWithHttpInfo(Guid? accountId) => GetUserShortcutsAsyncWithHttpInfo(accountId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse> GetUserShortcutsAsync(Guid? accountId) => (await GetUserShortcutsAsyncWithHttpInfo(accountId).ConfigureAwait(false)).Data;
        /// <summary>
        /// Same argument shape as GetUserSelectedShortcuts, but a different route and the Full
        /// response type, so the two cannot be swapped.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse>> GetUserShortcutsAsyncWithHttpInfo(Guid? accountId) => CallAsync<FendavoMobApiServicesFeaturesMobileShortcutsGetUserShortcutsFullResponse>(Method.Get, "api/Shortcuts/GetUserShortcuts", new { accountId });

        public FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse SaveUserShortcuts(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null) => SaveUserShortcutsWithHttpInfo(accountId, saveUserShortcutsRequest).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse> SaveUserShortcutsWithHttpInfo(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null) => SaveUserShortcutsAsyncWithHttpInfo(accountId, saveUserShortcutsRequest).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse> SaveUserShortcutsAsync(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null) => (await SaveUserShortcutsAsyncWithHttpInfo(accountId, saveUserShortcutsRequest).ConfigureAwait(false)).Data;
        /// <summary>
        /// The only POST here. accountId goes alongside the body, and the body is null when the
        /// caller omits it.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse>> SaveUserShortcutsAsyncWithHttpInfo(Guid? accountId, FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsRequest saveUserShortcutsRequest = null) => CallAsync<FendavoMobApiServicesFeaturesMobileShortcutsSaveUserShortcutsResponse>(Method.Post, "api/Shortcuts/SaveUserShortcuts", new { accountId }, saveUserShortcutsRequest);
    }
}
