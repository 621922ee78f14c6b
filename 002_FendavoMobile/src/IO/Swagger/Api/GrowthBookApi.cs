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
    public partial class GrowthBookApi : ApiAccessor, IGrowthBookApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GrowthBookApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public GrowthBookApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GrowthBookApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public GrowthBookApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// aPId has no default here, unlike EnableGrowthBook, GetGrowthBook and GetReferences, so
        /// every call must supply it. Null still compiles and is passed through.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse CheckGender(string aPId) => CheckGenderWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse> CheckGenderWithHttpInfo(string aPId) => CheckGenderAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse> CheckGenderAsync(string aPId) => (await CheckGenderAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// aPId is the only member of the anonymous object. Renaming the parameter renames that
        /// member too, because its name comes from the variable.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse>> CheckGenderAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookCheckGenderResponse>(Method.Get, "api/GrowthBook/CheckGender", new { aPId });

        public FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse EnableGrowthBook(string aPId = null) => EnableGrowthBookWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse> EnableGrowthBookWithHttpInfo(string aPId = null) => EnableGrowthBookAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse> EnableGrowthBookAsync(string aPId = null) => (await EnableGrowthBookAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// This is a POST, but aPId goes in the same argument slot the GETs use for their values,
        /// not in body. No request object is sent.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse>> EnableGrowthBookAsyncWithHttpInfo(string aPId = null) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookEnableGrowthBookResponse>(Method.Post, "api/GrowthBook/EnableGrowthBook", new { aPId });

        /// <summary>
        /// Both arguments are optional. parameterType comes first and friendId second, and because
        /// their types differ, swapped arguments will not compile.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse GetFriendGrowthBook(string parameterType = null, Guid? friendId = default(Guid?)) => GetFriendGrowthBookWithHttpInfo(parameterType, friendId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse> GetFriendGrowthBookWithHttpInfo(string parameterType = null, Guid? friendId = default(Guid?)) => GetFriendGrowthBookAsyncWithHttpInfo(parameterType, friendId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse> GetFriendGrowthBookAsync(string parameterType = null, Guid? friendId = default(Guid?)) => (await GetFriendGrowthBookAsyncWithHttpInfo(parameterType, friendId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The anonymous object always holds both members, even when they are null. friendId
        /// defaults to null, not Guid.Empty.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse>> GetFriendGrowthBookAsyncWithHttpInfo(string parameterType = null, Guid? friendId = default(Guid?)) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse>(Method.Get, "api/GrowthBook/GetFriendGrowthBook", new { parameterType, friendId });

        /// <summary>
        /// The member sent here is named id, not friendId as in GetFriendGrowthBook, because it
        /// takes the parameter's name.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse GetFriendReferences(Guid? id = default(Guid?)) => GetFriendReferencesWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse> GetFriendReferencesWithHttpInfo(Guid? id = default(Guid?)) => GetFriendReferencesAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse> GetFriendReferencesAsync(Guid? id = default(Guid?)) => (await GetFriendReferencesAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse>> GetFriendReferencesAsyncWithHttpInfo(Guid? id = default(Guid?)) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookGetFriendReferenceResponse>(Method.Get, "api/GrowthBook/GetFriendReferences", new { id });

        /// <summary>
        /// aPId and parameterType are both strings, so swapped positional arguments compile and are
        /// sent under the wrong names. Named arguments avoid this.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse GetGrowthBook(string aPId = null, string parameterType = null) => GetGrowthBookWithHttpInfo(aPId, parameterType).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse> GetGrowthBookWithHttpInfo(string aPId = null, string parameterType = null) => GetGrowthBookAsyncWithHttpInfo(aPId, parameterType).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse> GetGrowthBookAsync(string aPId = null, string parameterType = null) => (await GetGrowthBookAsyncWithHttpInfo(aPId, parameterType).ConfigureAwait(false)).Data;
        /// <summary>
        /// Both members are always present in the anonymous object, in the order aPId,
        /// parameterType.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse>> GetGrowthBookAsyncWithHttpInfo(string aPId = null, string parameterType = null) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse>(Method.Get, "api/GrowthBook/GetGrowthBook", new { aPId, parameterType });

        public FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse GetReferences(string aPId = null) => GetReferencesWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse> GetReferencesWithHttpInfo(string aPId = null) => GetReferencesAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse> GetReferencesAsync(string aPId = null) => (await GetReferencesAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse>> GetReferencesAsyncWithHttpInfo(string aPId = null) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse>(Method.Get, "api/GrowthBook/GetReferences", new { aPId });

        /// <summary>
        /// From here to the end of the class, every endpoint POSTs its request object as body. A
        /// null request, the default, is forwarded unchanged.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse SaveGender(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null) => SaveGenderWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse> SaveGenderWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null) => SaveGenderAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse> SaveGenderAsync(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null) => (await SaveGenderAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse>> SaveGenderAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSaveGenderRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookSaveGenderResponse>(Method.Post, "api/GrowthBook/SaveGender", body: request);

        /// <summary>
        /// SelectFriendReference and SelectReference use separate routes and separate request
        /// types. They are not overloads of one call.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse SelectFriendReference(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null) => SelectFriendReferenceWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse> SelectFriendReferenceWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null) => SelectFriendReferenceAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse> SelectFriendReferenceAsync(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null) => (await SelectFriendReferenceAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse>> SelectFriendReferenceAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse>(Method.Post, "api/GrowthBook/SelectFriendReference", body: request);

        public FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse SelectReference(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null) => SelectReferenceWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse> SelectReferenceWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null) => SelectReferenceAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse> SelectReferenceAsync(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null) => (await SelectReferenceAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse>> SelectReferenceAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse>(Method.Post, "api/GrowthBook/SelectReference", body: request);

        /// <summary>
        /// Share follows the same body-only POST shape as SaveGender.
        /// </summary>
        public FendavoMobApiServicesFeaturesGrowthBookShareResponse Share(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null) => ShareWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesGrowthBookShareResponse> ShareWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null) => ShareAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesGrowthBookShareResponse> ShareAsync(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null) => (await ShareAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesGrowthBookShareResponse>> ShareAsyncWithHttpInfo(FendavoMobApiServicesFeaturesGrowthBookShareRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesGrowthBookShareResponse>(Method.Post, "api/GrowthBook/Share", body: request);
    }
}
