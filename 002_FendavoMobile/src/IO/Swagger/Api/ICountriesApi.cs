using System.Threading.Tasks;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ICountriesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Get available countries.
        /// </summary>
        /// <remarks>
        /// This Api is used to get available countries.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse</returns>
        FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse GetAllCountries();

        /// <summary>
        /// Get available countries.
        /// </summary>
        /// <remarks>
        /// This Api is used to get available countries.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse> GetAllCountriesWithHttpInfo();
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Get available countries.
        /// </summary>
        /// <remarks>
        /// This Api is used to get available countries.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse> GetAllCountriesAsync();

        /// <summary>
        /// Get available countries.
        /// </summary>
        /// <remarks>
        /// This Api is used to get available countries.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse>> GetAllCountriesAsyncWithHttpInfo();
        #endregion Asynchronous Operations
    }
}
