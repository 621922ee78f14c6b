using System;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IGrowthBookApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse CheckGender(string aPId);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse> CheckGenderWithHttpInfo(string aPId);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse EnableGrowthBook(string aPId = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse> EnableGrowthBookWithHttpInfo(string aPId = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse GetFriendGrowthBook(string parameterType = null, Guid? friendId = default(Guid?));

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse> GetFriendGrowthBookWithHttpInfo(string parameterType = null, Guid? friendId = default(Guid?));
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse GetFriendReferences(Guid? id = default(Guid?));

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse> GetFriendReferencesWithHttpInfo(Guid? id = default(Guid?));
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse GetGrowthBook(string aPId = null, string parameterType = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse> GetGrowthBookWithHttpInfo(string aPId = null, string parameterType = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse GetReferences(string aPId = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse> GetReferencesWithHttpInfo(string aPId = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse SaveGender(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse> SaveGenderWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse SelectFriendReference(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse> SelectFriendReferenceWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse SelectReference(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse> SelectReferenceWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesGrowthBookShareResponse</returns>
        FendavoMobApiServicesFeaturesGrowthBookShareResponse Share(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesGrowthBookShareResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesGrowthBookShareResponse> ShareWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse> CheckGenderAsync(string aPId);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse>> CheckGenderAsyncWithHttpInfo(string aPId);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse> EnableGrowthBookAsync(string aPId = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse>> EnableGrowthBookAsyncWithHttpInfo(string aPId = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse> GetFriendGrowthBookAsync(string parameterType = null, Guid? friendId = default(Guid?));

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse>> GetFriendGrowthBookAsyncWithHttpInfo(string parameterType = null, Guid? friendId = default(Guid?));
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse> GetFriendReferencesAsync(Guid? id = default(Guid?));

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse>> GetFriendReferencesAsyncWithHttpInfo(Guid? id = default(Guid?));
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse> GetGrowthBookAsync(string aPId = null, string parameterType = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse>> GetGrowthBookAsyncWithHttpInfo(string aPId = null, string parameterType = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse> GetReferencesAsync(string aPId = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse>> GetReferencesAsyncWithHttpInfo(string aPId = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse> SaveGenderAsync(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse>> SaveGenderAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse> SelectFriendReferenceAsync(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse>> SelectFriendReferenceAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse> SelectReferenceAsync(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse>> SelectReferenceAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesGrowthBookShareResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesGrowthBookShareResponse> ShareAsync(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesGrowthBookShareResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookShareResponse>> ShareAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null);
        #endregion Asynchronous Operations
    }
}
