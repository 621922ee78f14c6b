using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IOrgansApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Gets all the organs
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesOrgansGetOrgansResponse</returns>
        FendavoMobApiServicesFeaturesOrgansGetOrgansResponse GetOrgans();

        /// <summary>
        /// Gets all the organs
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesOrgansGetOrgansResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse> GetOrgansWithHttpInfo();
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Gets all the organs
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesOrgansGetOrgansResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse> GetOrgansAsync();

        /// <summary>
        /// Gets all the organs
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesOrgansGetOrgansResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse>> GetOrgansAsyncWithHttpInfo();
        #endregion Asynchronous Operations
    }
}
