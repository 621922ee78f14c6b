using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;
using RestSharp;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class OrgansApi : IOrgansApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrgansApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public OrgansApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrgansApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public OrgansApi(Configuration configuration = null)
        {
            this.Configuration = configuration ?? Configuration.Default;
            ExceptionFactory = Configuration.DefaultExceptionFactory;
        }

        /// <summary>
        /// Gets or sets the configuration object
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Provides a factory method hook for the creation of exceptions.
        /// </summary>
        public ExceptionFactory ExceptionFactory { get; set; }

        /// <summary>
        /// Gets the base path of the API client.
        /// </summary>
        public String GetBasePath() => Configuration.BasePath;

        private Task<ApiResponse<T>> CallAsync<T>(Method method, string path, object query = null, object body = null, System.IO.Stream file = null, [CallerMemberName] string caller = null) =>
            Configuration.ApiClient.CallApiAsync<T>(method, path, query, body, file, ExceptionFactory, caller.Replace("AsyncWithHttpInfo", ""));

        public FendavoMobApiServicesFeaturesOrgansGetOrgansResponse GetOrgans() => GetOrgansWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse> GetOrgansWithHttpInfo() => GetOrgansAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse> GetOrgansAsync() => (await GetOrgansAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse>> GetOrgansAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse>(Method.Get, "api/Organs/GetOrgans");
    }
}
