using System;
using System.Threading.Tasks;
using RestSharp;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IConversationsApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Add Member to the existing conversation  and notifies the existing members of the group.
        /// </summary>
        /// <remarks>
        /// Add members to the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsAddMembersResponse</returns>
        FendavoMobApiServicesFeaturesConversationsAddMembersResponse AddMembers(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null);

        /// <summary>
        /// Add Member to the existing conversation  and notifies the existing members of the group.
        /// </summary>
        /// <remarks>
        /// Add members to the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsAddMembersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsAddMembersResponse> AddMembersWithHttpInfo(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null);
        /// <summary>
        /// This API is used for creating conversation session.
        /// </summary>
        /// <remarks>
        /// This API is used for creating conversation session.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsCreateConversationResponse</returns>
        FendavoMobApiServicesFeaturesConversationsCreateConversationResponse CreateConversation(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null);

        /// <summary>
        /// This API is used for creating conversation session.
        /// </summary>
        /// <remarks>
        /// This API is used for creating conversation session.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsCreateConversationResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsCreateConversationResponse> CreateConversationWithHttpInfo(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null);
        /// <summary>
        /// Delete the members from the existing group and notifies them of the group.
        /// </summary>
        /// <remarks>
        /// Remove members from the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse</returns>
        FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse DeleteMembers(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null);

        /// <summary>
        /// Delete the members from the existing group and notifies them of the group.
        /// </summary>
        /// <remarks>
        /// Remove members from the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse> DeleteMembersWithHttpInfo(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null);
        /// <summary>
        /// Edits the name of the conversation and mark as saved conversation
        /// </summary>
        /// <remarks>
        /// Edits the name of the conversation and mark as saved conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsEditNameResponse</returns>
        FendavoMobApiServicesFeaturesConversationsEditNameResponse EditName(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null);

        /// <summary>
        /// Edits the name of the conversation and mark as saved conversation
        /// </summary>
        /// <remarks>
        /// Edits the name of the conversation and mark as saved conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsEditNameResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsEditNameResponse> EditNameWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null);
        /// <summary>
        /// This API is used for editing profile picture of a conversation for previleaged user.
        /// </summary>
        /// <remarks>
        /// This API is used for editing profile picture of a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsEditPictureResponse</returns>
        FendavoMobApiServicesFeaturesConversationsEditPictureResponse EditPicture(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null);

        /// <summary>
        /// This API is used for editing profile picture of a conversation for previleaged user.
        /// </summary>
        /// <remarks>
        /// This API is used for editing profile picture of a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsEditPictureResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsEditPictureResponse> EditPictureWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null);
        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="pageSize">Number of items per page (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsGetConversationResponse</returns>
        FendavoMobApiServicesFeaturesConversationsGetConversationResponse GetConversation(Guid? id = null, int? pageNumber = null, int? pageSize = null);

        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="pageSize">Number of items per page (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsGetConversationResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationResponse> GetConversationWithHttpInfo(Guid? id = null, int? pageNumber = null, int? pageSize = null);
        /// <summary>
        /// Gets the members of conversation.
        /// </summary>
        /// <remarks>
        /// This API is used to get a list of conversation members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse</returns>
        FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse GetMembers(Guid? id = null);

        /// <summary>
        /// Gets the members of conversation.
        /// </summary>
        /// <remarks>
        /// This API is used to get a list of conversation members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse> GetMembersWithHttpInfo(Guid? id = null);
        /// <summary>
        /// This API is used to get the conversation patient notes from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a AC conversation patient notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesConversationsPatientNotesResponse</returns>
        FendavoMobApiServicesFeaturesConversationsPatientNotesResponse GetPatientNotes();

        /// <summary>
        /// This API is used to get the conversation patient notes from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a AC conversation patient notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsPatientNotesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsPatientNotesResponse> GetPatientNotesWithHttpInfo();
        /// <summary>
        /// This API is used to get the recent conversations from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a user conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse</returns>
        FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse GetRecentConversations();

        /// <summary>
        /// This API is used to get the recent conversations from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a user conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse> GetRecentConversationsWithHttpInfo();
        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse</returns>
        FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse GetSharedPictures(Guid? id = null);

        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse> GetSharedPicturesWithHttpInfo(Guid? id = null);
        /// <summary>
        /// API to create a emoji messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an emoji.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsSendEmojiResponse</returns>
        FendavoMobApiServicesFeaturesConversationsSendEmojiResponse SendEmoji(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null);

        /// <summary>
        /// API to create a emoji messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an emoji.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsSendEmojiResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsSendEmojiResponse> SendEmojiWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null);
        /// <summary>
        /// API to create image message to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an image to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsSendImageResponse</returns>
        FendavoMobApiServicesFeaturesConversationsSendImageResponse SendImage(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null);

        /// <summary>
        /// API to create image message to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an image to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsSendImageResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsSendImageResponse> SendImageWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null);
        /// <summary>
        /// API to create a text messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending a text to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsSendTextResponse</returns>
        FendavoMobApiServicesFeaturesConversationsSendTextResponse SendText(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null);

        /// <summary>
        /// API to create a text messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending a text to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsSendTextResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsSendTextResponse> SendTextWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null);
        /// <summary>
        /// Updates the admins of the existing conversation.
        /// </summary>
        /// <remarks>
        /// Update admins of the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse</returns>
        FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse UpdateAdmins(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null);

        /// <summary>
        /// Updates the admins of the existing conversation.
        /// </summary>
        /// <remarks>
        /// Update admins of the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse> UpdateAdminsWithHttpInfo(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Add Member to the existing conversation  and notifies the existing members of the group.
        /// </summary>
        /// <remarks>
        /// Add members to the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsAddMembersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsAddMembersResponse> AddMembersAsync(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null);

        /// <summary>
        /// Add Member to the existing conversation  and notifies the existing members of the group.
        /// </summary>
        /// <remarks>
        /// Add members to the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsAddMembersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsAddMembersResponse>> AddMembersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null);
        /// <summary>
        /// This API is used for creating conversation session.
        /// </summary>
        /// <remarks>
        /// This API is used for creating conversation session.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsCreateConversationResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsCreateConversationResponse> CreateConversationAsync(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null);

        /// <summary>
        /// This API is used for creating conversation session.
        /// </summary>
        /// <remarks>
        /// This API is used for creating conversation session.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsCreateConversationResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsCreateConversationResponse>> CreateConversationAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null);
        /// <summary>
        /// Delete the members from the existing group and notifies them of the group.
        /// </summary>
        /// <remarks>
        /// Remove members from the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse> DeleteMembersAsync(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null);

        /// <summary>
        /// Delete the members from the existing group and notifies them of the group.
        /// </summary>
        /// <remarks>
        /// Remove members from the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse>> DeleteMembersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null);
        /// <summary>
        /// Edits the name of the conversation and mark as saved conversation
        /// </summary>
        /// <remarks>
        /// Edits the name of the conversation and mark as saved conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsEditNameResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsEditNameResponse> EditNameAsync(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null);

        /// <summary>
        /// Edits the name of the conversation and mark as saved conversation
        /// </summary>
        /// <remarks>
        /// Edits the name of the conversation and mark as saved conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsEditNameResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsEditNameResponse>> EditNameAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null);
        /// <summary>
        /// This API is used for editing profile picture of a conversation for previleaged user.
        /// </summary>
        /// <remarks>
        /// This API is used for editing profile picture of a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsEditPictureResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsEditPictureResponse> EditPictureAsync(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null);

        /// <summary>
        /// This API is used for editing profile picture of a conversation for previleaged user.
        /// </summary>
        /// <remarks>
        /// This API is used for editing profile picture of a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsEditPictureResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsEditPictureResponse>> EditPictureAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null);
        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="pageSize">Number of items per page (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsGetConversationResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsGetConversationResponse> GetConversationAsync(Guid? id = null, int? pageNumber = null, int? pageSize = null);

        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <param name="pageNumber">Page number (optional)</param>
        /// <param name="pageSize">Number of items per page (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsGetConversationResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationResponse>> GetConversationAsyncWithHttpInfo(Guid? id = null, int? pageNumber = null, int? pageSize = null);
        /// <summary>
        /// Gets the members of conversation.
        /// </summary>
        /// <remarks>
        /// This API is used to get a list of conversation members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse> GetMembersAsync(Guid? id = null);

        /// <summary>
        /// Gets the members of conversation.
        /// </summary>
        /// <remarks>
        /// This API is used to get a list of conversation members.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse>> GetMembersAsyncWithHttpInfo(Guid? id = null);
        /// <summary>
        /// This API is used to get the conversation patient notes from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a AC conversation patient notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsPatientNotesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsPatientNotesResponse> GetPatientNotesAsync();

        /// <summary>
        /// This API is used to get the conversation patient notes from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a AC conversation patient notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsPatientNotesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsPatientNotesResponse>> GetPatientNotesAsyncWithHttpInfo();
        /// <summary>
        /// This API is used to get the recent conversations from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a user conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse> GetRecentConversationsAsync();

        /// <summary>
        /// This API is used to get the recent conversations from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a user conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse>> GetRecentConversationsAsyncWithHttpInfo();
        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse> GetSharedPicturesAsync(Guid? id = null);

        /// <summary>
        /// This API is used to get the conversation details from the DB.
        /// </summary>
        /// <remarks>
        /// This API is used for getting a conversation using a conversationid.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">Conversation unique identifier (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse>> GetSharedPicturesAsyncWithHttpInfo(Guid? id = null);
        /// <summary>
        /// API to create a emoji messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an emoji.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsSendEmojiResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsSendEmojiResponse> SendEmojiAsync(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null);

        /// <summary>
        /// API to create a emoji messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an emoji.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsSendEmojiResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsSendEmojiResponse>> SendEmojiAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null);
        /// <summary>
        /// API to create image message to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an image to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsSendImageResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsSendImageResponse> SendImageAsync(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null);

        /// <summary>
        /// API to create image message to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending an image to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsSendImageResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsSendImageResponse>> SendImageAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null);
        /// <summary>
        /// API to create a text messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending a text to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsSendTextResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsSendTextResponse> SendTextAsync(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null);

        /// <summary>
        /// API to create a text messages to DB.
        /// </summary>
        /// <remarks>
        /// This API is used for sending a text to a conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsSendTextResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsSendTextResponse>> SendTextAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null);
        /// <summary>
        /// Updates the admins of the existing conversation.
        /// </summary>
        /// <remarks>
        /// Update admins of the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse> UpdateAdminsAsync(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null);

        /// <summary>
        /// Updates the admins of the existing conversation.
        /// </summary>
        /// <remarks>
        /// Update admins of the conversation.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse>> UpdateAdminsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null);
        #endregion Asynchronous Operations
    }
}
