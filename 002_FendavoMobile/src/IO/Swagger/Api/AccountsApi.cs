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
    public partial class AccountsApi : ApiAccessor, IAccountsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public AccountsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public AccountsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Every endpoint below has four forms. The plain one returns only Data and drops the
        /// status and headers, while the WithHttpInfo one keeps the whole ApiResponse. Both
        /// synchronous forms run the async one and wait for it.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse AccountDevices(FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null) => AccountDevicesWithHttpInfo(request).Data;
        /// <summary>
        /// GetAwaiter().GetResult() holds the calling thread until the request completes. It
        /// rethrows the original exception, not an AggregateException as .Result or Wait() would.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse> AccountDevicesWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null) => AccountDevicesAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) lets the code that reads Data resume on any thread rather than on
        /// the caller's synchronization context.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse> AccountDevicesAsync(FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null) => (await AccountDevicesAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// request is optional, so callers may pass nothing. It goes to CallAsync as the POST body
        /// with no check here.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse>> AccountDevicesAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse>(Method.Post, "api/Accounts/AccountDevices", body: request);

        /// <summary>
        /// This form is synchronous. ActivityLogAsync gives the same Data without holding the
        /// calling thread.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsActivityLogResponse ActivityLog(FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null) => ActivityLogWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsActivityLogResponse> ActivityLogWithHttpInfo(FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null) => ActivityLogAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// Only this wrapper's continuation skips the context. Code after an await of
        /// ActivityLogAsync in the caller still resumes on the caller's own context.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesAccountsActivityLogResponse> ActivityLogAsync(FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null) => (await ActivityLogAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// ActivityLog is sent as a POST with a body, while most Get* calls here use a GET with
        /// named values.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsActivityLogResponse>> ActivityLogAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsActivityLogResponse>(Method.Post, "api/Accounts/ActivityLog", body: request);

        /// <summary>
        /// ChangePassword holds the caller for the full round trip. ChangePasswordAsync returns the
        /// same Data without blocking.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsChangePasswordResponse ChangePassword(FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null) => ChangePasswordWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsChangePasswordResponse> ChangePasswordWithHttpInfo(FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null) => ChangePasswordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsChangePasswordResponse> ChangePasswordAsync(FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null) => (await ChangePasswordAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// This has the same POST-with-body shape as AccountDevices. A null request is not rejected
        /// before sending.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsChangePasswordResponse>> ChangePasswordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsChangePasswordResponse>(Method.Post, "api/Accounts/ChangePassword", body: request);

        /// <summary>
        /// CreateProxy and DeleteProxy have different shapes. Creation posts a request object,
        /// while deletion sends only aPId with DELETE.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsCreateProxyResponse CreateProxy(FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null) => CreateProxyWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsCreateProxyResponse> CreateProxyWithHttpInfo(FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null) => CreateProxyAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsCreateProxyResponse> CreateProxyAsync(FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null) => (await CreateProxyAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsCreateProxyResponse>> CreateProxyAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsCreateProxyResponse>(Method.Post, "api/Accounts/CreateProxy", body: request);

        /// <summary>
        /// aPId has no default, so every DeleteProxy form requires it, unlike the optional request
        /// parameters of the POST calls.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse DeleteProxy(string aPId) => DeleteProxyWithHttpInfo(aPId).Data;
        /// <summary>
        /// Any exception from the async DELETE surfaces here unwrapped.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse> DeleteProxyWithHttpInfo(string aPId) => DeleteProxyAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse> DeleteProxyAsync(string aPId) => (await DeleteProxyAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The anonymous object takes its member name from the parameter, so renaming aPId also
        /// renames the value CallAsync receives.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse>> DeleteProxyAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse>(Method.Delete, "api/Accounts/DeleteProxy", new { aPId });

        /// <summary>
        /// The method and route are named EditImage, but the request and response types are named
        /// EditProfileImage.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse EditImage(FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null) => EditImageWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse> EditImageWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null) => EditImageAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse> EditImageAsync(FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null) => (await EditImageAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// The route is a literal, so renaming the method still leaves the request path as
        /// EditImage.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse>> EditImageAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse>(Method.Post, "api/Accounts/EditImage", body: request);

        public FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse EditNicknameImage(FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null) => EditNicknameImageWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse> EditNicknameImageWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null) => EditNicknameImageAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse> EditNicknameImageAsync(FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null) => (await EditNicknameImageAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse>> EditNicknameImageAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse>(Method.Post, "api/Accounts/EditNicknameImage", body: request);

        /// <summary>
        /// EditSettings posts a request object while GetSettings reads by aPId. The two do not
        /// share a parameter type.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsEditSettingsResponse EditSettings(FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null) => EditSettingsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsEditSettingsResponse> EditSettingsWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null) => EditSettingsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsEditSettingsResponse> EditSettingsAsync(FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null) => (await EditSettingsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditSettingsResponse>> EditSettingsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsEditSettingsResponse>(Method.Post, "api/Accounts/EditSettings", body: request);

        /// <summary>
        /// EditUserProfile and UpdateProfileDetails are separate routes with separate request
        /// types, so one cannot stand in for the other.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse EditUserProfile(FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null) => EditUserProfileWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse> EditUserProfileWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null) => EditUserProfileAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse> EditUserProfileAsync(FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null) => (await EditUserProfileAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse>> EditUserProfileAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse>(Method.Post, "api/Accounts/EditUserProfile", body: request);

        /// <summary>
        /// Like Login and Register, this call takes only an optional request body and no aPId.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse ForgotPassword(FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null) => ForgotPasswordWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse> ForgotPasswordWithHttpInfo(FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null) => ForgotPasswordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse> ForgotPasswordAsync(FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null) => (await ForgotPasswordAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse>> ForgotPasswordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse>(Method.Post, "api/Accounts/ForgotPassword", body: request);

        /// <summary>
        /// aPId is required here, while BFPCalculatorApi.GetRequiredFields accepts it as optional.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsProxyListResponse GetAllProxy(string aPId) => GetAllProxyWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsProxyListResponse> GetAllProxyWithHttpInfo(string aPId) => GetAllProxyAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsProxyListResponse> GetAllProxyAsync(string aPId) => (await GetAllProxyAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        /// <summary>
        /// This is a GET with aPId as the single named value. A null aPId is still passed on as a
        /// null member.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsProxyListResponse>> GetAllProxyAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesAccountsProxyListResponse>(Method.Get, "api/Accounts/GetAllProxy", new { aPId });

        /// <summary>
        /// id is a Guid? that defaults to null, so GetFriendProfile() with no argument compiles and
        /// passes a null id to CallAsync.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse GetFriendProfile(Guid? id = null) => GetFriendProfileWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse> GetFriendProfileWithHttpInfo(Guid? id = null) => GetFriendProfileAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse> GetFriendProfileAsync(Guid? id = null) => (await GetFriendProfileAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        /// <summary>
        /// The member is named id, unlike the aPId string used by GetProfileDetails, so the two
        /// lookups take different key types.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse>> GetFriendProfileAsyncWithHttpInfo(Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse>(Method.Get, "api/Accounts/GetFriendProfile", new { id });

        /// <summary>
        /// GetProfileDetails takes a string aPId, while GetProxyProfileDetails takes a Guid? id.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse GetProfileDetails(string aPId) => GetProfileDetailsWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse> GetProfileDetailsWithHttpInfo(string aPId) => GetProfileDetailsAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse> GetProfileDetailsAsync(string aPId) => (await GetProfileDetailsAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse>> GetProfileDetailsAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse>(Method.Get, "api/Accounts/GetProfileDetails", new { aPId });

        public FendavoMobApiServicesFeaturesAccountsGetProxyResponse GetProxy(string aPId) => GetProxyWithHttpInfo(aPId).Data;
        /// <summary>
        /// GetProxy and GetAllProxy take the same aPId but return different response types.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyResponse> GetProxyWithHttpInfo(string aPId) => GetProxyAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsGetProxyResponse> GetProxyAsync(string aPId) => (await GetProxyAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyResponse>> GetProxyAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesAccountsGetProxyResponse>(Method.Get, "api/Accounts/GetProxy", new { aPId });

        /// <summary>
        /// id is optional here, so a call without it still goes out with id null.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse GetProxyProfileDetails(Guid? id = null) => GetProxyProfileDetailsWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse> GetProxyProfileDetailsWithHttpInfo(Guid? id = null) => GetProxyProfileDetailsAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse> GetProxyProfileDetailsAsync(Guid? id = null) => (await GetProxyProfileDetailsAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse>> GetProxyProfileDetailsAsyncWithHttpInfo(Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse>(Method.Get, "api/Accounts/GetProxyProfileDetails", new { id });

        /// <summary>
        /// GetSettings and GetUserProfile have the same required-aPId shape as GetProxy.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetSettingsResponse GetSettings(string aPId) => GetSettingsWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsGetSettingsResponse> GetSettingsWithHttpInfo(string aPId) => GetSettingsAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsGetSettingsResponse> GetSettingsAsync(string aPId) => (await GetSettingsAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetSettingsResponse>> GetSettingsAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesAccountsGetSettingsResponse>(Method.Get, "api/Accounts/GetSettings", new { aPId });

        /// <summary>
        /// aPId has no default, so the compiler rejects GetUserProfile() without it, unlike
        /// GetFriendProfile().
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse GetUserProfile(string aPId) => GetUserProfileWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse> GetUserProfileWithHttpInfo(string aPId) => GetUserProfileAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse> GetUserProfileAsync(string aPId) => (await GetUserProfileAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse>> GetUserProfileAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse>(Method.Get, "api/Accounts/GetUserProfile", new { aPId });

        /// <summary>
        /// aemail is required and is the only member handed to CallAsync. Its spelling is the
        /// member name.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsEmailExistResponse IsExist(string aemail) => IsExistWithHttpInfo(aemail).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsEmailExistResponse> IsExistWithHttpInfo(string aemail) => IsExistAsyncWithHttpInfo(aemail).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsEmailExistResponse> IsExistAsync(string aemail) => (await IsExistAsyncWithHttpInfo(aemail).ConfigureAwait(false)).Data;
        /// <summary>
        /// The response type is named EmailExist while the method is named IsExist.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEmailExistResponse>> IsExistAsyncWithHttpInfo(string aemail) => CallAsync<FendavoMobApiServicesFeaturesAccountsEmailExistResponse>(Method.Get, "api/Accounts/IsExist", new { aemail });

        /// <summary>
        /// Login holds the calling thread until the server answers. LoginAsync returns the same
        /// Data without blocking.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsLoginResponse Login(FendavoMobApiServicesFeaturesAccountsLoginRequest request = null) => LoginWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsLoginResponse> LoginWithHttpInfo(FendavoMobApiServicesFeaturesAccountsLoginRequest request = null) => LoginAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsLoginResponse> LoginAsync(FendavoMobApiServicesFeaturesAccountsLoginRequest request = null) => (await LoginAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Login passes nothing but the optional body, with no named values alongside it.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsLoginResponse>> LoginAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsLoginRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsLoginResponse>(Method.Post, "api/Accounts/Login", body: request);

        public FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse LogoutAccountDevices(FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null) => LogoutAccountDevicesWithHttpInfo(request).Data;
        /// <summary>
        /// The synchronous form ties up the calling thread for the whole request.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse> LogoutAccountDevicesWithHttpInfo(FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null) => LogoutAccountDevicesAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse> LogoutAccountDevicesAsync(FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null) => (await LogoutAccountDevicesAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse>> LogoutAccountDevicesAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse>(Method.Post, "api/Accounts/LogoutAccountDevices", body: request);

        /// <summary>
        /// Register takes an optional request like Login does, and nothing here checks it before
        /// the POST.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsRegisterResponse Register(FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null) => RegisterWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsRegisterResponse> RegisterWithHttpInfo(FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null) => RegisterAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsRegisterResponse> RegisterAsync(FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null) => (await RegisterAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsRegisterResponse>> RegisterAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsRegisterResponse>(Method.Post, "api/Accounts/Register", body: request);

        /// <summary>
        /// ResetPassword has its own request type, separate from ChangePassword and ForgotPassword.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsResetPasswordResponse ResetPassword(FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null) => ResetPasswordWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsResetPasswordResponse> ResetPasswordWithHttpInfo(FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null) => ResetPasswordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsResetPasswordResponse> ResetPasswordAsync(FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null) => (await ResetPasswordAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsResetPasswordResponse>> ResetPasswordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsResetPasswordResponse>(Method.Post, "api/Accounts/ResetPassword", body: request);

        /// <summary>
        /// filter defaults to null, so Search() with no argument still issues the GET with a null
        /// filter member.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsSearchResponse Search(string filter = null) => SearchWithHttpInfo(filter).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchResponse> SearchWithHttpInfo(string filter = null) => SearchAsyncWithHttpInfo(filter).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsSearchResponse> SearchAsync(string filter = null) => (await SearchAsyncWithHttpInfo(filter).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchResponse>> SearchAsyncWithHttpInfo(string filter = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsSearchResponse>(Method.Get, "api/Accounts/Search", new { filter });

        /// <summary>
        /// SearchFriends has the same optional filter, and only the route and response type differ
        /// from Search.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse SearchFriends(string filter = null) => SearchFriendsWithHttpInfo(filter).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse> SearchFriendsWithHttpInfo(string filter = null) => SearchFriendsAsyncWithHttpInfo(filter).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse> SearchFriendsAsync(string filter = null) => (await SearchFriendsAsyncWithHttpInfo(filter).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse>> SearchFriendsAsyncWithHttpInfo(string filter = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse>(Method.Get, "api/Accounts/SearchFriends", new { filter });

        /// <summary>
        /// UpdateProfileDetails posts a body, while GetProfileDetails reads with aPId in a GET.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse UpdateProfileDetails(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null) => UpdateProfileDetailsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse> UpdateProfileDetailsWithHttpInfo(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null) => UpdateProfileDetailsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse> UpdateProfileDetailsAsync(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null) => (await UpdateProfileDetailsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse>> UpdateProfileDetailsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse>(Method.Post, "api/Accounts/UpdateProfileDetails", body: request);
    }
}
