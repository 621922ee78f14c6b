using System;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IQuickSharesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Changes the expiration date of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse</returns>
        FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse ChangeExpirationDate(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null);

        /// <summary>
        /// Changes the expiration date of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse> ChangeExpirationDateWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null);
        /// <summary>
        /// Gets notes
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse</returns>
        FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse GetAllNotes(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null);

        /// <summary>
        /// Gets notes
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse> GetAllNotesWithHttpInfo(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null);
        /// <summary>
        /// Resets the PIN code of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesQuickSharesResetPinResponse</returns>
        FendavoMobApiServicesFeaturesQuickSharesResetPinResponse ResetPin(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null);

        /// <summary>
        /// Resets the PIN code of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesQuickSharesResetPinResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesQuickSharesResetPinResponse> ResetPinWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null);
        /// <summary>
        /// Sends out reminder e-mail about the quickshare
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse</returns>
        FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse SendReminderEmail(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null);

        /// <summary>
        /// Sends out reminder e-mail about the quickshare
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse> SendReminderEmailWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null);
        /// <summary>
        /// Shares the notes with an external physician
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse</returns>
        FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse ShareWithExternalPhysician(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null);

        /// <summary>
        /// Shares the notes with an external physician
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse> ShareWithExternalPhysicianWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null);
        /// <summary>
        /// Stops sharing a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse</returns>
        FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse StopSharing(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null);

        /// <summary>
        /// Stops sharing a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse> StopSharingWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Changes the expiration date of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse> ChangeExpirationDateAsync(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null);

        /// <summary>
        /// Changes the expiration date of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateResponse>> ChangeExpirationDateAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesChangeExpirationDateRequest request = null);
        /// <summary>
        /// Gets notes
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse> GetAllNotesAsync(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null);

        /// <summary>
        /// Gets notes
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesGetNotesResponse>> GetAllNotesAsyncWithHttpInfo(string aPId = null, Guid? id = null, int? pageNumber = null, int? pageSize = null);
        /// <summary>
        /// Resets the PIN code of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesQuickSharesResetPinResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesQuickSharesResetPinResponse> ResetPinAsync(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null);

        /// <summary>
        /// Resets the PIN code of a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesQuickSharesResetPinResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesResetPinResponse>> ResetPinAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesResetPinRequest request = null);
        /// <summary>
        /// Sends out reminder e-mail about the quickshare
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse> SendReminderEmailAsync(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null);

        /// <summary>
        /// Sends out reminder e-mail about the quickshare
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailResponse>> SendReminderEmailAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesSendReminderEmailRequest request = null);
        /// <summary>
        /// Shares the notes with an external physician
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse> ShareWithExternalPhysicianAsync(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null);

        /// <summary>
        /// Shares the notes with an external physician
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalResponse>> ShareWithExternalPhysicianAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesQuickShareExternalRequest request = null);
        /// <summary>
        /// Stops sharing a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse> StopSharingAsync(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null);

        /// <summary>
        /// Stops sharing a quick share
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesQuickSharesStopSharingResponse>> StopSharingAsyncWithHttpInfo(FendavoMobApiServicesFeaturesQuickSharesStopSharingRequest request = null);
        #endregion Asynchronous Operations
    }
}
