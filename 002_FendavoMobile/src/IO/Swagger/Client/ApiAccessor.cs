using System;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using RestSharp;

namespace IO.Swagger.Client
{
    /// <summary>
    /// What every Api class shares: its configuration, its exception factory and the call through the ApiClient.
    /// </summary>
    public abstract class ApiAccessor : IApiAccessor
    {
        /// <summary>
        /// Uses the given Configuration (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        protected ApiAccessor(Configuration configuration)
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

        protected Task<ApiResponse<T>> CallAsync<T>(Method method, string path, object query = null, object body = null, System.IO.Stream file = null, [CallerMemberName] string caller = null) =>
            Configuration.ApiClient.CallApiAsync<T>(method, path, query, body, file, ExceptionFactory, caller.Replace("AsyncWithHttpInfo", ""));
    }
}
