/*
 * Wraps the app's HTTP calls to its API (GET, POST, PUT, PATCH, DELETE and multipart uploads)
 * behind one IServiceHelper implementation. The constructor takes the injected HttpClient, stamps
 * it in Hierarchy with bearer token, language, date, build and app headers, and hands it to the
 * ServiceHanlderHelper singleton, which sends the requests for every request method here. Each
 * request method checks its arguments, calls the matching ServiceHanlderHelper method and turns
 * the response into a simple result such as true/false, a marker string, bytes or a deserialized
 * model. Most of them, on a 401 status or on an exception whose message contains "401", ask
 * UserConfigurationsService to refresh the token and repeat the request once. Failures mostly come
 * back as false, an empty string, null or default rather than as exceptions. ErrorsList and Error
 * describe a list of per-property error messages.
 */
using Microsoft.Maui.Graphics;
using Microsoft.Maui.ApplicationModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Storage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;
using Plugin.FilePicker.Abstractions;
using static System.Net.WebRequestMethods;
using System.Net.Mime;
using banditoth.MAUI.Multilanguage.Interfaces;
using Microsoft.Maui.Networking;
using CommunityToolkit.Mvvm.Input;
using Syncfusion.Licensing;
using System.Web;
using Fendavo.Mobile.Converters;
using Fendavo.Mobile.Services.ADB2C;
using Prism.Navigation;

namespace Fendavo.Mobile.Helper
{
    /// <summary>
    /// Service Helper class is used to Get,Post,Update,Delete call to API 
    /// </summary>
    public class ServiceHelper : IServiceHelper
    {
        #region Global Variable 
        /// <summary>
        /// Supplies the current account, whose AuthToken becomes the bearer header in Hierarchy.
        /// </summary>
        private readonly IAuthService _authService;
        /// <summary>
        /// Resolved from the app's service locator; only UIWarningAlert uses it, for the alert text
        /// and button label.
        /// </summary>
        private readonly ITranslator translator1;
        /// <summary>
        /// The instance created by this initializer is replaced in the constructor by the injected
        /// client, so the injected client is the one that gets configured and shared.
        /// </summary>
        private readonly HttpClient _client = new HttpClient();
        #endregion

        #region Constructor 
        /// <summary>
        /// The client must be assigned before Hierarchy runs, because Hierarchy writes its default
        /// headers and passes that same object to ServiceHanlderHelper.
        /// </summary>
        public ServiceHelper(HttpClient client, IAuthService authService)
        {
            _authService = authService;
            _client = client;
            // Fetched through App.RetrieveService rather than the constructor, so the translator
            // comes from the app's container at construction time.
            translator1 = App.RetrieveService<ITranslator>();
            // Hierarchy is async void, so the constructor returns as soon as the account lookup
            // starts awaiting; the headers and the ServiceHanlderHelper hand-off happen when that
            // lookup completes.
            Hierarchy(_client, _authService);
        }
        #endregion

        /// <summary>
        /// Runs the header setup again on the same client, so a new token from the auth service and
        /// the current LanguageCulture preference replace the values set earlier.
        /// </summary>
        public void ConfigureHttpClient()
        {
            // Uses the fields set in the constructor, so it rebuilds headers on the client
            // ServiceHanlderHelper already holds and then hands it over again.
            Hierarchy(_client, _authService);
        }


        #region common function to Initialize the server intialization 
        /// <summary>
        /// Common Function for call to server with Initialization 
        /// </summary>
        /// <param name="httpClient"></param>
        /// <param name="authService"></param>
        private async void Hierarchy(HttpClient httpClient, IAuthService authService)
        {
            // The token is read fresh each time this runs, so a rerun after a token refresh puts
            // the new token on the client.
            var currentUser = await authService.GetCurrentAccountBasicsAsync();
            // Setting Authorization replaces any earlier bearer value instead of adding a second
            // one.
            httpClient.DefaultRequestHeaders.Authorization
                  = new AuthenticationHeaderValue("Bearer", currentUser.AuthToken);
            // Removing first keeps a single Accept-Language value; TryAddWithoutValidation would
            // otherwise add another value on each rerun. When the LanguageCulture preference is
            // unset the default passed is null.
            httpClient.DefaultRequestHeaders.Remove("Accept-Language");
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Accept-Language", Preferences.Get("LanguageCulture", null));

            //DateFormate 
            var StringYearFormate = DateTime.Now.ToString("yyyyMMdd");
            #region Header values 
            // TryAddWithoutValidation skips the header format checks and returns false instead of
            // throwing when a value is refused.
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("Date-Now", StringYearFormate);/// Yeat Month Day will send 
            // Read from the BuildDate class and sent so the server sees the build date of the
            // installed app.
            var BuildDateValue = BuildDate.BuildDateValue;/// Build and release Date will send 
            // Removed before adding so a repeat call leaves one buildDate value.
            httpClient.DefaultRequestHeaders.Remove("buildDate");
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("buildDate", BuildDateValue);
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("buildData", "06242021");
            // The subscription key header that Azure API Management reads to admit the call.
            httpClient.DefaultRequestHeaders.Add("Ocp-Apim-Subscription-Key", "YOUR_APIM_SUBSCRIPTION_KEY");


            // VersionBuildNumber is cleared first so the value added below is the only one.
            httpClient.DefaultRequestHeaders.Remove("VersionBuildNumber");
            httpClient.DefaultRequestHeaders.Add("AppName", AppInfo.Name);
            // Produces text of the form "V 1.2.0 (15)": the version string, a space, then the
            // build number in parentheses, both from VersionTracking.
            httpClient.DefaultRequestHeaders.TryAddWithoutValidation("VersionBuildNumber", $"V {VersionTracking.CurrentVersion} ({VersionTracking.CurrentBuild})");
            #endregion
            // Must come after all header changes: the singleton sends every request through this
            // client, so whatever headers it carries at this point go out with them.
            ServiceHanlderHelper.Instance.ServiceHanlderHelperIntializer(httpClient);
        }
        #endregion



        #region Post Basic request 
        /// <summary>
        /// Sends a POST with no body and reports success as true. On 401 it refreshes the token and
        /// retries once; any other failing status gives false.
        /// </summary>
        public async Task<bool> Post(string Url)
        {
            // A null URL returns false without any request.
            if (Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.PostProccess(Url);
                    if (response.IsSuccessStatusCode) return true;
                    // Only 401 leads to a token refresh and a retry; other failure codes fall to
                    // the else and return false right away.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        // TokenRefereshOnResume is awaited before the retry, so the second request
                        // runs after the refresh has finished.
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PostProccess(Url);
                        if (response.IsSuccessStatusCode) return true;
                    }
                    else return false;
                    // Reached only when the retry after a 401 also fails.
                    return false;
                }
                catch (TaskCanceledException se)
                {
                    return false;
                }
                catch (Exception ex)
                {
                    // Some failures reach here as exceptions rather than as a status code; a
                    // message containing "401" is treated like the Unauthorized status, with one
                    // refresh and one retry.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PostFunc Refreshed token ", $"The Request Url issue :- {Url} ");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.PostProccess(Url);
                        if (response.IsSuccessStatusCode)
                            return true;
                    }
                    return false;
                }
            }
            else
                return false;
        }
        #endregion
        

        #region Post Basic request with return stream of string data 
        /// <summary>
        /// Posts the model and returns the response body as text. An empty or whitespace body on
        /// success becomes "Success", so callers can tell it apart from the empty string that means
        /// failure.
        /// </summary>
        public async Task<string> Post<TPost>(TPost model, string Url)
        {
            // Both model and URL must be non-null; otherwise no request is made and string.Empty
            // comes back.
            if (model != null && Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.PostProccess<TPost>(model, Url);
                    if (response.IsSuccessStatusCode)
                    {
                        var post = await response.Content.ReadAsStringAsync();
                        // For a 204 reply with no body the text read is empty, so the method
                        // returns "Success" instead.
                        if (!string.IsNullOrWhiteSpace(post))
                        {
                            return post;
                        }
                        return post = "Success";
                    }
                    // Same single refresh-and-retry as the bool Post, with the same body handling
                    // on the retry.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PostProccess<TPost>(model, Url);
                        if (response.IsSuccessStatusCode)
                        {
                            var post = await response.Content.ReadAsStringAsync();
                            if (!string.IsNullOrWhiteSpace(post))
                            {
                                return post;
                            }
                            return post = "Success";
                        }
                    }
                    else return string.Empty;
                    return string.Empty;
                }
                catch (TaskCanceledException se)
                {
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    // Every exception is logged with the URL and the model's ToString text before
                    // the 401 check.
                    AppCenterHelper.TrackCrashes(ex, $"ServiceHelper.PostFunc", $"The Request Url issue :- {Url} The model issue :- {model}");
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PostFunc Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.PostProccess<TPost>(model, Url);
                        if (response.IsSuccessStatusCode)
                        {
                            var post = await response.Content.ReadAsStringAsync();
                            if (!string.IsNullOrWhiteSpace(post))
                            {
                                return post;
                            }
                            return post = "Success";
                        }

                    }
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }
        #endregion

        #region Post type of model with model return type 
        /// <summary>
        /// Posts the model and deserializes the JSON reply into TReturn with Newtonsoft. Failure, a
        /// null argument or cancellation gives default(TReturn), which is null for reference types.
        /// </summary>
        public async Task<TReturn> Post<TPost, TReturn>(TPost model, string Url)
        {
            if (model != null && Url != null)
            {
                try
                {
                    // Any URL containing "ObservationRecords" goes to PostProcessVitalSign, whose
                    // result is returned as is; the status check and 401 retry below are not
                    // applied to that path.
                    if (Url.Contains("ObservationRecords"))
                    {
                        return await ServiceHanlderHelper.Instance.PostProcessVitalSign<TPost, TReturn>(model, Url, true);
                    }
                    var response = await ServiceHanlderHelper.Instance.PostProcess<TPost, TReturn>(model, Url);
                    if (response.IsSuccessStatusCode)
                    {
                        // Task.FromResult wraps the deserialized object, and the await unwraps it
                        // again, so the result is just the deserialized value.
                        return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(await response.Content.ReadAsStringAsync()));
                    }
                    else if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PostProcess<TPost, TReturn>(model, Url);
                        if (response.IsSuccessStatusCode)
                            return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(await response.Content.ReadAsStringAsync()));
                    }
                    else return default;
                    return default;
                }
                catch (TaskCanceledException se)
                {
                    return default;
                }
                catch (Exception ex)
                {
                    // Exceptions, including a failure while deserializing, are logged with URL and
                    // model before the 401 check.
                    AppCenterHelper.TrackCrashes(ex, $"ServiceHelper.PostFunc", $"The Request Url issue :- {Url} The model issue :- {model}");
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PostFunc Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.PostProcess<TPost, TReturn>(model, Url);
                        if (response.IsSuccessStatusCode)
                            return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(await response.Content.ReadAsStringAsync()));
                    }
                    return default;
                }
            }
            else
                return default;
        } 
        #endregion



        #region Post Content type purchase 
        /// <summary>
        /// Post Content type purchase 
        /// </summary>
        /// <typeparam name="TPost"></typeparam>
        /// <param name="model"></param>
        /// <param name="Url"></param>
        /// <returns></returns>
        public async Task<bool> PostPurchase<TPost>(TPost model, string Url)
        {
            // Same pattern as the bool Post but through PostPurchaseProccess; there is no
            // TaskCanceledException catch here, so a cancellation is logged by the general handler
            // and returns false.
            if (model != null && Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.PostPurchaseProccess<TPost>(model, Url);
                    if (response.IsSuccessStatusCode) return true;
                    // Retries once after refreshing the token when the status is Unauthorized.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PostPurchaseProccess<TPost>(model, Url);
                        if (response.IsSuccessStatusCode) return true;
                    }
                    else return false;
                    return false;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, $"ServiceHelper.PostFunc", $"The Request Url issue :- {Url} The model issue :- {model}");
                    // The retry after a 401 exception is not itself wrapped, so an exception
                    // thrown by it propagates to the caller.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PostFunc Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.PostPurchaseProccess<TPost>(model, Url);
                        if (response.IsSuccessStatusCode)
                            return true;
                    }
                    return false;
                }
            }
            else
                return false;
        }
        #endregion

        #region Get request to server 
        /// <summary>
        /// UseCache and headerParameter are passed through to GetProccess. Any exception is logged
        /// and gives default unless it is a 401.
        /// </summary>
        /// <param name="isApiCall">True asks the server every time instead of answering from the cache.</param>
        /// <param name="isWithBasicURL">True when Url already carries the service's base address (as the URL classes build it); it is sent as given.</param>
        public async Task<TGet> Get<TGet>(string Url, bool UseCache = true, string headerParameter = null, bool isApiCall = false, bool isWithBasicURL = false)
        {
            // isApiCall overrides the caller's UseCache, so a true isApiCall always disables the
            // cache for this call.
            if (isApiCall)
                UseCache = false;
            // A null URL returns default(TGet) without calling the handler.
            if (Url != null)
            {
                try
                {
                    // GetProccess returns the typed result itself, so this method never inspects a
                    // status code; a 401 can only be handled when it surfaces as an exception.
                    return await ServiceHanlderHelper.Instance.GetProccess<TGet>(Url, UseCache, headerParameter);
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.GetFunc", $"The Request Url issue :- {Url}");
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PostFunc Refreshed token ", $"The Request Url issue :- {Url} ");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        // The retry passes only the URL, so the cache flag and header parameter
                        // come from GetProccess's own defaults rather than the caller's values.
                        return await ServiceHanlderHelper.Instance.GetProccess<TGet>(Url);
                    }
                    return default;
                }
            }
            else
                return default;
        }

        /// <summary>
        /// Get request to server 
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public async Task<byte[]> Get(string Url)
        {
            // Downloads raw bytes; null stands for a null URL, a failure status other than 401, or
            // a failed retry after an exception.
            if (Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.GetByteProccess(Url);
                    if (response.IsSuccessStatusCode) 
                        return await response.Content.ReadAsByteArrayAsync();
                    // After a 401 the token is refreshed and the request repeated once, and that
                    // response's body is returned.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.GetByteProccess(Url);
                        return await response.Content.ReadAsByteArrayAsync();
                    }
                    return null;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.GetFunc", $"The Request Url issue :- {Url}");
                    // A "401" in the exception message leads to a refresh and one retry; the bytes
                    // are returned only if that retry succeeds.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PostFunc Refreshed token ", $"The Request Url issue :- {Url}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.GetByteProccess(Url);
                        if (response.IsSuccessStatusCode)
                            return await response.Content.ReadAsByteArrayAsync();
                    }
                    return null;
                }
            }
            else
                return null;
        }


        #endregion

        #region Put request to server 
        /// <summary>
        /// Sends the model with PUT and returns "Updated" on success, string.Empty otherwise;
        /// callers test the string rather than a bool.
        /// </summary>
        public async Task<string> Put<TPut>(TPut model, string Url)
        {
            // A null model or URL returns string.Empty without a request.
            if (model != null && Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.PutProccess<TPut>(model, Url);
                    if (response.IsSuccessStatusCode) return "Updated";
                    // Unauthorized leads to a token refresh and one retried PUT; other failure
                    // statuses return string.Empty.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PutProccess<TPut>(model, Url);
                        if (response.IsSuccessStatusCode) return "Updated";
                    }
                    else return string.Empty;
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, $"ServiceHelper.PutFunc", $"The Request Url issue :- {Url} The model issue :- {model}");
                    // On a "401" exception the PUT is sent once more and "Updated" is returned if
                    // it succeeds.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PutFunc Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        var response = await ServiceHanlderHelper.Instance.PutProccess(model, Url);
                        if (response.IsSuccessStatusCode)
                            return "Updated";
                    }
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }
        #endregion

        #region Patch request to server  
        /// <summary>
        /// Patch request to server  
        /// </summary>
        /// <typeparam name="TPost"></typeparam>
        /// <param name="model"></param>
        /// <param name="Url"></param>
        /// <returns></returns>
        public async Task<bool> Patch<TPost>(TPost model, string Url)
        {
            // Only the URL is checked here; the model is passed on unchanged even when it is null.
            if (Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.PatchProccess<TPost>(model, Url);
                    if (response.IsSuccessStatusCode)
                        return true;
                    // A single refresh-and-retry on Unauthorized; any other failure status returns
                    // false.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PatchProccess<TPost>(model, Url);
                        if (response.IsSuccessStatusCode)
                            return true;
                    }
                    else
                        return false;
                    return false;
                }
                catch (TaskCanceledException se)
                {
                    return false;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, $"ServiceHelper.PatchFunc", $"The Request Url issue :- {Url} The model issue :- {model}");
                    // One refresh-and-retry when the exception message mentions 401; its outcome
                    // decides the result.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PatchFunc Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.PatchProccess<TPost>(model, Url);
                        if (response.IsSuccessStatusCode)
                            return true;
                    }
                    return false;
                }
            }
            else
                return false;
        }

        #endregion

        #region Patch request to server 
        /// <summary>
        /// Patch request to server 
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public async Task<bool> Patch(string Url)
        {
            // Body-less PATCH variant; same result rules as the model overload.
            if (Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.PatchProccess(Url);
                    if (response.IsSuccessStatusCode) return true;
                    // Unauthorized gets one token refresh and one repeated PATCH.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PatchProccess(Url);
                        if (response.IsSuccessStatusCode) return true;
                    }
                    else
                        return false;
                    return false;
                }
                catch (TaskCanceledException se)
                {
                    return false;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, $"ServiceHelper.PatchFunc", $"The Request Url issue :-");
                    // The same refresh and single retry when the exception message contains 401.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PatchFunc Refreshed token ", $"The Request Url issue :-");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.PatchProccess(Url);
                        if (response.IsSuccessStatusCode) return true;
                    }
                    return false;
                }
            }
            else
                return false;
        }

        #endregion

        #region Delete request to server 
        /// <summary>
        /// Delete request to server 
        /// </summary>
        /// <param name="Url"></param>
        /// <returns></returns>
        public async Task<string> Delete(string Url)
        {
            // Sends DELETE and returns "Deleted" on success, string.Empty otherwise.
            if (Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.DeleteProccess(Url);
                    if (response.IsSuccessStatusCode) return "Deleted";
                    // Only a 401 is retried, once, after the token refresh.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.DeleteProccess(Url);
                        if (response.IsSuccessStatusCode) return "Deleted";
                    }
                    else return string.Empty;
                    return string.Empty;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.DeleteFunc", $"The Request Url issue :- {Url}");
                    // An exception mentioning 401 gets one refresh and one retry; anything else
                    // ends in string.Empty.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.DeleteFunc Refreshed token ", $"The Request Url issue :- {Url} ");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.DeleteProccess(Url);
                        if (response.IsSuccessStatusCode)
                            return "Deleted";
                    }
                    return string.Empty;
                }
            }
            else
                return string.Empty;
        }
        #endregion

      

       

        #region To Upload the Image file with data in multypart type 
        /// <summary>
        /// Posts multipart form data and deserializes the JSON reply into TResponse; default comes
        /// back for null arguments, a non-401 failure or an exception without "401".
        /// </summary>
        public async Task<TResponse> MultiPartImageUpload<TResponse>(MultipartFormDataContent model, string Url)
        {
            if (model != null && Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.MultiPartImageUploadProccess<TResponse>(model, Url);
                    if (response.IsSuccessStatusCode)
                    {
                        return await Task.FromResult(JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync()));
                    }
                    // After a 401 the token is refreshed and the upload sent again; that second
                    // response's body is deserialized and returned.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                         await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.MultiPartImageUploadProccess<TResponse>(model, Url);
                        return await Task.FromResult(JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync()));
                    }

                    else return default;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.FileUpload", $"The Request Url issue :- {Url}");
                    // On a "401" exception the token is refreshed before the second upload, whose
                    // body is deserialized and returned.
                    if (ex.Message.Contains("401"))
                    {
                         await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.FileUpload Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        var response = await ServiceHanlderHelper.Instance.MultiPartImageUploadProccess<TResponse>(model, Url);
                        return await Task.FromResult(JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync()));
                    }
                    return default;
                }
            }
            else
                return default;
        }
        #endregion

        #region To Upload the Image file with data using multipart type 
        /// <summary>
        /// Uploads multipart content through FileUploadProccess and reduces the outcome to true or
        /// false.
        /// </summary>
        public async Task<bool> FileUpload(MultipartFormDataContent model, string Url)
        {
            if (model != null && Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.FileUploadProccess(model, Url);
                    if (response.IsSuccessStatusCode) return true;
                    // One refresh-and-retry on Unauthorized; other failure statuses return false
                    // at once.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.FileUploadProccess(model, Url);
                        if (response.IsSuccessStatusCode) return true;
                    }
                    else
                        return false;
                    return false;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.FileUpload", $"The Request Url issue :- {Url}");
                    // The same refresh and single retry when the exception message contains 401.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.FileUpload Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.FileUploadProccess(model, Url);
                        if (response.IsSuccessStatusCode)
                            return true;
                    }
                    return false;
                }
            }
            else
                return false;
        }
        /// <summary>
        /// To Upload the Image file with data using multipart type 
        /// </summary>
        /// <param name="model"></param>
        /// <param name="Url"></param>
        /// <returns></returns>

        public async Task<bool> UpdateFileUpload(MultipartFormDataContent model, string Url)
        {
            // Like FileUpload but through UpdateFileUploadProccess; the result is true only when a
            // request succeeds.
            if (model != null && Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.UpdateFileUploadProccess(model, Url);
                    if (response.IsSuccessStatusCode) return true;
                    // Unauthorized gets one token refresh and one repeated upload.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.UpdateFileUploadProccess(model, Url);
                        if (response.IsSuccessStatusCode)
                            return true;
                    }
                    else
                        return false;
                    return false;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.UpdateFileUpload", $"The Request Url issue :- {Url}");
                    // An exception mentioning 401 gets a refresh and a single retry.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.UpdateFileUpload Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.UpdateFileUploadProccess(model, Url);
                        if (response.IsSuccessStatusCode)
                            return true;
                    }
                    return false;
                }
            }
            else
                return false;
        }
        #endregion

        #region To Upload the Image file with data in multypart type - Vaccine Album
        /// <summary>
        /// Multipart upload through the vaccine-specific handler; the JSON reply becomes TResponse,
        /// and failures give default.
        /// </summary>
        public async Task<TResponse> MultiPartImageUploadVaccine<TResponse>(MultipartFormDataContent model, string Url)
        {
            if (model != null && Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.MultiPartImageUploadVaccineProccess<TResponse>(model, Url);
                    if (response.IsSuccessStatusCode)
                    {
                        return await Task.FromResult(JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync()));
                    }
                    // Unlike MultiPartImageUpload, the retried response is deserialized only when
                    // its status is a success.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                         await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.MultiPartImageUploadVaccineProccess<TResponse>(model, Url);
                        if (response.IsSuccessStatusCode)
                        {
                            return await Task.FromResult(JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync()));
                        }

                    }

                    else return default;
                    return default;
                }
                catch (Exception ex)
                {
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.FileUpload", $"The Request Url issue :- {Url}");
                    // A "401" exception gets a token refresh and one retry, deserialized only on
                    // success.
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.MultiPartImageUploadVaccine Refreshed token ", $"The Request Url issue :- {Url} The model issue :- {model}");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.MultiPartImageUploadVaccineProccess<TResponse>(model, Url);
                        if (response.IsSuccessStatusCode)
                        {
                            return await Task.FromResult(JsonConvert.DeserializeObject<TResponse>(await response.Content.ReadAsStringAsync()));
                        }
                    }
                    return default;
                }
            }
            else
                return default;
        }
        #endregion

        #region To Show the warning message to user 
        /// <summary>
        /// Shows a platform alert titled "Fendavo" on the main page, but only when the device
        /// reports internet access, so nothing appears while offline.
        /// </summary>
        private async Task UIWarningAlert(string message = "")
        {
            if (Connectivity.Current.NetworkAccess == NetworkAccess.Internet)
            {
                // An empty or null message falls back to the translated "ErrorMessage" text; the
                // button label is the translated "Ok".
                if (string.IsNullOrEmpty(message))
                    await Application.Current.MainPage.DisplayAlert("Fendavo", translator1.GetTranslation("ErrorMessage"), translator1.GetTranslation("Ok"));
                else
                    await Application.Current.MainPage.DisplayAlert("Fendavo", message, translator1.GetTranslation("Ok"));
            }
        }
        /// <summary>
        /// The URI starts with the scheme and a root path, so Prism treats it as absolute
        /// navigation, which replaces the navigation stack with LoadingPage, where sign-in runs.
        /// </summary>
        private async Task UITokenExpired()
        {
            await App.RetrieveService<INavigationService>()?.NavigateAsync("myapp:///NavigationPage/LoadingPage");
        }
        #endregion

        /// <summary>
        /// Posts with no body and deserializes the reply into TReturn. A successful first attempt
        /// also drops cached entries tagged with a name taken from the URL, so later cached reads
        /// fetch fresh data.
        /// </summary>
        public async Task<TReturn> Post<TReturn>(string Url)
        {
            if (Url != null)
            {
                try
                {
                    var response = await ServiceHanlderHelper.Instance.PostProcess<TReturn>(Url);
                    if (response.IsSuccessStatusCode)
                    {
                        string RootName = string.Empty;
                        var UrlParts = Url.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        // With fewer than three parts the tag stays empty and that empty tag is
                        // passed to the cache helper.
                        if (UrlParts.Count > 2)
                        {
                            RootName = UrlParts[2];
                        }
                        CacheMonkeyHelper.Current.RemoveUrlToUpdateByTag(RootName);// Clearing the cache to get the new data.
                        return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(await response.Content.ReadAsStringAsync()));
                    }
                    // A 401 refreshes the token and posts once more; a success then is
                    // deserialized and returned.
                    if (response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                         await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        response = await ServiceHanlderHelper.Instance.PostProcess<TReturn>(Url);
                        if (response.IsSuccessStatusCode)
                            return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(await response.Content.ReadAsStringAsync()));
                    }
                    else return default;
                    return default;
                }
                catch (TaskCanceledException se)
                {
                    return default;
                }
                catch (Exception ex)
                {
                    // Logged under the PatchFunc labels; a message containing 401 leads to a
                    // refresh and one retry.
                    AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PatchFunc", $"The Request Url issue :- {Url}");
                    if (ex.Message.Contains("401"))
                    {
                        AppCenterHelper.TrackCrashes(ex, "ServiceHelper.PatchFunc Refreshed token ", $"The Request Url issue :- {Url} ");
                        await App.RetrieveService<UserConfigurationsService>()?.TokenRefereshOnResume();
                        var response = await ServiceHanlderHelper.Instance.PostProcess<TReturn>(Url);
                        if (response.IsSuccessStatusCode)
                            return await Task.FromResult(JsonConvert.DeserializeObject<TReturn>(await response.Content.ReadAsStringAsync()));
                    }
                    return default;
                }
            }
            else
                return default;
        }
    }

    /// <summary>
    /// Shape for a JSON reply that lists errors; Newtonsoft fills Errors from a matching "Errors"
    /// array.
    /// </summary>
    public class ErrorsList
    {
        public List<Error> Errors { get; set; }
    }

    /// <summary>
    /// One validation entry: the name of the property at fault and the message for it.
    /// </summary>
    public class Error
    {
        public string PropertyName { get; set; }

        public string ErrorMessage { get; set; }
    }

}
