using System;

namespace IO.Swagger.Client
{
    /// <summary>
    /// Represents a set of configuration settings
    /// </summary>
    public class Configuration
    {
        private string _basePath;

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration" /> class.
        /// </summary>
        public Configuration()
        {
            ApiClient = new ApiClient(this);
        }

        /// <summary>
        /// Gets or sets the default configuration, used by every Api class built without one.
        /// </summary>
        public static Configuration Default { get; set; } = new Configuration();

        /// <summary>
        /// Default creation of exceptions for a given method name and response object:
        /// an exception only where no response came (status 0); every HTTP status gives an ApiResponse.
        /// </summary>
        public static readonly ExceptionFactory DefaultExceptionFactory = (methodName, response) =>
            response.StatusCode == 0
                ? new ApiException(0, String.Format("Error calling {0}: {1}", methodName, response.ErrorMessage), response.ErrorMessage)
                : null;

        /// <summary>
        /// Gets or sets the API client.
        /// </summary>
        public ApiClient ApiClient { get; set; }

        /// <summary>
        /// Gets or sets the base path; unset, the app's API base URL (App.AppSettings.BaseApiUrl) is read at each call.
        /// </summary>
        public string BasePath
        {
            get { return _basePath ?? global::Fendavo.Mobile.App.AppSettings.BaseApiUrl; }
            set { _basePath = value; }
        }
    }
}
