/*
 * Wraps journal-related HTTP calls through the injected IServiceHelper and builds each URL from
 * PregnancyUrlLocator.Journals. Every method catches any exception, reports it through
 * AppCenterHelper.TrackCrashes with the class and method name, and returns a fallback instead of
 * throwing. The fallback is null for reads, false for writes and string.Empty for the image
 * upload. Reads that get an empty array also return null, so callers see the same value for no
 * data and for failure. Writes judge success only by the returned string: non-empty for Post,
 * exactly "Updated" for Put.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using static Fendavo.Mobile.Models.URL;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using RestSharp;

namespace Fendavo.Mobile.Services.PregnancyServices.JournalsServices
{
    public class JournalsService
    {
        /// <summary>
        /// Set once in the constructor; every request in this class goes through it.
        /// </summary>
        IServiceHelper _serviceHelper;

        public JournalsService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }

        ///<summary> 
        /// This Method To Get All Journals Service
        /// </summary>
        public async Task<Journal[]> GetAllJournals(String CurrentUserId)
        {
            try
            {
                // If the helper returns null, or the response has a null Journals array, reading
                // Length throws NullReferenceException. The catch below then also yields null.
                var response = await _serviceHelper.Get<JournalsModel>(PregnancyUrlLocator.Journals.GetJournalsByCurrentUserId(CurrentUserId), true);
                // An empty array becomes null, so callers need only one null check to detect both
                // an empty result and a failure.
                if (response.Journals.Length != 0)
                {
                    return response.Journals;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "GetAllJournals");
                return null;
            }

        }

        /// <summary> 
        /// This Method To Get journal by journal id
        /// </summary>
        public async Task<Journal> GetJournalByJournalId(String JournalId)
        {
            try
            {
                // The null check below returns response in both branches, so a null from the
                // helper passes straight through.
                var response = await _serviceHelper.Get<Journal>(PregnancyUrlLocator.Journals.GetSingleJournalByJournalId(JournalId), true);
                if (response != null)
                {
                    return response;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "GetJournalByJournalId");
                return null;
            }

        }

        /// <summary>
        /// This Method To Get All Journals Posts
        /// </summary>
        public async Task<JournalPost[]> GetAllJournalPosts(String CurrentUserId, String JournalId)
        {
            try
            {
                // Requires both the user id and the journal id to build the URL; the same
                // empty-to-null and throw-to-null rules as GetAllJournals apply.
                var response = await _serviceHelper.Get<JournalPostsModel>(PregnancyUrlLocator.Journals.GetJournalsPostsByCurrentUserIdAndJournalId(CurrentUserId, JournalId), true);
                if (response.Posts.Length != 0)
                {
                    return response.Posts;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "GetAllJournalPosts");
                return null;
            }

        }

        /// <summary>
        /// Fetches a single post by id, with the same null-on-failure behaviour as
        /// GetJournalByJournalId.
        /// </summary>
        public async Task<JournalPost> GetJournalPostByJournalPostId(String JournalPostId)
        {
            try
            {
                var response = await _serviceHelper.Get<JournalPost>(PregnancyUrlLocator.Journals.GetSingleJournalPostByJournalPostId(JournalPostId), true);
                if (response != null)
                {
                    return response;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "GetJournalPostByJournalPostId");
                return null;
            }
        }

        /// <summary>
        /// This Method To Create Journal
        /// </summary>
        public async Task<bool> CreateJournal(Journal JournalObject)
        {
            try
            {
                // Any non-empty response body counts as success; its content is not inspected.
                var response = await _serviceHelper.Post(JournalObject, PregnancyUrlLocator.Journals.CreateJournal);

                if (!string.IsNullOrEmpty(response))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "CreateJournal");
                return false;
            }

        }

        /// <summary>
        /// This Method To Create Journal Post
        /// </summary>
        public async Task<bool> CreateJournalPost(JournalPost JournalPostObject)
        {
            try
            {
                var response = await _serviceHelper.Post(JournalPostObject, PregnancyUrlLocator.Journals.CreateJournalPost);

                if (!string.IsNullOrEmpty(response))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "CreateJournalPost");
                return false;
            }

        }

        /// <summary> 
        /// This Method To Update Journal Name By Journal Id
        /// </summary>
        public async Task<bool> UpdateJournalName(String JournalName, String JournalId)
        {
            try
            {
                // The body is an empty Journal, so the new name and the id travel only in the URL
                // built by UpdateJournalNameByJournalId.
                var response = await _serviceHelper.Put(new Journal() { }, PregnancyUrlLocator.Journals.UpdateJournalNameByJournalId(JournalName, JournalId));

                // String == is exact and case-sensitive, so a reply of "updated" returns false.
                if (response == "Updated")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "UpdateJournalName");
                return false;
            }

        }

        /// <summary>
        /// This Method To Update Journal Post
        /// </summary>
        public async Task<bool> UpdateJournalPost(JournalPost JournalPostObject, String JournalPostId)
        {
            try
            {
                // The URL uses the separate JournalPostId argument, which is not checked against
                // JournalPostObject.Id. Success again requires the exact text "Updated".
                var response = await _serviceHelper.Put(JournalPostObject, PregnancyUrlLocator.Journals.UpdateJournalPostByJournalPostId(JournalPostId));

                if (response == "Updated")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "UpdateJournalPost");
                return false;
            }

        }

        ///<summary> 
        /// This Method To Delete Journal
        /// </summary>
        public async Task<bool> DeleteJournal(OperationsModel OperationsModel)
        {
            try
            {
                // Deletion is sent as a POST of an OperationsModel, so the caller must fill
                // Operations with the targets to remove.
                var response = await _serviceHelper.Post(OperationsModel, PregnancyUrlLocator.Journals.DeleteJournal);

                if (!string.IsNullOrEmpty(response))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "DeleteJournal");
                return false;
            }

        }

        ///<summary> 
        /// This Method To Delete Journal Post
        /// </summary>
        public async Task<bool> DeleteJournalPost(OperationsModel OperationsModel)
        {
            try
            {
                // Same request shape as DeleteJournal, but sent to the post-deletion URL.
                var response = await _serviceHelper.Post(OperationsModel, PregnancyUrlLocator.Journals.DeleteJournalPost);

                if (!string.IsNullOrEmpty(response))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "DeleteJournalPost");
                return false;
            }

        }

        ///<summary> 
        /// This Method To Get All Tags
        /// </summary>
        public async Task<string[]> GetAllTags(String CurrentUserId)
        {
            try
            {
                // A null tags array throws on Length, and the catch returns null, just as an empty
                // array does.
                var response = await _serviceHelper.Get<TagsModel>(PregnancyUrlLocator.Journals.GetJournalsTagsByCurrentUserId(CurrentUserId), true);
                if (response.tags.Length != 0)
                {
                    return response.tags;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "GetAllTags");
                return null;
            }

        }

        ///<summary> 
        /// This Method To Upload Post Cover Image
        /// </summary>
        public async Task<string> UploadPostCoverImage(MultipartFormDataContent PostCoverImageContent)
        {
            try
            {
                // The multipart content is sent as built by the caller, and the reply is read into
                // PostCoverImageModel.
                var response = await _serviceHelper.MultiPartImageUpload<PostCoverImageModel>(PostCoverImageContent, PregnancyUrlLocator.Journals.UploadPostCoverImage);
                // A null, empty or whitespace-only URL counts as failure. The result is
                // string.Empty rather than null, unlike the other reads, so callers should test it
                // with IsNullOrEmpty.
                if (!string.IsNullOrWhiteSpace(response.ImageUrl))
                {
                    return response.ImageUrl;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "UploadPostCoverImage");
                return string.Empty;
            }

        }

        ///<summary> 
        /// This method to get the  Circles Story
        /// </summary>
        public async Task<JournalPost[]> GetStoryPosts(StoryIdesModel FriendCirclesIds)
        {
            try
            {
                // Sends the circle ids as the request body and reads posts back, so this read uses
                // POST. As with the other post reads, an empty result becomes null.
                var response = await _serviceHelper.Post<StoryIdesModel, JournalPostsModel>(FriendCirclesIds, PregnancyUrlLocator.Journals.GetStoryPosts);
                if (response.Posts.Length != 0)
                {
                    return response.Posts;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                AppCenterHelper.TrackCrashes(e, "JournalsService", "GetStoryPosts");
                return null;
            }

        }

    }

    public class JournalsServicesModel
    {

    }
}
