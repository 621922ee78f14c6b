using System;
using System.Net;

namespace IO.Swagger.Client
{
    /// <summary>
    /// The parts of an HTTP response that an <see cref="ExceptionFactory"/> reads
    /// (RestSharp 107 and later no longer have their own IRestResponse).
    /// </summary>
    public interface IRestResponse
    {
        /// <summary>
        /// HTTP status code; 0 when no response came.
        /// </summary>
        HttpStatusCode StatusCode { get; }

        /// <summary>
        /// Response body as text.
        /// </summary>
        string Content { get; }

        /// <summary>
        /// Transport error message, if any.
        /// </summary>
        string ErrorMessage { get; }

        /// <summary>
        /// Transport exception, if any.
        /// </summary>
        Exception ErrorException { get; }
    }
}
