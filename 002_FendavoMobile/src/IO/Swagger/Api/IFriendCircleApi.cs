using RestSharp;
using System;
using System.Threading.Tasks;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Client contract for the friend circle endpoints, where every operation comes in four forms:
    /// a blocking call returning the body, a blocking call returning ApiResponse, and a Task
    /// version of each.
    /// </summary>
    public interface IFriendCircleApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Add members
        /// </summary>
        /// <remarks>
        /// Add members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse AddMember(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null);

        /// <summary>
        /// Add members
        /// </summary>
        /// <remarks>
        /// Add members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse> AddMemberWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null);
        /// <summary>
        /// Create friend circle
        /// </summary>
        /// <remarks>
        /// Create friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse CreateCircle(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null);

        /// <summary>
        /// Create friend circle
        /// </summary>
        /// <remarks>
        /// Create friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse> CreateCircleWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null);
        /// <summary>
        /// Delete friend circle
        /// </summary>
        /// <remarks>
        /// Delete friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse DeleteCircle(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null);

        /// <summary>
        /// Delete friend circle
        /// </summary>
        /// <remarks>
        /// Delete friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse> DeleteCircleWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null);
        /// <summary>
        /// Delete member
        /// </summary>
        /// <remarks>
        /// Delete member.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse DeleteMember(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null);

        /// <summary>
        /// Delete member
        /// </summary>
        /// <remarks>
        /// Delete member.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse> DeleteMemberWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null);
        /// <summary>
        /// Rename friend circle 
        /// </summary>
        /// <remarks>
        /// Rename friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse EditCircles(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null);

        /// <summary>
        /// Rename friend circle 
        /// </summary>
        /// <remarks>
        /// Rename friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse> EditCirclesWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null);
        /// <summary>
        /// Get all circles 
        /// </summary>
        /// <remarks>
        /// Get all circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse GetAllCircles();

        /// <summary>
        /// Get all circles 
        /// </summary>
        /// <remarks>
        /// Get all circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse> GetAllCirclesWithHttpInfo();
        /// <summary>
        /// Get all members 
        /// </summary>
        /// <remarks>
        /// Get all members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse GetAllMembers(Guid? id = null);

        /// <summary>
        /// Get all members 
        /// </summary>
        /// <remarks>
        /// Get all members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse> GetAllMembersWithHttpInfo(Guid? id = null);
        /// <summary>
        /// Get not belong friends
        /// </summary>
        /// <remarks>
        /// Get not belong friends.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse GetFriendsWhoAreNotInCircle(Guid? id = null);

        /// <summary>
        /// Get not belong friends
        /// </summary>
        /// <remarks>
        /// Get not belong friends.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse> GetFriendsWhoAreNotInCircleWithHttpInfo(Guid? id = null);
        /// <summary>
        /// Update order of circles
        /// </summary>
        /// <remarks>
        /// Update order of circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse</returns>
        FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse UpdateOrder(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null);

        /// <summary>
        /// Update order of circles
        /// </summary>
        /// <remarks>
        /// Update order of circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse> UpdateOrderWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Add members
        /// </summary>
        /// <remarks>
        /// Add members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse> AddMemberAsync(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null);

        /// <summary>
        /// Add members
        /// </summary>
        /// <remarks>
        /// Add members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesAddMembersResponse>> AddMemberAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest request = null);
        /// <summary>
        /// Create friend circle
        /// </summary>
        /// <remarks>
        /// Create friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse> CreateCircleAsync(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null);

        /// <summary>
        /// Create friend circle
        /// </summary>
        /// <remarks>
        /// Create friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse>> CreateCircleAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest request = null);
        /// <summary>
        /// Delete friend circle
        /// </summary>
        /// <remarks>
        /// Delete friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse> DeleteCircleAsync(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null);

        /// <summary>
        /// Delete friend circle
        /// </summary>
        /// <remarks>
        /// Delete friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse>> DeleteCircleAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest request = null);
        /// <summary>
        /// Delete member
        /// </summary>
        /// <remarks>
        /// Delete member.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse> DeleteMemberAsync(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null);

        /// <summary>
        /// Delete member
        /// </summary>
        /// <remarks>
        /// Delete member.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse>> DeleteMemberAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberRequest request = null);
        /// <summary>
        /// Rename friend circle 
        /// </summary>
        /// <remarks>
        /// Rename friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse> EditCirclesAsync(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null);

        /// <summary>
        /// Rename friend circle 
        /// </summary>
        /// <remarks>
        /// Rename friend circle.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesEditCirclesResponse>> EditCirclesAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest request = null);
        /// <summary>
        /// Get all circles 
        /// </summary>
        /// <remarks>
        /// Get all circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse> GetAllCirclesAsync();

        /// <summary>
        /// Get all circles 
        /// </summary>
        /// <remarks>
        /// Get all circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse>> GetAllCirclesAsyncWithHttpInfo();
        /// <summary>
        /// Get all members 
        /// </summary>
        /// <remarks>
        /// Get all members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse> GetAllMembersAsync(Guid? id = null);

        /// <summary>
        /// Get all members 
        /// </summary>
        /// <remarks>
        /// Get all members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse>> GetAllMembersAsyncWithHttpInfo(Guid? id = null);
        /// <summary>
        /// Get not belong friends
        /// </summary>
        /// <remarks>
        /// Get not belong friends.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse> GetFriendsWhoAreNotInCircleAsync(Guid? id = null);

        /// <summary>
        /// Get not belong friends
        /// </summary>
        /// <remarks>
        /// Get not belong friends.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesFriendsWhoAreNotInCircleResponse>> GetFriendsWhoAreNotInCircleAsyncWithHttpInfo(Guid? id = null);
        /// <summary>
        /// Update order of circles
        /// </summary>
        /// <remarks>
        /// Update order of circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse> UpdateOrderAsync(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null);

        /// <summary>
        /// Update order of circles
        /// </summary>
        /// <remarks>
        /// Update order of circles.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderResponse>> UpdateOrderAsyncWithHttpInfo(FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest request = null);
        #endregion Asynchronous Operations
    }
}
