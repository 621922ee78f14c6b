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
    public partial class OrganDonorsApi : ApiAccessor, IOrganDonorsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OrganDonorsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public OrganDonorsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OrganDonorsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public OrganDonorsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Every GET in this class takes aPId as a required string and sends it as the only query
        /// member. Renaming the parameter renames that member.
        /// </summary>
        public FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse CheckOrganDonorInformed(string aPId) => CheckOrganDonorInformedWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse> CheckOrganDonorInformedWithHttpInfo(string aPId) => CheckOrganDonorInformedAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse> CheckOrganDonorInformedAsync(string aPId) => (await CheckOrganDonorInformedAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The query object is built fresh on each call from the single aPId argument, and no other
        /// input reaches the request.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse>> CheckOrganDonorInformedAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesOrganDonorsCheckOrganDonorInformedResponse>(Method.Get, "api/OrganDonors/CheckOrganDonorInformed", new { aPId });

        public FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse GetInfoForSignUp(string aPId) => GetInfoForSignUpWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse> GetInfoForSignUpWithHttpInfo(string aPId) => GetInfoForSignUpAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse> GetInfoForSignUpAsync(string aPId) => (await GetInfoForSignUpAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse>> GetInfoForSignUpAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesOrganDonorsGetInfoForSignUpResponse>(Method.Get, "api/OrganDonors/GetInfoForSignUp", new { aPId });

        /// <summary>
        /// GetOrganDonor and GetOrganDonorDetails take the same input and differ only in route and
        /// response type. Picking the wrong one still compiles but returns a different model.
        /// </summary>
        public FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse GetOrganDonor(string aPId) => GetOrganDonorWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse> GetOrganDonorWithHttpInfo(string aPId) => GetOrganDonorAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse> GetOrganDonorAsync(string aPId) => (await GetOrganDonorAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse>> GetOrganDonorAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorResponse>(Method.Get, "api/OrganDonors/GetOrganDonor", new { aPId });

        public FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse GetOrganDonorDetails(string aPId) => GetOrganDonorDetailsWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse> GetOrganDonorDetailsWithHttpInfo(string aPId) => GetOrganDonorDetailsAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse> GetOrganDonorDetailsAsync(string aPId) => (await GetOrganDonorDetailsAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse>> GetOrganDonorDetailsAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse>(Method.Get, "api/OrganDonors/GetOrganDonorDetails", new { aPId });

        /// <summary>
        /// SaveOrganDonor and SignUpForOrganDonor are separate POST routes with separate request
        /// types, and one cannot stand in for the other. A null request is sent unchecked.
        /// </summary>
        public FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse SaveOrganDonor(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null) => SaveOrganDonorWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse> SaveOrganDonorWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null) => SaveOrganDonorAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse> SaveOrganDonorAsync(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null) => (await SaveOrganDonorAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse>> SaveOrganDonorAsyncWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesOrganDonorsSaveOrganDonorResponse>(Method.Post, "api/OrganDonors/SaveOrganDonor", body: request);

        /// <summary>
        /// The method name is ShowTransplantPopup, but the response type is
        /// TransplantPopupResponse. Both must change together with the route if the endpoint is
        /// renamed.
        /// </summary>
        public FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse ShowTransplantPopup() => ShowTransplantPopupWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse> ShowTransplantPopupWithHttpInfo() => ShowTransplantPopupAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse> ShowTransplantPopupAsync() => (await ShowTransplantPopupAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        /// <summary>
        /// No query object is passed, so this request carries no caller-supplied input from this
        /// method.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse>> ShowTransplantPopupAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesOrganDonorsTransplantPopupResponse>(Method.Get, "api/OrganDonors/ShowTransplantPopup");

        public FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse SignUpForOrganDonor(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null) => SignUpForOrganDonorWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse> SignUpForOrganDonorWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null) => SignUpForOrganDonorAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse> SignUpForOrganDonorAsync(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null) => (await SignUpForOrganDonorAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// The async form is the one that issues the POST. The sync SignUpForOrganDonor blocks on
        /// it and returns only Data.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse>> SignUpForOrganDonorAsyncWithHttpInfo(FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesOrganDonorsSignUpForOrganDonorResponse>(Method.Post, "api/OrganDonors/SignUpForOrganDonor", body: request);
    }
}
