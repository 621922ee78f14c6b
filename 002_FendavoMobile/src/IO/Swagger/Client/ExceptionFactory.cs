using System;
using RestSharp;

namespace IO.Swagger.Client
{
    /// <summary>
    /// Creates the exception to raise for a failed API call.
    /// </summary>
    /// <param name="methodName">Name of the API method that was called</param>
    /// <param name="response">Response received from the server</param>
    /// <returns>The exception to raise, or null</returns>
    public delegate Exception ExceptionFactory(string methodName, IRestResponse response);
}
