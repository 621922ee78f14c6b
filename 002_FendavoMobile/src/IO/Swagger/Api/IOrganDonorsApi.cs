using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IOrganDonorsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Checks whether the organ donor has been informed
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse</returns>
        FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse CheckOrganDonorInformed(string aPId);

        /// <summary>
        /// Checks whether the organ donor has been informed
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse> CheckOrganDonorInformedWithHttpInfo(string aPId);
        /// <summary>
        /// Gets the organ donation sign-up data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse</returns>
        FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse GetInfoForSignUp(string aPId);

        /// <summary>
        /// Gets the organ donation sign-up data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse> GetInfoForSignUpWithHttpInfo(string aPId);
        /// <summary>
        /// Gets organ donation information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse</returns>
        FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse GetOrganDonor(string aPId);

        /// <summary>
        /// Gets organ donation information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse> GetOrganDonorWithHttpInfo(string aPId);
        /// <summary>
        /// Gets the organ donation details
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse</returns>
        FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse GetOrganDonorDetails(string aPId);

        /// <summary>
        /// Gets the organ donation details
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse> GetOrganDonorDetailsWithHttpInfo(string aPId);
        /// <summary>
        /// Save organ donor information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse</returns>
        FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse SaveOrganDonor(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null);

        /// <summary>
        /// Save organ donor information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse> SaveOrganDonorWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null);
        /// <summary>
        /// Get the transplant popup data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse</returns>
        FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse ShowTransplantPopup();

        /// <summary>
        /// Get the transplant popup data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse> ShowTransplantPopupWithHttpInfo();
        /// <summary>
        /// Signs up for organ donation
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse</returns>
        FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse SignUpForOrganDonor(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null);

        /// <summary>
        /// Signs up for organ donation
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse> SignUpForOrganDonorWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Checks whether the organ donor has been informed
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse> CheckOrganDonorInformedAsync(string aPId);

        /// <summary>
        /// Checks whether the organ donor has been informed
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse>> CheckOrganDonorInformedAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Gets the organ donation sign-up data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse> GetInfoForSignUpAsync(string aPId);

        /// <summary>
        /// Gets the organ donation sign-up data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse>> GetInfoForSignUpAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Gets organ donation information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse> GetOrganDonorAsync(string aPId);

        /// <summary>
        /// Gets organ donation information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse>> GetOrganDonorAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Gets the organ donation details
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse> GetOrganDonorDetailsAsync(string aPId);

        /// <summary>
        /// Gets the organ donation details
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse>> GetOrganDonorDetailsAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Save organ donor information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse> SaveOrganDonorAsync(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null);

        /// <summary>
        /// Save organ donor information
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse>> SaveOrganDonorAsyncWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null);
        /// <summary>
        /// Get the transplant popup data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse> ShowTransplantPopupAsync();

        /// <summary>
        /// Get the transplant popup data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse>> ShowTransplantPopupAsyncWithHttpInfo();
        /// <summary>
        /// Signs up for organ donation
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse> SignUpForOrganDonorAsync(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null);

        /// <summary>
        /// Signs up for organ donation
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse>> SignUpForOrganDonorAsyncWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null);
        #endregion Asynchronous Operations
    }
}
