using System;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IFriendshipsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse AcceptInvitationFriendRequest(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse> AcceptInvitationFriendRequestWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsAcceptResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsAcceptResponse AcceptRequests(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsAcceptResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptResponse> AcceptRequestsWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse AddFriendRequest(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse> AddFriendRequestWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse CheckIfFriendshipExist(Guid? userId = default(Guid?));

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse> CheckIfFriendshipExistWithHttpInfo(Guid? userId = default(Guid?));
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsDeclineResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsDeclineResponse DeclineRequests(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsDeclineResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsDeclineResponse> DeclineRequestsWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse GetAllFriends();

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse> GetAllFriendsWithHttpInfo();
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse GetPendingRequests();

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse> GetPendingRequestsWithHttpInfo();
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse SendFriendInvitations(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse> SendFriendInvitationsWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse</returns>
        FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse Unfriend(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse> UnfriendWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse> AcceptInvitationFriendRequestAsync(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestResponse>> AcceptInvitationFriendRequestAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptInvitationFriendRequestRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsAcceptResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsAcceptResponse> AcceptRequestsAsync(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsAcceptResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAcceptResponse>> AcceptRequestsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAcceptRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse> AddFriendRequestAsync(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse>> AddFriendRequestAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse> CheckIfFriendshipExistAsync(Guid? userId = default(Guid?));

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse>> CheckIfFriendshipExistAsyncWithHttpInfo(Guid? userId = default(Guid?));
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsDeclineResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsDeclineResponse> DeclineRequestsAsync(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsDeclineResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsDeclineResponse>> DeclineRequestsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsDeclineRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse> GetAllFriendsAsync();

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse>> GetAllFriendsAsyncWithHttpInfo();
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse> GetPendingRequestsAsync();

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsPendingRequestsResponse>> GetPendingRequestsAsyncWithHttpInfo();
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse> SendFriendInvitationsAsync(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse>> SendFriendInvitationsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest request = null);
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse> UnfriendAsync(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null);

        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendshipsUnfriendResponse>> UnfriendAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest request = null);
        #endregion Asynchronous Operations
    }
}
