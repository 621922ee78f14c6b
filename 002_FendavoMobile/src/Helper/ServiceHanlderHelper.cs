/*
 * Routes the app's REST calls through one shared HttpClient held by a lazily created single
 * instance, and logs most calls as analytics events. Reads (GetProccess, PostProcessVitalSign) go
 * through a URL-keyed response cache in CacheMonkeyHelper. Fresh entries are served without a
 * request, expired ones are requested again with an If-None-Match header, and 200 bodies are
 * stored with their ETag and lifetime; offline, any cached body is returned. Writes (POST, PUT,
 * PATCH, DELETE and multipart uploads) return the raw response and, on success, invalidate cache
 * entries by a tag cut from the URL. Until ServiceHanlderHelperIntializer supplies a client,
 * requests use the default HttpClient created with the instance.
 */
using Fendavo.Mobile.IServices;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Net.Http.Headers;
using Microsoft.Maui.Controls;
using System.Text.Json;
using Microsoft.Maui.Networking;
using System.Resources;

namespace Fendavo.Mobile.Helper
{
    /// <summary>
    /// Methods that check their arguments return null for a null Url, or a null model where one is
    /// checked, instead of throwing; the others send whatever they are given.
    /// </summary>
    public class ServiceHanlderHelper
    {
        private readonly IAuthService _authService;

        /// <summary>
        /// Lazy builds the instance on the first read of Instance; in its default thread-safety
        /// mode, concurrent first reads still create only one.
        /// </summary>
        private static readonly Lazy<ServiceHanlderHelper> instance =
            new Lazy<ServiceHanlderHelper>
            (() =>
            {
                return new ServiceHanlderHelper();
            });


        /// <summary>
        /// Shared by every method below. Because the helper is a single instance, replacing it
        /// affects every later caller.
        /// </summary>
        HttpClient _client = new HttpClient();
        /// <summary>
        /// Swaps in the caller's client, with whatever base address and default headers that client
        /// already carries, for all subsequent requests.
        /// </summary>
        public void ServiceHanlderHelperIntializer(HttpClient client)
        {
            _client = client;
        }

        public static ServiceHanlderHelper Instance => instance.Value;


        /// <summary>
        /// Posts an empty JSON body. It returns null only for a null Url; otherwise it returns the
        /// response whatever its status.
        /// </summary>
        public async Task<HttpResponseMessage> PostProccess(string Url)
        {
            if (Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                var response = await _client.PostAsync(Url, new StringContent(string.Empty, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;
                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }
                    // Invalidation runs only after a success status, so a failed write leaves
                    // cached reads as they were.
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }
                return response;
            }
            return null;
        }

        /// <summary>
        /// Same flow as the parameterless post, but the model is serialized with Json.NET and sent
        /// as the body; a null model or a null Url returns null without sending anything.
        /// </summary>
        public async Task<HttpResponseMessage> PostProccess<TPost>(TPost model,string Url)
        {
            if(model != null && Url != null)
            {
                var EncodeRequestModel = JsonConvert.SerializeObject(model);

                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                var response = await _client.PostAsync(Url, new StringContent(EncodeRequestModel, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;
                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }
                return response;
            }
            return null;
        }

        /// <summary>
        /// This overload has no null checks: a null model is serialized to the JSON text null and
        /// sent, and the Url is used as given.
        /// </summary>
        public async Task<HttpResponseMessage>PostProcess<TPost,TReturn>(TPost model,string Url)
        {
                var EncodeRequestModel = JsonConvert.SerializeObject(model);

                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                var response = await _client.PostAsync(Url, new StringContent(EncodeRequestModel, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;
                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }
                    return response;
        }

        /// <summary>
        /// A POST whose JSON result is cached under the URL alone, so calls with different models
        /// to the same URL share one cache entry. When online, a fresh entry is returned directly.
        /// Otherwise the request is sent, and a 200 or 304 result is stored and deserialized into
        /// TReturn.
        /// </summary>
        public async Task<TReturn>PostProcessVitalSign<TPost,TReturn>(TPost model,string Url,bool UseCache = true)
        {                  
            string CahceData = string.Empty;
            string CacheUrlKey = Url;
            string TagFromMonkeyCahce = string.Empty;
            // Lifetime given to an entry when the server sends no max-age header.
            TimeSpan responseMaxAge = TimeSpan.FromSeconds(60);


            // Only full internet access counts as online; any other NetworkAccess value takes the
            // offline branch, which serves even expired cache.
            if(Connectivity.Current.NetworkAccess == NetworkAccess.Internet)
            {
            bool IsUrlFoundInCache = CacheMonkeyHelper.Current.CheckUrlIsUrlFoundInCachee(CacheUrlKey);
            bool IsExpierd = CacheMonkeyHelper.Current.CheckifUrlExpir(CacheUrlKey);


            // & binds tighter than &&, so this reads found && (!expired & UseCache). A cached,
            // unexpired entry is returned without a request unless UseCache is false; in that case
            // the request below goes out, but the entry is not removed first.
            if (IsUrlFoundInCache && !IsExpierd & UseCache)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=true");
                    CahceData = CacheMonkeyHelper.Current.GetCahedUrl(CacheUrlKey);
                    return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(CahceData));
            }

                var EncodeRequestModel = JsonConvert.SerializeObject(model);


                // conditionalTag stays null unless the entry exists and has expired. The value
                // "none" marks an entry stored without an ETag, and for such an entry no
                // If-None-Match header is added.
                string conditionalTag = null;
                if (IsUrlFoundInCache && IsExpierd)
                {
                    if (TagFromMonkeyCahce != "none")
                    {
                        conditionalTag = TagFromMonkeyCahce;
                    }
                }

                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                // The using declaration disposes the request message when the method exits; the
                // response message is handed on undisposed.
                using var request = new HttpRequestMessage(HttpMethod.Post, Url) { Content = new StringContent(EncodeRequestModel, Encoding.UTF8, "application/json") };
                if (conditionalTag != null)
                {
                    request.Headers.TryAddWithoutValidation("If-None-Match", conditionalTag);
                }
                var response = await _client.SendAsync(request);
                // A 304 means the server copy is unchanged, so the stored body is reused. The
                // entry is re-added with a new lifetime only when the 304 carries a max-age
                // header; otherwise it stays expired, and the next call sends a conditional
                // request again.
                if (response.StatusCode == HttpStatusCode.NotModified)
                {
                    CahceData = CacheMonkeyHelper.Current.GetCahedUrl(CacheUrlKey);

                    IEnumerable<string> MaxAgeValues;
                    if (response.Headers.TryGetValues("max-age", out MaxAgeValues))
                    {
                        var ageFormeJson = MaxAgeValues.FirstOrDefault();
                        var Age = Convert.ToDouble(ageFormeJson);
                        responseMaxAge = TimeSpan.FromSeconds(Age);

                        CacheMonkeyHelper.Current.RemoveUrlToUpdate(CacheUrlKey);
                        CacheMonkeyHelper.Current.AddUrlEtag(CacheUrlKey, CahceData, TagFromMonkeyCahce, responseMaxAge);
                    }
                    return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(CahceData));
                }
                    else if(response.StatusCode == HttpStatusCode.OK)
                    {
                        CahceData = await response.Content.ReadAsStringAsync();

                        string eatTagFromResponse = string.Empty;
                        IEnumerable<string> eatValues;
                        // A missing ETag is stored as the sentinel "none", which the expired-entry
                        // check above uses to skip If-None-Match.
                        bool eatHeaderExists = response.Headers.TryGetValues("etag", out eatValues);

                        IEnumerable<string> MaxAgeValues;
                        bool MaxAgeHeaderExists = response.Headers.TryGetValues("max-age", out MaxAgeValues);
                        eatTagFromResponse = "none";

                        if (eatHeaderExists)
                        {
                            eatTagFromResponse = eatValues.FirstOrDefault();
                        }
                        if (MaxAgeHeaderExists)
                        {
                            var ageFormeJson = MaxAgeValues.FirstOrDefault();
                            var Age = Convert.ToDouble(ageFormeJson);
                            responseMaxAge = TimeSpan.FromSeconds(Age);

                        }
                        // The old entry is removed first, and then the new body, tag and lifetime
                        // are stored together.
                        CacheMonkeyHelper.Current.RemoveUrlToUpdate(CacheUrlKey);
                        CacheMonkeyHelper.Current.AddUrlEtag(CacheUrlKey, CahceData, eatTagFromResponse, responseMaxAge);

                        return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(CahceData));
                    }
                    else if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                       // An unauthorized response surfaces as a plain Exception whose message is
                       // "401", so callers can tell it apart only by that text.
                       throw new Exception("401");
                    }


            }
            else
            {

                    // Offline, any cached body is returned whether or not it has expired; with no
                    // entry, the caller gets default(TReturn).
                    if (CacheMonkeyHelper.Current.CheckUrlIsUrlFoundInCachee(CacheUrlKey))
                    {
                         CahceData = CacheMonkeyHelper.Current.GetCahedUrl(CacheUrlKey);
                         return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(CahceData));

                    }
                    return default;
            }
            // Reached online when the status is none of 304, 200 or 401 (for example 404 or 500):
            // the caller gets default and the cache is unchanged.
            return default;
        }

        /// <summary>
        /// Same null checks, success-only tag invalidation and raw-response return as
        /// PostProccess&lt;TPost&gt;; the analytics event is recorded before the model is
        /// serialized.
        /// </summary>
        public async Task<HttpResponseMessage> PostPurchaseProccess<TPost>(TPost model, string Url)
        {
            if (model != null && Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");
                var EncodeRequestModel = JsonConvert.SerializeObject(model);

                var response = await _client.PostAsync(Url, new StringContent(EncodeRequestModel, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;
                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }

                return response;

            }
            return null;
        }


        /// <summary>
        /// Cached GET with the same freshness, 304, 200, 401 and offline rules as
        /// PostProcessVitalSign. Here the stored ETag is read from the cache for If-None-Match, and
        /// headerParameter, when given, is sent as a "Parameters" request header.
        /// </summary>
        public async Task<TGet> GetProccess<TGet>(string Url,bool UseCache = true, string headerParameter = null)
        {

            if (Url != null)
            {
                string response = string.Empty;
                string eatTagFromResponse = string.Empty;
                string TagFromMonkeyCache = string.Empty;
                string CacheUrlKey = Url;
                TimeSpan responseMaxAge = TimeSpan.FromSeconds(60);

                if (Connectivity.Current.NetworkAccess == NetworkAccess.Internet)
                {

                    // With UseCache false the entry is deleted before any lookup. The checks below
                    // then find nothing, no If-None-Match is sent, and a 200 replaces the cache
                    // with the fresh body.
                    if(!UseCache)
                    {
                        CacheMonkeyHelper.Current.RemoveUrlToUpdate(CacheUrlKey);
                    }

                    // Read before the found check, but used only when the entry exists and has
                    // expired.
                    TagFromMonkeyCache = CacheMonkeyHelper.Current.GetEtagForUrl(CacheUrlKey);
                    bool UrlFoundInCache = CacheMonkeyHelper.Current.CheckUrlIsUrlFoundInCachee(CacheUrlKey);
                    bool IsExpierd = CacheMonkeyHelper.Current.CheckifUrlExpir(Url);


                    // Same precedence as in PostProcessVitalSign: found && (!expired & UseCache).
                    // A fresh entry is served with no network traffic.
                    if (UrlFoundInCache && !IsExpierd & UseCache)
                    {
                        AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=true");
                        response = CacheMonkeyHelper.Current.GetCahedUrl(CacheUrlKey);
                        return await Task.FromResult(JsonConvert.DeserializeObject<TGet>(response));
                    }


                    string conditionalTag = null;
                    // Non-short-circuit & on two plain bools gives the same result as &&.
                    if (UrlFoundInCache & IsExpierd)
                    {
                        if (TagFromMonkeyCache != "none")
                        {
                            conditionalTag = TagFromMonkeyCache;
                        }
                    }
                        AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                        HttpResponseMessage httpResponseMessage;                                
                        
                                    // There are three request paths. With headerParameter, the
                                    // "Parameters" header and any If-None-Match go through
                                    // GetWithHeadersAsync. With only a conditional tag,
                                    // If-None-Match is added without header validation on a
                                    // disposable request. Otherwise a plain GetAsync is sent.
                                    if (headerParameter != null)
                                    {
                                        var requestHeaders = new Dictionary<string, string>()
                                        {
                                            {"Parameters", headerParameter}
                                        };
                                        if (conditionalTag != null)
                                        {
                                            requestHeaders.Add("If-None-Match", conditionalTag);
                                        }
                                        httpResponseMessage = await _client.GetWithHeadersAsync(CacheUrlKey, requestHeaders);
                                    }
                                    else if (conditionalTag != null)
                                    {
                                        using (var request = new HttpRequestMessage(HttpMethod.Get, CacheUrlKey))
                                        {
                                            request.Headers.TryAddWithoutValidation("If-None-Match", conditionalTag);
                                            httpResponseMessage = await _client.SendAsync(request);
                                        }
                                    }
                                    else
                                    {
                                        httpResponseMessage = await _client.GetAsync(CacheUrlKey);
                                    }
                        
                            if (httpResponseMessage.StatusCode == HttpStatusCode.NotModified) // request was successful, no hash change, get data from cache
                            {

                                // The body is taken from the cache only when the entry was found
                                // at the start; the same body is what gets re-stored below.
                                if (UrlFoundInCache)
                                {
                                    response = CacheMonkeyHelper.Current.GetCahedUrl(CacheUrlKey);
                                }

                                IEnumerable<string> MaxAgeValues;
                                if (httpResponseMessage.Headers.TryGetValues("max-age", out MaxAgeValues))
                                {
                                    var ageFormeJson = MaxAgeValues.FirstOrDefault();
                                    var Age = Convert.ToDouble(ageFormeJson);
                                    responseMaxAge = TimeSpan.FromSeconds(Age);

                                    CacheMonkeyHelper.Current.RemoveUrlToUpdate(CacheUrlKey);
                                    // Re-stores the same body and stored ETag with the lifetime
                                    // from the 304, which makes the entry fresh again.
                                    CacheMonkeyHelper.Current.AddUrlEtag(CacheUrlKey, response, TagFromMonkeyCache, responseMaxAge);
                                }
                                return await Task.FromResult(JsonConvert.DeserializeObject<TGet>(response));
                            }

                            else if (httpResponseMessage.StatusCode == HttpStatusCode.OK)
                            {

                                response = await httpResponseMessage.Content.ReadAsStringAsync();
                                IEnumerable<string> eatValues;
                                bool eatHeaderExists = httpResponseMessage.Headers.TryGetValues("etag", out eatValues);

                                IEnumerable<string> MaxAgeValues;
                                bool MaxAgeHeaderExists = httpResponseMessage.Headers.TryGetValues("max-age", out MaxAgeValues);
                                // A missing ETag becomes the sentinel "none", matching the check
                                // made before If-None-Match is added.
                                eatTagFromResponse = "none";

                                if (eatHeaderExists)
                                {
                                    eatTagFromResponse = eatValues.FirstOrDefault();
                                }
                                if (MaxAgeHeaderExists)
                                {
                                    var ageFormeJson = MaxAgeValues.FirstOrDefault();
                                    var Age = Convert.ToDouble(ageFormeJson);
                                    // Without this header the entry keeps the 60-second default
                                    // set at the top.
                                    responseMaxAge = TimeSpan.FromSeconds(Age);

                                }

                                CacheMonkeyHelper.Current.RemoveUrlToUpdate(CacheUrlKey);
                                CacheMonkeyHelper.Current.AddUrlEtag(CacheUrlKey, response, eatTagFromResponse, responseMaxAge);
                                return await Task.FromResult(JsonConvert.DeserializeObject<TGet>(response));
                            }

                            else if (httpResponseMessage.StatusCode == HttpStatusCode.Unauthorized)
                            {
                                throw new Exception("401");
                            }

                            // Statuses other than 304, 200 and 401 return default(TGet) and leave
                            // the cache as it was.
                            return default(TGet);
                }

                else
                {
                    // Offline, an expired entry is still returned, so callers may get stale data
                    // rather than nothing.
                    if (CacheMonkeyHelper.Current.CheckUrlIsUrlFoundInCachee(CacheUrlKey))
                    {
                        response = CacheMonkeyHelper.Current.GetCahedUrl(CacheUrlKey);
                        return await Task.FromResult(JsonConvert.DeserializeObject<TGet>(response));

                    }
                    return default(TGet);

                }
            }
            // A null Url returns default(TGet) without touching the cache or the network.
            return default(TGet);

        }

        /// <summary>
        /// Plain GET with no cache lookup and no invalidation. Every non-null Url yields the
        /// response whatever its status, so the caller must check success and read the content, for
        /// example as bytes.
        /// </summary>
        public async Task<HttpResponseMessage> GetByteProccess(string Url)
        {
            if (Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                var response = await _client.GetAsync(Url);
                if (response.IsSuccessStatusCode)
                {
                    return response;
                }
                return response;
            }
            return null;
        }

        /// <summary>
        /// PUT with a JSON body. On success it invalidates by URL tag. On failure it logs a newly
        /// created, unthrown Exception carrying the URL and the model's ToString text, then returns
        /// the response.
        /// </summary>
        public async Task<HttpResponseMessage> PutProccess<TPut>(TPut model,string Url)
        {
            if(model != null && Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");
                var EncodeRequestModel = JsonConvert.SerializeObject(model);

                var response =  await _client.PutAsync(Url, new StringContent(EncodeRequestModel, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {

                    string pathToMessage = string.Empty;
                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;

                }

                AppCenterHelper.TrackCrashes(new Exception(), "ServiceHelper.PutFunc", $"The Request Url issue :- {Url} The model issue :- {model}");
                return response;

            }
            return null;
        }


        /// <summary>
        /// Only Url is checked here; a null model is serialized to the JSON text null and still
        /// sent.
        /// </summary>
        public async Task<HttpResponseMessage> PatchProccess<TPost>(TPost model,string Url)
        {
            if (Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");
                var EncodeRequestModel = JsonConvert.SerializeObject(model);

                var response = await _client.PatchAsync(Url, new StringContent(EncodeRequestModel, Encoding.UTF8, "application/json"));
                // The pending request is awaited before its status is checked.
                if (response.IsSuccessStatusCode)
                {

                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    string pathToMessage = string.Empty;
                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;

                }

                AppCenterHelper.TrackCrashes(new Exception(), "ServiceHelper.PostFunc", $"The Request Url issue :- {Url} The model issue :- {model}");
                return response;

            }
            return null;
        }


        /// <summary>
        /// Empty-body PATCH. Unlike the other writes it records no analytics event before sending,
        /// but it still invalidates by tag on success and logs a crash on failure.
        /// </summary>
        public async Task<HttpResponseMessage> PatchProccess(string Url)
        {
            if (Url != null)
            {
                var response = await _client.PatchAsync(Url, new StringContent(string.Empty, Encoding.UTF8, "application/json"));
                if (response.IsSuccessStatusCode)
                {

                    var jsonResponse = await response.Content.ReadAsStringAsync();
                    string pathToMessage = string.Empty;
                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }
                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }

                AppCenterHelper.TrackCrashes(new Exception(), "ServiceHelper.PostFunc", $"The Request Url issue :- {Url}");
                return response;

            }
            return null;
        }

        /// <summary>
        /// DELETE with success-only tag invalidation; a non-success status is logged as a crash and
        /// the response is still returned to the caller.
        /// </summary>
        public async Task<HttpResponseMessage> DeleteProccess(string Url)
        {

            if (Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                var response = await _client.DeleteAsync(Url);
                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;

                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }

                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;

                }

                AppCenterHelper.TrackCrashes(new Exception(), "ServiceHelper.DeleteFunc", $"The Request Url issue :- {Url}");
                return response;

            }

            return null;
        }




        /// <summary>
        /// The only write wrapped in try/catch. A TaskCanceledException, which HttpClient also
        /// throws on timeout, returns null without logging, and any other exception is logged and
        /// also returns null. Callers therefore see null both for bad input and for a failed send.
        /// </summary>
        public async Task<HttpResponseMessage> MultiPartImageUploadProccess<TResponse>(MultipartFormDataContent model,string Url)
        {
            if (model != null && Url != null)
            {
                try
                {
                    AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");
                    var response = await _client.PostAsync(Url, model);

                    if (response.IsSuccessStatusCode)
                    {
                        string pathToMessage = string.Empty;

                        List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        if (urlInsights.Count > 2)
                        {
                            pathToMessage = urlInsights[2];
                        }

                        CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                        return response;
                    }
                    return response;

                }
                catch (TaskCanceledException taskCanceledException)
                {
                    //it was cancelled by user
                    return null;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.FileUpload", $"The Request Url issue :- {Url}");

                    return null;
                }
            }

            return null;
        }


       
        /// <summary>
        /// POSTs the multipart content as given. Exceptions from sending reach the caller; a
        /// non-success status is logged and the response is returned.
        /// </summary>
        public async Task<HttpResponseMessage> FileUploadProccess(MultipartFormDataContent model, string Url)
        {
            if (model != null && Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                var response = await _client.PostAsync(Url, model);

                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;

                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }

                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }

                AppCenterHelper.TrackCrashes(new Exception(), "ServiceHelper.FileUpload", $"The Request Url issue :- {Url}");
                return response;
            }
            return null;
        }


        /// <summary>
        /// PUT counterpart of FileUploadProccess, with the same invalidation on success and the
        /// same crash logging on failure.
        /// </summary>
        public async Task<HttpResponseMessage> UpdateFileUploadProccess(MultipartFormDataContent model, string Url)
        {
            if (model != null && Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                var response = await _client.PutAsync(Url, model);

                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;

                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }

                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }

                AppCenterHelper.TrackCrashes(new Exception(), "ServiceHelper.UpdateFileUpload", $"The Request Url issue :- {Url}");
                return response;

            }
            return null;
        }


        /// <summary>
        /// Same flow as FileUploadProccess, with no try/catch, so send exceptions propagate;
        /// failures are logged under the same "ServiceHelper.FileUpload" label.
        /// </summary>
        public async Task<HttpResponseMessage> MultiPartImageUploadVaccineProccess<TResponse>(MultipartFormDataContent model,string Url)
        {
            if (model != null && Url != null)
            {
                AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

                HttpResponseMessage response = await _client.PostAsync(Url, model);

                if (response.IsSuccessStatusCode)
                {
                    string pathToMessage = string.Empty;

                    List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                    if (urlInsights.Count > 2)
                    {
                        pathToMessage = urlInsights[2];
                    }

                    CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                    return response;
                }

                AppCenterHelper.TrackCrashes(new Exception(), "ServiceHelper.FileUpload", $"The Request Url issue :- {Url}");
                return response;

            }

            return null;
        }


        /// <summary>
        /// Empty-body POST like PostProccess(string) but without its null check, so a null Url is
        /// passed straight to PostAsync.
        /// </summary>
        public async Task<HttpResponseMessage> PostProcess<TReturn>(string Url)
        {
            AppCenterHelper.AddTrackEvent(AppCenterHelper.HTTPClientEvent, Url, $"UseCacheData=false");

            var response = await _client.PostAsync(Url, new StringContent(string.Empty, Encoding.UTF8, "application/json"));
            if (response.IsSuccessStatusCode)
            {
                string pathToMessage = string.Empty;
                List<string> urlInsights = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                if (urlInsights.Count > 2)
                {
                    pathToMessage= urlInsights[2];
                }
                CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(pathToMessage);
                return response;
            }

            return response;
        }
    }
}
