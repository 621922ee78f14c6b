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
    public partial class CountriesApi : ApiAccessor, ICountriesApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CountriesApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public CountriesApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CountriesApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public CountriesApi(Configuration configuration = null) : base(configuration)
        {
        }

        public FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse GetAllCountries() => GetAllCountriesWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse> GetAllCountriesWithHttpInfo() => GetAllCountriesAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse> GetAllCountriesAsync() => (await GetAllCountriesAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse>> GetAllCountriesAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse>(Method.Get, "api/Countries/GetAllCountries");
    }
}
