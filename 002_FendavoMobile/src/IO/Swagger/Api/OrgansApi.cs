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
    public partial class OrgansApi : ApiAccessor, IOrgansApi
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
        public OrgansApi(Configuration configuration = null) : base(configuration)
        {
        }

        public FendavoMobApiServicesFeaturesOrgansGetOrgansResponse GetOrgans() => GetOrgansWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse> GetOrgansWithHttpInfo() => GetOrgansAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse> GetOrgansAsync() => (await GetOrgansAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse>> GetOrgansAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesOrgansGetOrgansResponse>(Method.Get, "api/Organs/GetOrgans");
    }
}
