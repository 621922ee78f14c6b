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
    public partial class ConversationsApi : ApiAccessor, IConversationsApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConversationsApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public ConversationsApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConversationsApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public ConversationsApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// This follows the same four-form pattern as AccountsApi: Data only, the full ApiResponse,
        /// and synchronous versions that block on the async call.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsAddMembersResponse AddMembers(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null) => AddMembersWithHttpInfo(request).Data;
        /// <summary>
        /// GetAwaiter().GetResult() rethrows the original exception and holds the calling thread
        /// until the request ends.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsAddMembersResponse> AddMembersWithHttpInfo(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null) => AddMembersAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsAddMembersResponse> AddMembersAsync(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null) => (await AddMembersAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// request may be null, and it is forwarded as the POST body without any check.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsAddMembersResponse>> AddMembersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsAddMembersRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsAddMembersResponse>(Method.Post, "api/Conversations/AddMembers", body: request);

        /// <summary>
        /// CreateConversation takes its data only in the body, and no id is passed as a named
        /// value.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsCreateConversationResponse CreateConversation(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null) => CreateConversationWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsCreateConversationResponse> CreateConversationWithHttpInfo(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null) => CreateConversationAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsCreateConversationResponse> CreateConversationAsync(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null) => (await CreateConversationAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsCreateConversationResponse>> CreateConversationAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsCreateConversationRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsCreateConversationResponse>(Method.Post, "api/Conversations/CreateConversation", body: request);

        /// <summary>
        /// DeleteMembers goes out as a POST with a body, not as a DELETE like
        /// AccountsApi.DeleteProxy.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse DeleteMembers(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null) => DeleteMembersWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse> DeleteMembersWithHttpInfo(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null) => DeleteMembersAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse> DeleteMembersAsync(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null) => (await DeleteMembersAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse>> DeleteMembersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsDeleteMembersRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsDeleteMembersResponse>(Method.Post, "api/Conversations/DeleteMembers", body: request);

        /// <summary>
        /// EditName and EditPicture each post their own request type, and neither takes the
        /// conversation id as a separate argument.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsEditNameResponse EditName(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null) => EditNameWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsEditNameResponse> EditNameWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null) => EditNameAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsEditNameResponse> EditNameAsync(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null) => (await EditNameAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsEditNameResponse>> EditNameAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditNameRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsEditNameResponse>(Method.Post, "api/Conversations/EditName", body: request);

        public FendavoMobApiServicesFeaturesConversationsEditPictureResponse EditPicture(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null) => EditPictureWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsEditPictureResponse> EditPictureWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null) => EditPictureAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsEditPictureResponse> EditPictureAsync(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null) => (await EditPictureAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsEditPictureResponse>> EditPictureAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsEditPictureRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsEditPictureResponse>(Method.Post, "api/Conversations/EditPicture", body: request);

        /// <summary>
        /// All three arguments are optional. GetConversation(id) alone leaves pageNumber and
        /// pageSize null, and both null members are still in the object passed on.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsGetConversationResponse GetConversation(Guid? id = null, int? pageNumber = null, int? pageSize = null) => GetConversationWithHttpInfo(id, pageNumber, pageSize).Data;
        /// <summary>
        /// This blocks for the whole request. GetConversationAsync returns the same Data without
        /// holding the thread.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationResponse> GetConversationWithHttpInfo(Guid? id = null, int? pageNumber = null, int? pageSize = null) => GetConversationAsyncWithHttpInfo(id, pageNumber, pageSize).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsGetConversationResponse> GetConversationAsync(Guid? id = null, int? pageNumber = null, int? pageSize = null) => (await GetConversationAsyncWithHttpInfo(id, pageNumber, pageSize).ConfigureAwait(false)).Data;
        /// <summary>
        /// Member names come from the parameter names id, pageNumber and pageSize, so renaming a
        /// parameter renames the value CallAsync receives.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationResponse>> GetConversationAsyncWithHttpInfo(Guid? id = null, int? pageNumber = null, int? pageSize = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsGetConversationResponse>(Method.Get, "api/Conversations/GetConversation", new { id, pageNumber, pageSize });

        /// <summary>
        /// The method is named GetMembers while the response type is
        /// GetConversationMembersResponse, and the route follows the method name.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse GetMembers(Guid? id = null) => GetMembersWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse> GetMembersWithHttpInfo(Guid? id = null) => GetMembersAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse> GetMembersAsync(Guid? id = null) => (await GetMembersAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        /// <summary>
        /// A null id still yields an anonymous object with an id member that holds null.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse>> GetMembersAsyncWithHttpInfo(Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsGetConversationMembersResponse>(Method.Get, "api/Conversations/GetMembers", new { id });

        /// <summary>
        /// There are no parameters at all. No body and no named values are passed, only the method
        /// and the route.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsPatientNotesResponse GetPatientNotes() => GetPatientNotesWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsPatientNotesResponse> GetPatientNotesWithHttpInfo() => GetPatientNotesAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsPatientNotesResponse> GetPatientNotesAsync() => (await GetPatientNotesAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        /// <summary>
        /// Unlike GetMembers, nothing here narrows the request to a conversation id.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsPatientNotesResponse>> GetPatientNotesAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesConversationsPatientNotesResponse>(Method.Get, "api/Conversations/GetPatientNotes");

        /// <summary>
        /// This has the same no-argument shape as GetPatientNotes.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse GetRecentConversations() => GetRecentConversationsWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse> GetRecentConversationsWithHttpInfo() => GetRecentConversationsAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse> GetRecentConversationsAsync() => (await GetRecentConversationsAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse>> GetRecentConversationsAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesConversationsRecentConversationsResponse>(Method.Get, "api/Conversations/GetRecentConversations");

        /// <summary>
        /// id defaults to null as in GetMembers, so GetSharedPictures() compiles and passes a null
        /// id.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse GetSharedPictures(Guid? id = null) => GetSharedPicturesWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse> GetSharedPicturesWithHttpInfo(Guid? id = null) => GetSharedPicturesAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse> GetSharedPicturesAsync(Guid? id = null) => (await GetSharedPicturesAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse>> GetSharedPicturesAsyncWithHttpInfo(Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsGetSharedPicturesResponse>(Method.Get, "api/Conversations/GetSharedPictures", new { id });

        /// <summary>
        /// SendEmoji, SendImage and SendText are three separate POST routes with separate request
        /// types. Nothing here picks one based on content.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsSendEmojiResponse SendEmoji(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null) => SendEmojiWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsSendEmojiResponse> SendEmojiWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null) => SendEmojiAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) affects only this wrapper's continuation. The caller's own await
        /// still resumes on its context.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesConversationsSendEmojiResponse> SendEmojiAsync(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null) => (await SendEmojiAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsSendEmojiResponse>> SendEmojiAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendEmojiRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsSendEmojiResponse>(Method.Post, "api/Conversations/SendEmoji", body: request);

        /// <summary>
        /// SendImage takes its data in the body like the others, and no separate file argument is
        /// passed.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsSendImageResponse SendImage(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null) => SendImageWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsSendImageResponse> SendImageWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null) => SendImageAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsSendImageResponse> SendImageAsync(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null) => (await SendImageAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsSendImageResponse>> SendImageAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendImageRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsSendImageResponse>(Method.Post, "api/Conversations/SendImage", body: request);

        /// <summary>
        /// This form is synchronous. SendTextAsync returns the same Data without blocking the
        /// caller.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsSendTextResponse SendText(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null) => SendTextWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsSendTextResponse> SendTextWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null) => SendTextAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsSendTextResponse> SendTextAsync(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null) => (await SendTextAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsSendTextResponse>> SendTextAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsSendTextRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsSendTextResponse>(Method.Post, "api/Conversations/SendText", body: request);

        /// <summary>
        /// UpdateAdmins is separate from AddMembers and DeleteMembers, and each has its own request
        /// type.
        /// </summary>
        public FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse UpdateAdmins(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null) => UpdateAdminsWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse> UpdateAdminsWithHttpInfo(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null) => UpdateAdminsAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse> UpdateAdminsAsync(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null) => (await UpdateAdminsAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// request defaults to null and is forwarded unchanged.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse>> UpdateAdminsAsyncWithHttpInfo(FendavoMobApiServicesFeaturesConversationsUpdateAdminsRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesConversationsUpdateAdminsResponse>(Method.Post, "api/Conversations/UpdateAdmins", body: request);
    }
}
