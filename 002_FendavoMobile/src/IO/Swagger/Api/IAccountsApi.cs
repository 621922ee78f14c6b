/*
 * Declares the client contract for account operations: registration, login and logout, passwords,
 * profiles, settings, proxies, devices, an activity log and searches. Each takes a typed request
 * model or an identifier and returns a typed response model. Every operation appears in four
 * forms: a blocking call returning the response model, a blocking WithHttpInfo call returning the
 * same model wrapped in ApiResponse<>, and Task-returning Async counterparts of both with
 * identical parameters. The interface holds no state and requires no call order. It also inherits
 * IApiAccessor, whose members are not declared here.
 */
using System;
using System.Threading.Tasks;
using System.Net.Http;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IAccountsApi : IO.Swagger.Client.IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Takes an EditAccountDevicesRequest and returns the matching EditAccountDevicesResponse,
        /// although the method name drops the Edit prefix that both types carry, so searching for
        /// EditAccountDevices finds the models but not this call. The request parameter defaults to
        /// null, as most request parameters here do, so the call compiles with no argument. The
        /// interface itself says nothing about whether a null request is accepted.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse AccountDevices(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null);

        /// <summary>
        /// Each WithHttpInfo member takes exactly the parameters of its plain twin and returns the
        /// same response type inside ApiResponse&lt;&gt;. Switching between the two changes how the
        /// caller unwraps the result, not what it sends, and an implementing class has to supply
        /// both.
        /// </summary>
        ApiResponse<FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse> AccountDevicesWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null);
        FendavoMobApiServicesFeaturesAccountsActivityLogResponse ActivityLog(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsActivityLogResponse> ActivityLogWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null);
        /// <summary>
        /// ChangePassword, ForgotPassword and ResetPassword are three separate operations, each
        /// with its own request and response models. A field added to one of these request types
        /// does not appear in the other two.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsChangePasswordResponse ChangePassword(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsChangePasswordResponse> ChangePasswordWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null);
        /// <summary>
        /// Proxy operations do not share one parameter shape. CreateProxy takes a request model;
        /// DeleteProxy, GetProxy and GetAllProxy take a required string aPId;
        /// GetProxyProfileDetails takes an optional Guid?. A change to one of them does not carry
        /// over to the others.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsCreateProxyResponse CreateProxy(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsCreateProxyResponse> CreateProxyWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null);
        /// <summary>
        /// aPId has no default value, unlike the request parameters around it, so every caller has
        /// to pass it explicitly.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse DeleteProxy(string aPId);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse> DeleteProxyWithHttpInfo(string aPId);
        /// <summary>
        /// EditImage exchanges EditProfileImageRequest and EditProfileImageResponse, while
        /// EditNicknameImage below has its own pair of models. The two image edits therefore stay
        /// separate contracts even though their names overlap.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse EditImage(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse> EditImageWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null);
        FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse EditNicknameImage(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse> EditNicknameImageWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null);
        /// <summary>
        /// Settings are written through a request model here but read through GetSettings with only
        /// a string aPId, so the read and write sides have different signatures.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsEditSettingsResponse EditSettings(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsEditSettingsResponse> EditSettingsWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null);
        /// <summary>
        /// Profile data is reachable through four members with distinct models: EditUserProfile and
        /// UpdateProfileDetails write, and GetUserProfile and GetProfileDetails read by aPId. A
        /// field added to one response type is not visible through the others.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse EditUserProfile(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse> EditUserProfileWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null);
        FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse ForgotPassword(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse> ForgotPasswordWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null);
        /// <summary>
        /// GetAllProxy returns ProxyListResponse rather than a type named after the method. Callers
        /// therefore match on that model when binding results.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsProxyListResponse GetAllProxy(string aPId);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsProxyListResponse> GetAllProxyWithHttpInfo(string aPId);
        /// <summary>
        /// id is a nullable Guid defaulting to null. Calling GetFriendProfile() passes a missing
        /// value, which is distinct from passing Guid.Empty, and the signature lets callers do
        /// either.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse GetFriendProfile(Guid? id = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse> GetFriendProfileWithHttpInfo(Guid? id = null);
        /// <summary>
        /// GetProfileDetails and GetUserProfile both take only a required string aPId and return
        /// different response models.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse GetProfileDetails(string aPId);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse> GetProfileDetailsWithHttpInfo(string aPId);
        FendavoMobApiServicesFeaturesAccountsGetProxyResponse GetProxy(string aPId);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyResponse> GetProxyWithHttpInfo(string aPId);
        FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse GetProxyProfileDetails(Guid? id = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse> GetProxyProfileDetailsWithHttpInfo(Guid? id = null);
        FendavoMobApiServicesFeaturesAccountsGetSettingsResponse GetSettings(string aPId);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsGetSettingsResponse> GetSettingsWithHttpInfo(string aPId);
        FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse GetUserProfile(string aPId);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse> GetUserProfileWithHttpInfo(string aPId);
        /// <summary>
        /// IsExist takes a required string aemail and returns EmailExistResponse. Like the aPId
        /// members, it passes a bare string instead of a request model.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsEmailExistResponse IsExist(string aemail);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsEmailExistResponse> IsExistWithHttpInfo(string aemail);
        /// <summary>
        /// Login, Register and LogoutAccountDevices each use their own request model.
        /// LogoutAccountDevices is a separate operation from AccountDevices above, with separate
        /// types.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsLoginResponse Login(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLoginRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsLoginResponse> LoginWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLoginRequest request = null);
        FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse LogoutAccountDevices(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse> LogoutAccountDevicesWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null);
        FendavoMobApiServicesFeaturesAccountsRegisterResponse Register(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsRegisterResponse> RegisterWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null);
        FendavoMobApiServicesFeaturesAccountsResetPasswordResponse ResetPassword(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsResetPasswordResponse> ResetPasswordWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null);
        /// <summary>
        /// filter defaults to null, so Search() and Search(null) compile to the same call. Any
        /// difference between an empty string and null is left to the implementation.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsSearchResponse Search(string filter = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchResponse> SearchWithHttpInfo(string filter = null);
        /// <summary>
        /// Same parameter shape as Search, but it returns SearchFriendsResponse, so results of the
        /// two searches are not interchangeable without conversion.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse SearchFriends(string filter = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse> SearchFriendsWithHttpInfo(string filter = null);
        /// <summary>
        /// UpdateProfileDetails is the last synchronous operation. Adding an operation to this
        /// contract means declaring four members, two here and two in the asynchronous section, and
        /// implementing all of them.
        /// </summary>
        FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse UpdateProfileDetails(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null);

        ApiResponse<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse> UpdateProfileDetailsWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// The asynchronous section mirrors the synchronous one member for member: all 25
        /// operations appear again with the same parameters and defaults. In each name, Async comes
        /// before WithHttpInfo, as in AccountDevicesAsyncWithHttpInfo. None of these members takes
        /// a CancellationToken, so a caller cannot cancel a pending call through this interface.
        /// </summary>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse> AccountDevicesAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null);

        /// <summary>
        /// Awaiting this form yields ApiResponse&lt;EditAccountDevicesResponse&gt;, whereas
        /// awaiting AccountDevicesAsync yields the bare response model. This is the same split as
        /// between the two synchronous forms.
        /// </summary>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditAccountDevicesResponse>> AccountDevicesAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditAccountDevicesRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsActivityLogResponse> ActivityLogAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsActivityLogResponse>> ActivityLogAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsActivityLogRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsChangePasswordResponse> ChangePasswordAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsChangePasswordResponse>> ChangePasswordAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsChangePasswordRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsCreateProxyResponse> CreateProxyAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsCreateProxyResponse>> CreateProxyAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsCreateProxyRequest request = null);
        /// <summary>
        /// The async proxy members keep the required string aPId of their synchronous twins. A call
        /// with no argument does not compile, just as in the blocking form.
        /// </summary>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse> DeleteProxyAsync(string aPId);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsDeleteProxyResponse>> DeleteProxyAsyncWithHttpInfo(string aPId);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse> EditImageAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditProfileImageResponse>> EditImageAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditProfileImageRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse> EditNicknameImageAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditNicknameImageResponse>> EditNicknameImageAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditNicknameImageRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsEditSettingsResponse> EditSettingsAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditSettingsResponse>> EditSettingsAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditSettingsRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse> EditUserProfileAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEditUserProfileResponse>> EditUserProfileAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsEditUserProfileRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse> ForgotPasswordAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsForgotPasswordResponse>> ForgotPasswordAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsForgotPasswordRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsProxyListResponse> GetAllProxyAsync(string aPId);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsProxyListResponse>> GetAllProxyAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// As in the blocking form, omitting id passes a null Guid? rather than Guid.Empty.
        /// </summary>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse> GetFriendProfileAsync(Guid? id = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse>> GetFriendProfileAsyncWithHttpInfo(Guid? id = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse> GetProfileDetailsAsync(string aPId);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProfileDetailsResponse>> GetProfileDetailsAsyncWithHttpInfo(string aPId);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsGetProxyResponse> GetProxyAsync(string aPId);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyResponse>> GetProxyAsyncWithHttpInfo(string aPId);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse> GetProxyProfileDetailsAsync(Guid? id = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetProxyProfileDetailsResponse>> GetProxyProfileDetailsAsyncWithHttpInfo(Guid? id = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsGetSettingsResponse> GetSettingsAsync(string aPId);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetSettingsResponse>> GetSettingsAsyncWithHttpInfo(string aPId);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse> GetUserProfileAsync(string aPId);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsGetUserProfileResponse>> GetUserProfileAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// The required aemail string carries over unchanged from IsExist, so both forms accept
        /// exactly the same input.
        /// </summary>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsEmailExistResponse> IsExistAsync(string aemail);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsEmailExistResponse>> IsExistAsyncWithHttpInfo(string aemail);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsLoginResponse> LoginAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLoginRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsLoginResponse>> LoginAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLoginRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse> LogoutAccountDevicesAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesResponse>> LogoutAccountDevicesAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsRegisterResponse> RegisterAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsRegisterResponse>> RegisterAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsRegisterRequest request = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsResetPasswordResponse> ResetPasswordAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsResetPasswordResponse>> ResetPasswordAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsResetPasswordRequest request = null);
        /// <summary>
        /// filter again defaults to null, so SearchAsync() is the same call as SearchAsync(null).
        /// </summary>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsSearchResponse> SearchAsync(string filter = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchResponse>> SearchAsyncWithHttpInfo(string filter = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse> SearchFriendsAsync(string filter = null);

        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsSearchFriendsResponse>> SearchFriendsAsyncWithHttpInfo(string filter = null);
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse> UpdateProfileDetailsAsync(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null);

        /// <summary>
        /// This closes the async mirror. A signature changed in the synchronous region has to be
        /// changed here too, or the two halves of the contract diverge.
        /// </summary>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsResponse>> UpdateProfileDetailsAsyncWithHttpInfo(IO.Swagger.Model.FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest request = null);
        #endregion Asynchronous Operations
    }
}
