using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ILanguagesApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Gets all available languages
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse</returns>
        FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse GetAll();

        /// <summary>
        /// Gets all available languages
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse> GetAllWithHttpInfo();
        /// <summary>
        /// Saves the chosen language
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse</returns>
        FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse Save(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null);

        /// <summary>
        /// Saves the chosen language
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse> SaveWithHttpInfo(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Gets all available languages
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse> GetAllAsync();

        /// <summary>
        /// Gets all available languages
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse>> GetAllAsyncWithHttpInfo();
        /// <summary>
        /// Saves the chosen language
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse> SaveAsync(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null);

        /// <summary>
        /// Saves the chosen language
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse>> SaveAsyncWithHttpInfo(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null);
        #endregion Asynchronous Operations
    }
}
