/*
 * Newtonsoft.Json data contracts for journals, journal posts, bulk operations, the cover image
 * upload result, tag lists and circle id lists. JsonProperty attributes map camelCase wire names
 * onto PascalCase properties. TagsModel and StoryIdesModel have no attributes, so they use their
 * property names as written. Journal ids are strings, while JournalPost ids are Guids.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.PregnancyServices.JournalsServices
{
    public class JournalsModel
    {
        [JsonProperty("journals")]
        public Journal[] Journals { get; set; }
    }

    public class Journal
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("accountId")]
        public string AccountId { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("createdAt")]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// These are value types, so a missing week or post count reads as 0.
        /// </summary>
        [JsonProperty("pregnancyWeek")]
        public long PregnancyWeek { get; set; }

        [JsonProperty("numberofPosts")]
        public long NumberofPosts { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }
    }

    public class JournalPostsModel
    {
        [JsonProperty("posts")]
        public JournalPost[] Posts { get; set; }
    }

    public class JournalPost
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("accountId")]
        public Guid AccountId { get; set; }

        [JsonProperty("journalId")]
        public Guid JournalId { get; set; }

        [JsonProperty("journalName")]
        public string JournalName { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("content")]
        public string Content { get; set; }

        [JsonProperty("isFavorite")]
        public bool IsFavorite { get; set; }

        [JsonProperty("date")]
        public DateTime Date { get; set; }

        [JsonProperty("tags")]
        public string[] Tags { get; set; }

        [JsonProperty("coverImageUrl")]
        public string CoverImageUrl { get; set; }

        /// <summary>
        /// Elements are nullable Guids, so the array itself may contain null entries.
        /// </summary>
        [JsonProperty("sharedWithCircles")]
        public Guid?[] SharedWithCircles { get; set; }
    }

    public class OperationsModel
    {
        [JsonProperty("operations")]
        public Operation[] Operations { get; set; }
    }

    /// <summary>
    /// Pairs an operation type string with the Guid it targets. The service's delete methods send
    /// these inside OperationsModel.
    /// </summary>
    public class Operation
    {
        [JsonProperty("operationType")]
        public string OperationType { get; set; }

        [JsonProperty("operationTargetId")]
        public Guid OperationTargetId { get; set; }
    }

    public class PostCoverImageModel
    {
        [JsonProperty("imageUrl")]
        public string ImageUrl { get; set; }
    }
    
    public class TagsModel
    {
        public String[] tags { get; set; }
    }

    public class StoryIdesModel
    {
        /// <summary>
        /// Has no JsonProperty, so Newtonsoft writes it under the name CirclesIds. GetStoryPosts
        /// posts it as the request body.
        /// </summary>
        public List<Guid?> CirclesIds { get; set; }
    }
}
