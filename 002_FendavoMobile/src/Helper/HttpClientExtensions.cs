/*
 * Adds an extension that sends a GET whose request headers come from a dictionary, and disposes
 * the request message once the response has arrived.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Helper
{
    public static class HttpClientExtensions
    {
        public static async Task<HttpResponseMessage> GetWithHeadersAsync(this HttpClient httpClient, string requestUri, Dictionary<string,string> headers)
        {
            using (var request = new HttpRequestMessage(HttpMethod.Get,requestUri))
            {
                foreach(var head in headers)
                {
                    // Headers.Add validates each name and value as it adds them; a null dictionary
                    // fails at the loop.
                    request.Headers.Add(head.Key, head.Value);
                }            
                return await httpClient.SendAsync(request);
            }
        }
    }
}
