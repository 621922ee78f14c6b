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
    public partial class FriendshipsApi : ApiAccessor, IFriendshipsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FriendshipsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public FriendshipsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FriendshipsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public FriendshipsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// Each endpoint is exposed four ways, and the three outer members all end in the async
        /// WithHttpInfo member. Route, verb and argument changes therefore belong only in that
        /// member. This overload keeps just Data and drops the status code and headers that
        /// ApiResponse carries.
        /// </summary>
        public FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse AcceptInvitationFriendRequest(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null) => AcceptInvitationFriendRequestWithHttpInfo(request).Data;
        /// <summary>
        /// Blocks the calling thread until the request completes. GetAwaiter().GetResult() rethrows
        /// the original exception rather than wrapping it in an AggregateException, so sync and
        /// async callers catch the same exception types.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse> AcceptInvitationFriendRequestWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null) => AcceptInvitationFriendRequestAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) lets the Data unwrap continue without returning to the caller's
        /// synchronization context. The caller's own await still resumes where it started.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse> AcceptInvitationFriendRequestAsync(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null) => (await AcceptInvitationFriendRequestAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// The default request is null, and it is handed to CallAsync unchanged as the body;
        /// nothing here checks it. Only the request object is sent, with no query values.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse>> AcceptInvitationFriendRequestAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse>(Method.Post, "api/Friendships/AcceptInvitationFriendRequest", body: request);

        public FendavoMobApiServicesFeaturesFriendshipsAcceptResponse AcceptRequests(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null) => AcceptRequestsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptResponse> AcceptRequestsWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null) => AcceptRequestsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsAcceptResponse> AcceptRequestsAsync(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null) => (await AcceptRequestsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptResponse>> AcceptRequestsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendshipsAcceptResponse>(Method.Post, "api/Friendships/AcceptRequests", body: request);

        public FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse AddFriendRequest(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null) => AddFriendRequestWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse> AddFriendRequestWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null) => AddFriendRequestAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse> AddFriendRequestAsync(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null) => (await AddFriendRequestAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse>> AddFriendRequestAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse>(Method.Post, "api/Friendships/AddFriendRequest", body: request);

        /// <summary>
        /// userId is optional. Its default, default(Guid?), is null rather than Guid.Empty.
        /// </summary>
        public FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse CheckIfFriendshipExist(Guid? userId = default(Guid?)) => CheckIfFriendshipExistWithHttpInfo(userId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse> CheckIfFriendshipExistWithHttpInfo(Guid? userId = default(Guid?)) => CheckIfFriendshipExistAsyncWithHttpInfo(userId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse> CheckIfFriendshipExistAsync(Guid? userId = default(Guid?)) => (await CheckIfFriendshipExistAsyncWithHttpInfo(userId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The anonymous object takes its member name from the parameter, so renaming userId also
        /// renames the value CallAsync receives. The member is present even when userId is null.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse>> CheckIfFriendshipExistAsyncWithHttpInfo(Guid? userId = default(Guid?)) => CallAsync<FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse>(Method.Get, "api/Friendships/CheckIfFriendshipExist", new { userId });

        public FendavoMobApiServicesFeaturesFriendshipsDeclineResponse DeclineRequests(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null) => DeclineRequestsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsDeclineResponse> DeclineRequestsWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null) => DeclineRequestsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsDeclineResponse> DeclineRequestsAsync(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null) => (await DeclineRequestsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsDeclineResponse>> DeclineRequestsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendshipsDeclineResponse>(Method.Post, "api/Friendships/DeclineRequests", body: request);

        /// <summary>
        /// This endpoint takes no arguments, so CallAsync receives only the verb and the route.
        /// </summary>
        public FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse GetAllFriends() => GetAllFriendsWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse> GetAllFriendsWithHttpInfo() => GetAllFriendsAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse> GetAllFriendsAsync() => (await GetAllFriendsAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse>> GetAllFriendsAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse>(Method.Get, "api/Friendships/GetAllFriends");

        /// <summary>
        /// Like GetAllFriends, this is a parameterless GET.
        /// </summary>
        public FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse GetPendingRequests() => GetPendingRequestsWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse> GetPendingRequestsWithHttpInfo() => GetPendingRequestsAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse> GetPendingRequestsAsync() => (await GetPendingRequestsAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse>> GetPendingRequestsAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse>(Method.Get, "api/Friendships/GetPendingRequests");

        /// <summary>
        /// Same body-only POST shape as AcceptInvitationFriendRequest, and a null request is
        /// likewise forwarded unchanged.
        /// </summary>
        public FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse SendFriendInvitations(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null) => SendFriendInvitationsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse> SendFriendInvitationsWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null) => SendFriendInvitationsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse> SendFriendInvitationsAsync(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null) => (await SendFriendInvitationsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse>> SendFriendInvitationsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse>(Method.Post, "api/Friendships/SendFriendInvitations", body: request);

        /// <summary>
        /// Unfriend follows the same POST pattern. Every public signature in this class is part of
        /// what FriendshipsApi offers through IFriendshipsApi, so a changed signature must still
        /// satisfy that interface.
        /// </summary>
        public FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse Unfriend(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null) => UnfriendWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse> UnfriendWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null) => UnfriendAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse> UnfriendAsync(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null) => (await UnfriendAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse>> UnfriendAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse>(Method.Post, "api/Friendships/Unfriend", body: request);
    }
}
