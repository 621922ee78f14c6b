/*
 * Newtonsoft.Json data contracts for recorded moods, the payload for creating a mood, and the
 * catalog of selectable moods. Each Mood points at a catalog entry through MoodCatalogId.
 * MoodCreationModel repeats Mood's fields without Id and IsDeleted, and types At as DateTime
 * instead of DateTimeOffset.
 */
using System;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.PregnancyServices.MoodsServices
{
    public class MoodsModel
    {
        [JsonProperty("moods")]
        public Mood[] Moods { get; set; }
    }

    public class Mood
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("accountId")]
        public Guid AccountId { get; set; }

        [JsonProperty("moodCatalogId")]
        public Guid MoodCatalogId { get; set; }

        /// <summary>
        /// Entries flagged as deleted are still deserialized into the array, so any filtering is
        /// left to the code that reads them.
        /// </summary>
        [JsonProperty("isDeleted")]
        public bool IsDeleted { get; set; }

        /// <summary>
        /// A DateTimeOffset keeps the offset sent with the time. The creation model's DateTime does
        /// not; for it, Newtonsoft writes an offset, a Z or nothing according to its Kind.
        /// </summary>
        [JsonProperty("at")]
        public DateTimeOffset At { get; set; }

        [JsonProperty("periodOfDay")]
        public string PeriodOfDay { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("sharedWithCircles")]
        public Guid?[] SharedWithCircles { get; set; }
    }

    public class MoodCreationModel
    {
        [JsonProperty("accountId")]
        public Guid AccountId { get; set; }

        [JsonProperty("moodCatalogId")]
        public Guid MoodCatalogId { get; set; }

        [JsonProperty("at")]
        public DateTime At { get; set; }

        [JsonProperty("periodOfDay")]
        public string PeriodOfDay { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        /// <summary>
        /// Nullable Guid elements, matching Mood.SharedWithCircles, so null entries can be sent.
        /// </summary>
        [JsonProperty("sharedWithCircles")]
        public Guid?[] SharedWithCircles { get; set; }
    }

    public class MoodCatalogModel
    {
        [JsonProperty("moodsCatalog")]
        public MoodsCatalog[] MoodsCatalog { get; set; }
    }

    public class MoodsCatalog
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("code")]
        public string Code { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("description")]
        public string Description { get; set; }

        [JsonProperty("image")]
        public string Image { get; set; }

        /// <summary>
        /// The wire name is spelled "bubleSize" and the value is kept as a string, as Color is, so
        /// any numeric or color parsing is done by the caller.
        /// </summary>
        [JsonProperty("bubleSize")]
        public string BubleSize { get; set; }

        [JsonProperty("color")]
        public string Color { get; set; }
    }
}
