using System;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;
using RestSharp;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class LanguagesApi : ApiAccessor, ILanguagesApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LanguagesApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public LanguagesApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LanguagesApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public LanguagesApi(Configuration configuration = null) : base(configuration)
        {
        }

        public FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse GetAll() => GetAllWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse> GetAllWithHttpInfo() => GetAllAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse> GetAllAsync() => (await GetAllAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse>> GetAllAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse>(Method.Get, "api/Languages/GetAll");

        public FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse Save(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null) => SaveWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse> SaveWithHttpInfo(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null) => SaveAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse> SaveAsync(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null) => (await SaveAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse>> SaveAsyncWithHttpInfo(FendavoMobApiServicesFeaturesLanguagesChangeLanguageRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesLanguagesChangeLanguageResponse>(Method.Post, "api/Languages/Save", body: request);
    }
}
