using System.Threading.Tasks;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IBFPCalculatorApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// BFP required fields for one participant per result.
        /// </summary>
        /// <remarks>
        /// Get required fields for BFP calculation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse</returns>
        FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse GetRequiredFields(string aPId = null);

        /// <summary>
        /// BFP required fields for one participant per result.
        /// </summary>
        /// <remarks>
        /// Get required fields for BFP calculation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse> GetRequiredFieldsWithHttpInfo(string aPId = null);
        /// <summary>
        /// Save the calculated body fat percentage of the specified AC
        /// </summary>
        /// <remarks>
        /// Save body fat percentage.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse</returns>
        FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse SaveBodyFatPercentage(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null);

        /// <summary>
        /// Save the calculated body fat percentage of the specified AC
        /// </summary>
        /// <remarks>
        /// Save body fat percentage.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse> SaveBodyFatPercentageWithHttpInfo(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// BFP required fields for one participant per result.
        /// </summary>
        /// <remarks>
        /// Get required fields for BFP calculation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse> GetRequiredFieldsAsync(string aPId = null);

        /// <summary>
        /// BFP required fields for one participant per result.
        /// </summary>
        /// <remarks>
        /// Get required fields for BFP calculation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorGetRequiredFieldsResponse>> GetRequiredFieldsAsyncWithHttpInfo(string aPId = null);
        /// <summary>
        /// Save the calculated body fat percentage of the specified AC
        /// </summary>
        /// <remarks>
        /// Save body fat percentage.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse> SaveBodyFatPercentageAsync(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null);

        /// <summary>
        /// Save the calculated body fat percentage of the specified AC
        /// </summary>
        /// <remarks>
        /// Save body fat percentage.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageResponse>> SaveBodyFatPercentageAsyncWithHttpInfo(FendavoMobApiServicesFeaturesBFPCalculatorSaveBodyFatPercentageRequest request = null);
        #endregion Asynchronous Operations
    }
}
