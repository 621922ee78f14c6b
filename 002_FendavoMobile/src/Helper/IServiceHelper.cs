/*
 * Declares an asynchronous HTTP helper: POST, GET, PUT, PATCH and DELETE calls keyed by a URL
 * string, some carrying a model, plus multipart uploads built from MultipartFormDataContent.
 * Overloads differ mainly in what they return: a bool, a string, a byte array or a caller-chosen
 * generic type. ConfigureHttpClient is the one synchronous member.
 */
using System.Net.Http;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Helper
{
    public interface IServiceHelper
    {
        Task<bool> Post(string Url);
        Task<string> Post<TPost>(TPost model, string Url);
        Task<TReturn> Post<TPost, TReturn>(TPost model, string Url);
        Task<bool> PostPurchase<TPost>(TPost model, string Url);
        Task<TGet> Get<TGet>(string Url, bool UseCache = true, string headerParameter = null, bool isApiCall = false, bool isWithBasicURL = false);
        Task<byte[]> Get(string Url);
        Task<string> Put<TPut>(TPut model, string Url);
        Task<bool> Patch<TPost>(TPost model, string Url);
        Task<string> Delete(string Url);
        Task<TResponse> MultiPartImageUpload<TResponse>(MultipartFormDataContent model, string Url);
        Task<bool> FileUpload(MultipartFormDataContent model, string Url);
        Task<bool> UpdateFileUpload(MultipartFormDataContent model, string Url);
        Task<TResponse> MultiPartImageUploadVaccine<TResponse>(MultipartFormDataContent model, string Url);

        void ConfigureHttpClient();

        /// <summary>
        /// A call such as Post(url) with no type argument binds to Post(string), because TReturn
        /// cannot be inferred; reaching this overload needs TReturn named explicitly.
        /// </summary>
        Task<TReturn> Post<TReturn>(string Url);

        Task<bool> Patch(string Url);
    }
}
