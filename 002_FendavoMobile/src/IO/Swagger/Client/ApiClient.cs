using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Storage;
using Newtonsoft.Json;
using RestSharp;

namespace IO.Swagger.Client
{
    /// <summary>
    /// API client is mainly responsible for making the HTTP call to the API backend.
    /// </summary>
    public class ApiClient
    {
        // One RestClient (one HttpClient) for all calls; each request carries an absolute URL.
        private static readonly RestClient Client = new RestClient();

        /// <summary>
        /// Initializes a new instance of the <see cref="ApiClient" /> class.
        /// </summary>
        /// <param name="config">An instance of Configuration.</param>
        public ApiClient(Configuration config = null)
        {
            Configuration = config ?? Configuration.Default;
        }

        /// <summary>
        /// Gets or sets the Configuration.
        /// </summary>
        public Configuration Configuration { get; set; }

        /// <summary>
        /// Makes the HTTP request: path relative to the base path, the properties of query as query
        /// parameters (as form fields when a file is sent), body as JSON, file as multipart "formFile".
        /// Every HTTP status gives an ApiResponse (Data only from a 2xx JSON body).
        /// </summary>
        public async Task<ApiResponse<T>> CallApiAsync<T>(Method method, string path, object query, object body,
            Stream file, ExceptionFactory exceptionFactory, string methodName)
        {
            var basePath = Configuration.BasePath ?? "";
            var request = new RestRequest(new Uri(new Uri(basePath.EndsWith("/") ? basePath : basePath + "/"), path), method);
            // Same headers as the app's ServiceHelper sends.
            var token = Preferences.Get("FendavoUserToken", null);
            if (!string.IsNullOrEmpty(token))
                request.AddHeader("Authorization", "Bearer " + token);
            var language = Preferences.Get("LanguageCulture", null);
            if (!string.IsNullOrEmpty(language))
                request.AddHeader("Accept-Language", language);
            request.AddHeader("Date-Now", DateTime.Now.ToString("yyyyMMdd"));
            request.AddHeader("buildData", "06242021");
            request.AddHeader("Ocp-Apim-Subscription-Key", "YOUR_APIM_SUBSCRIPTION_KEY");
            request.AddHeader("AppName", AppInfo.Name ?? "");
            request.AddHeader("VersionBuildNumber", $"V {VersionTracking.CurrentVersion} ({VersionTracking.CurrentBuild})");
            if (query != null)
                foreach (var property in query.GetType().GetProperties())
                {
                    var value = property.GetValue(query);
                    if (value == null) continue;
                    var text = ParameterToString(value);
                    if (file != null) request.AddParameter(property.Name, text);
                    else request.AddQueryParameter(property.Name, text);
                }
            if (body != null)
                request.AddStringBody(JsonConvert.SerializeObject(body), ContentType.Json);
            if (file != null)
            {
                request.AlwaysMultipartFormData = true;
                request.AddFile("formFile", () => file, "formFile");
            }

            var response = await Client.ExecuteAsync(request).ConfigureAwait(false);
            var exception = exceptionFactory?.Invoke(methodName, new RestResponseInfo(response));
            if (exception != null) throw exception;

            var headers = new Dictionary<string, string>();
            foreach (var header in response.Headers ?? new List<HeaderParameter>())
                headers[header.Name] = Convert.ToString(header.Value);
            var data = default(T);
            if (response.IsSuccessful && !string.IsNullOrWhiteSpace(response.Content))
            {
                try { data = JsonConvert.DeserializeObject<T>(response.Content); }
                catch (JsonException) { }
            }
            return new ApiResponse<T>((int)response.StatusCode, headers, data);
        }

        /// <summary>
        /// If parameter is DateTime, output in ISO 8601 format; otherwise its invariant text.
        /// </summary>
        public static string ParameterToString(object obj)
        {
            if (obj is DateTime dateTime) return dateTime.ToString("o", CultureInfo.InvariantCulture);
            if (obj is bool boolean) return boolean ? "true" : "false";
            return Convert.ToString(obj, CultureInfo.InvariantCulture);
        }

        private class RestResponseInfo : IRestResponse
        {
            private readonly RestResponse _response;
            public RestResponseInfo(RestResponse response) { _response = response; }
            public HttpStatusCode StatusCode => _response.StatusCode;
            public string Content => _response.Content;
            public string ErrorMessage => _response.ErrorMessage;
            public Exception ErrorException => _response.ErrorException;
        }
    }
}
