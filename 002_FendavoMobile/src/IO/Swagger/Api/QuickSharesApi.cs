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
    public partial class QuickSharesApi : ApiAccessor, IQuickSharesApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="QuickSharesApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public QuickSharesApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="QuickSharesApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public QuickSharesApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Every write in this class is a POST with the request as the body. None of them check the
        /// request for null before handing it to CallAsync.
        /// </summary>
        public FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse ChangeExpirationDate(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null) => ChangeExpirationDateWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse> ChangeExpirationDateWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null) => ChangeExpirationDateAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse> ChangeExpirationDateAsync(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null) => (await ChangeExpirationDateAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse>> ChangeExpirationDateAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse>(Method.Post, "api/QuickShares/ChangeExpirationDate", body: request);

        /// <summary>
        /// GetAllNotes is the only paged call here. pageNumber and pageSize are not range-checked
        /// in this class, so zero, negative or null values reach CallAsync as given.
        /// </summary>
        public FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse GetAllNotes(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null) => GetAllNotesWithHttpInfo(aPId, id, pageNumber, pageSize).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse> GetAllNotesWithHttpInfo(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null) => GetAllNotesAsyncWithHttpInfo(aPId, id, pageNumber, pageSize).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse> GetAllNotesAsync(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null) => (await GetAllNotesAsyncWithHttpInfo(aPId, id, pageNumber, pageSize).ConfigureAwait(false)).Data;
        /// <summary>
        /// The route segment is GetAllNotes while the response type is GetNotesResponse. The route
        /// string, not the type name, decides which endpoint is called.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse>> GetAllNotesAsyncWithHttpInfo(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null) => CallAsync<FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse>(Method.Get, "api/QuickShares/GetAllNotes", new { aPId, id, pageNumber, pageSize });

        /// <summary>
        /// ResetPin sends no PIN or identifier of its own. Whatever the server needs must be inside
        /// the request object.
        /// </summary>
        public FendavoMobApiServicesFeaturesQuickSharesResetPinResponse ResetPin(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null) => ResetPinWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesQuickSharesResetPinResponse> ResetPinWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null) => ResetPinAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesQuickSharesResetPinResponse> ResetPinAsync(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null) => (await ResetPinAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesResetPinResponse>> ResetPinAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesQuickSharesResetPinResponse>(Method.Post, "api/QuickShares/ResetPin", body: request);

        public FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse SendReminderEmail(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null) => SendReminderEmailWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse> SendReminderEmailWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null) => SendReminderEmailAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse> SendReminderEmailAsync(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null) => (await SendReminderEmailAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse>> SendReminderEmailAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse>(Method.Post, "api/QuickShares/SendReminderEmail", body: request);

        /// <summary>
        /// The method and route say ShareWithExternalPhysician, while the types say
        /// QuickShareExternal. Renaming one side does not rename the other.
        /// </summary>
        public FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse ShareWithExternalPhysician(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null) => ShareWithExternalPhysicianWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse> ShareWithExternalPhysicianWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null) => ShareWithExternalPhysicianAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse> ShareWithExternalPhysicianAsync(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null) => (await ShareWithExternalPhysicianAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse>> ShareWithExternalPhysicianAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse>(Method.Post, "api/QuickShares/ShareWithExternalPhysician", body: request);

        /// <summary>
        /// The blocking StopSharing waits for the server's answer before returning. A caller on a
        /// UI thread stays blocked for the full round trip.
        /// </summary>
        public FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse StopSharing(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null) => StopSharingWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse> StopSharingWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null) => StopSharingAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse> StopSharingAsync(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null) => (await StopSharingAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// StopSharing and ChangeExpirationDate differ only in route and types. Both post their
        /// request as the body.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse>> StopSharingAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse>(Method.Post, "api/QuickShares/StopSharing", body: request);
    }
}
