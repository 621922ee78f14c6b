using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IHealthParameterReadingRecordsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse</returns>
        FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse AddMeasurementRecords(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse> AddMeasurementRecordsWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse</returns>
        FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse DeleteMeasurementRecords(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse> DeleteMeasurementRecordsWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse</returns>
        FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse EditMeasurementRecords(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse> EditMeasurementRecordsWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse> AddMeasurementRecordsAsync(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse>> AddMeasurementRecordsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse> DeleteMeasurementRecordsAsync(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse>> DeleteMeasurementRecordsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse> EditMeasurementRecordsAsync(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse>> EditMeasurementRecordsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest request = null);
        #endregion Asynchronous Operations
    }
}
