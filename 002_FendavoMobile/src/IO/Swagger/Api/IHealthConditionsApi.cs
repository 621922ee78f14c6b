using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IHealthConditionsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse</returns>
        FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse GetAllHealthConditions(string aPId);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse> GetAllHealthConditionsWithHttpInfo(string aPId);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse</returns>
        FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse GetHealthConditions(string aPId);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse> GetHealthConditionsWithHttpInfo(string aPId);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse</returns>
        FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse GetHepatitisTypes();

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse> GetHepatitisTypesWithHttpInfo();
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthConditionsSaveResponse</returns>
        FendavoMobApiServicesFeaturesHealthConditionsSaveResponse Save(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthConditionsSaveResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSaveResponse> SaveWithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse</returns>
        FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse Save_0(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse> Save_0WithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthConditionsSearchResponse</returns>
        FendavoMobApiServicesFeaturesHealthConditionsSearchResponse Search(string aPId = null, string filter = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthConditionsSearchResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSearchResponse> SearchWithHttpInfo(string aPId = null, string filter = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse> GetAllHealthConditionsAsync(string aPId);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse>> GetAllHealthConditionsAsyncWithHttpInfo(string aPId);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse> GetHealthConditionsAsync(string aPId);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse>> GetHealthConditionsAsyncWithHttpInfo(string aPId);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse> GetHepatitisTypesAsync();

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse>> GetHepatitisTypesAsyncWithHttpInfo();
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthConditionsSaveResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthConditionsSaveResponse> SaveAsync(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthConditionsSaveResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSaveResponse>> SaveAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsSaveRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse> Save_0Async(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionResponse>> Save_0AsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthConditionsSearchResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthConditionsSearchResponse> SearchAsync(string aPId = null, string filter = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthConditionsSearchResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthConditionsSearchResponse>> SearchAsyncWithHttpInfo(string aPId = null, string filter = null);
        #endregion Asynchronous Operations
    }
}
