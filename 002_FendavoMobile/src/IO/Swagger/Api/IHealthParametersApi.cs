using System;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IHealthParametersApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Gets all health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse</returns>
        FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse GetAllHealthParameters(string aPId);

        /// <summary>
        /// Gets all health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse> GetAllHealthParametersWithHttpInfo(string aPId);
        /// <summary>
        /// Gets the details of a health parameter
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse</returns>
        FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse GetHealthParameterDetails(string aPId = null, Guid? id = null);

        /// <summary>
        /// Gets the details of a health parameter
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse> GetHealthParameterDetailsWithHttpInfo(string aPId = null, Guid? id = null);
        /// <summary>
        /// Gets health parameter information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse</returns>
        FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse GetHealthParameterInfo(string aPId = null, Guid? id = null);

        /// <summary>
        /// Gets health parameter information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse> GetHealthParameterInfoWithHttpInfo(string aPId = null, Guid? id = null);
        /// <summary>
        /// Gets measurement records
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse</returns>
        FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse GetMeasurementRecords(string aPId = null, Guid? id = null, Guid? recordNumber = null);

        /// <summary>
        /// Gets measurement records
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse> GetMeasurementRecordsWithHttpInfo(string aPId = null, Guid? id = null, Guid? recordNumber = null);
        /// <summary>
        /// Saves health parameters and measurements
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse</returns>
        FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse SaveHealthParameters(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null);

        /// <summary>
        /// Saves health parameters and measurements
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse> SaveHealthParametersWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null);
        /// <summary>
        /// Shares measurement record
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParametersShareResponse</returns>
        FendavoMobApiServicesFeaturesHealthParametersShareResponse Share(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null);

        /// <summary>
        /// Shares measurement record
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParametersShareResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParametersShareResponse> ShareWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null);
        /// <summary>
        /// Updates the order of health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse</returns>
        FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse UpdateOrder(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null);

        /// <summary>
        /// Updates the order of health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse> UpdateOrderWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Gets all health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse> GetAllHealthParametersAsync(string aPId);

        /// <summary>
        /// Gets all health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse>> GetAllHealthParametersAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Gets the details of a health parameter
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse> GetHealthParameterDetailsAsync(string aPId = null, Guid? id = null);

        /// <summary>
        /// Gets the details of a health parameter
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse>> GetHealthParameterDetailsAsyncWithHttpInfo(string aPId = null, Guid? id = null);
        /// <summary>
        /// Gets health parameter information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse> GetHealthParameterInfoAsync(string aPId = null, Guid? id = null);

        /// <summary>
        /// Gets health parameter information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse>> GetHealthParameterInfoAsyncWithHttpInfo(string aPId = null, Guid? id = null);
        /// <summary>
        /// Gets measurement records
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse> GetMeasurementRecordsAsync(string aPId = null, Guid? id = null, Guid? recordNumber = null);

        /// <summary>
        /// Gets measurement records
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse>> GetMeasurementRecordsAsyncWithHttpInfo(string aPId = null, Guid? id = null, Guid? recordNumber = null);
        /// <summary>
        /// Saves health parameters and measurements
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse> SaveHealthParametersAsync(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null);

        /// <summary>
        /// Saves health parameters and measurements
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersResponse>> SaveHealthParametersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest request = null);
        /// <summary>
        /// Shares measurement record
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParametersShareResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParametersShareResponse> ShareAsync(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null);

        /// <summary>
        /// Shares measurement record
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParametersShareResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersShareResponse>> ShareAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersShareRequest request = null);
        /// <summary>
        /// Updates the order of health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse> UpdateOrderAsync(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null);

        /// <summary>
        /// Updates the order of health parameters
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParametersUpdateOrderResponse>> UpdateOrderAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest request = null);
        #endregion Asynchronous Operations
    }
}
