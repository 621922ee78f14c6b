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
    public partial class FriendCircleApi : ApiAccessor, IFriendCircleApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FriendCircleApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public FriendCircleApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FriendCircleApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public FriendCircleApi(Configuration configuration = null) : base(configuration)
        {
        }

        public FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse AddMember(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null) => AddMemberWithHttpInfo(request).Data;
        /// <summary>
        /// This blocks the calling thread until the async call finishes. GetAwaiter().GetResult()
        /// rethrows the original exception rather than wrapping it.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse> AddMemberWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null) => AddMemberAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) keeps the step that reads Data off the caller's synchronization
        /// context. Only the response payload is returned.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse> AddMemberAsync(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null) => (await AddMemberAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// AddMember sends an AddMembersRequest, so the method name and the model name differ in
        /// number. Trace the call by its path string. Like every call in this class, only this
        /// async WithHttpInfo form reaches CallAsync.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse>> AddMemberAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse>(Method.Post, "api/FriendCircle/AddMember", body: request);

        public FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse CreateCircle(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null) => CreateCircleWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse> CreateCircleWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null) => CreateCircleAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse> CreateCircleAsync(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null) => (await CreateCircleAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse>> CreateCircleAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse>(Method.Post, "api/FriendCircle/CreateCircle", body: request);

        public FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse DeleteCircle(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null) => DeleteCircleWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse> DeleteCircleWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null) => DeleteCircleAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse> DeleteCircleAsync(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null) => (await DeleteCircleAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Deleting a circle uses POST with a body, not the DELETE verb.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse>> DeleteCircleAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse>(Method.Post, "api/FriendCircle/DeleteCircle", body: request);

        public FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse DeleteMember(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null) => DeleteMemberWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse> DeleteMemberWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null) => DeleteMemberAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse> DeleteMemberAsync(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null) => (await DeleteMemberAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Member removal is also a POST with a request body, and a null request is passed on
        /// unchanged.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse>> DeleteMemberAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse>(Method.Post, "api/FriendCircle/DeleteMember", body: request);

        public FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse EditCircles(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null) => EditCirclesWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse> EditCirclesWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null) => EditCirclesAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse> EditCirclesAsync(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null) => (await EditCirclesAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// EditCircles takes one request object as the body, whatever it holds.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse>> EditCirclesAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse>(Method.Post, "api/FriendCircle/EditCircles", body: request);

        public FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse GetAllCircles() => GetAllCirclesWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse> GetAllCirclesWithHttpInfo() => GetAllCirclesAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse> GetAllCirclesAsync() => (await GetAllCirclesAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        /// <summary>
        /// This is the only call here with no arguments. CallAsync receives neither a parameter
        /// object nor a body, so the request carries just the verb and the path.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse>> GetAllCirclesAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse>(Method.Get, "api/FriendCircle/GetAllCircles");

        public FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse GetAllMembers(Guid? id = null) => GetAllMembersWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse> GetAllMembersWithHttpInfo(Guid? id = null) => GetAllMembersAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse> GetAllMembersAsync(Guid? id = null) => (await GetAllMembersAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        /// <summary>
        /// id is nullable and defaults to null. The anonymous object carries the member even when
        /// it is null, so how an absent id is sent is left to CallAsync.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse>> GetAllMembersAsyncWithHttpInfo(Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse>(Method.Get, "api/FriendCircle/GetAllMembers", new { id });

        public FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse GetFriendsWhoAreNotInCircle(Guid? id = null) => GetFriendsWhoAreNotInCircleWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse> GetFriendsWhoAreNotInCircleWithHttpInfo(Guid? id = null) => GetFriendsWhoAreNotInCircleAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse> GetFriendsWhoAreNotInCircleAsync(Guid? id = null) => (await GetFriendsWhoAreNotInCircleAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        /// <summary>
        /// This uses the same circle id convention as GetAllMembers: a nullable id passed through
        /// the anonymous object on a GET.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse>> GetFriendsWhoAreNotInCircleAsyncWithHttpInfo(Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse>(Method.Get, "api/FriendCircle/GetFriendsWhoAreNotInCircle", new { id });

        public FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse UpdateOrder(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null) => UpdateOrderWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse> UpdateOrderWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null) => UpdateOrderAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse> UpdateOrderAsync(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null) => (await UpdateOrderAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// The new order travels in the request body of a POST.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse>> UpdateOrderAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse>(Method.Post, "api/FriendCircle/UpdateOrder", body: request);
    }
}
