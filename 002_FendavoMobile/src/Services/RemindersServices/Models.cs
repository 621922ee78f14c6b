/*
 * Defines the Newtonsoft.Json shapes for reminders and their notification triggers, with each
 * JsonProperty fixing the exact JSON key its property binds to. RemindersRoot wraps the reminders
 * array. Each ReminderModelNew nests references, local times, a repeat rule and tags.
 * ReminderNotification wraps a list of trigger entries.
 */
using System;
using System.Collections.Generic;

namespace Fendavo.Mobile.Services.RemindersServices
{
    public class ReminderNotification
    {
        [Newtonsoft.Json.JsonProperty("reminderNotificationTriggers")]
        public List<ReminderNotificationTriggers> ReminderNotificationTriggers { get; set; }
    }
    /// <summary>
    /// A trigger spreads its time over the separate int fields Year, Month, Day, Hour and Minute,
    /// alongside a full NextNotificationDate and a list of dates. Nothing here keeps these
    /// consistent with each other. A missing numeric key deserializes as 0, so a trigger without
    /// "month" has Month 0.
    /// </summary>
    public class ReminderNotificationTriggers
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public string Id { get; set; }

        [Newtonsoft.Json.JsonProperty("reminderId")]
        public string ReminderId { get; set; }

        [Newtonsoft.Json.JsonProperty("title")]
        public string Title { get; set; }

        [Newtonsoft.Json.JsonProperty("message")]
        public string Message { get; set; }

        [Newtonsoft.Json.JsonProperty("hour")]
        public int Hour { get; set; }

        [Newtonsoft.Json.JsonProperty("minute")]
        public int Minute { get; set; }

        [Newtonsoft.Json.JsonProperty("year")]
        public int Year { get; set; }

        [Newtonsoft.Json.JsonProperty("month")]
        public int Month { get; set; }

        [Newtonsoft.Json.JsonProperty("day")]
        public int Day { get; set; }

        /// <summary>
        /// Recurrency and DayOfWeek are plain strings; DayOfWeek is not the System.DayOfWeek enum,
        /// so its value is kept exactly as sent.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("recurrency")]
        public string Recurrency { get; set; }

        [Newtonsoft.Json.JsonProperty("repeat")]
        public bool Repeat { get; set; }

        [Newtonsoft.Json.JsonProperty("dayOfWeek")]
        public string DayOfWeek { get; set; }

        [Newtonsoft.Json.JsonProperty("nextNotificationDate")]
        public DateTime NextNotificationDate { get; set; }

        [Newtonsoft.Json.JsonProperty("nextNotificationDateList")]
        public DateTime[] NextNotificationDateList { get; set; }
    }




    public class RemindersRoot
    {
        [Newtonsoft.Json.JsonProperty("reminders")]
        public ReminderModelNew[] Reminders { get; set; }
    }

    public class ReminderModelNew
    {
        [Newtonsoft.Json.JsonProperty("id")]
        public Guid Id { get; set; }

        [Newtonsoft.Json.JsonProperty("accountId")]
        public Guid AccountId { get; set; }

        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("note")]
        public string Note { get; set; }

        /// <summary>
        /// The key is spelled "IsArchived" in PascalCase, unlike the camelCase keys around it, and
        /// Newtonsoft writes it in exactly this spelling when serializing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("IsArchived")]
        public bool IsArchived { get; set; }

        [Newtonsoft.Json.JsonProperty("notificationTitle")]
        public string NotificationTitle { get; set; }

        [Newtonsoft.Json.JsonProperty("notificationMessage")]
        public string NotificationMessage { get; set; }

        [Newtonsoft.Json.JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Nullable, so a JSON null or a missing key leaves EndDate null. StartDate and
        /// NextNotificationDate are not nullable and fall back to DateTime.MinValue when their keys
        /// are missing.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// The key is all lowercase, "nextnotificationdate", while ReminderNotificationTriggers
        /// uses "nextNotificationDate" for its own field.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("nextnotificationdate")]
        public DateTime NextNotificationDate { get; set; }

        [Newtonsoft.Json.JsonProperty("category")]
        public string Category { get; set; }

        [Newtonsoft.Json.JsonProperty("references")]
        public Reference[] References { get; set; }

        /// <summary>
        /// Times of day arrive as "hh" and "mm" strings, not as ints like the trigger fields.
        /// Values such as "07" and "30" stay text here and must be parsed by callers.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("reminderTimesLocal")]
        public ReminderTimesLocal[] ReminderTimesLocal { get; set; }

        /// <summary>
        /// The repeat rule pairs FrequencyNumber with a FrequencyUnit string and optional week
        /// days. Nothing here checks that the unit is a known value.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("repeatFrequency")]
        public RepeatFrequencyNew RepeatFrequency { get; set; }

        [Newtonsoft.Json.JsonProperty("attendanceList")]
        public string[] AttendanceList { get; set; }

        [Newtonsoft.Json.JsonProperty("shares")]
        public string[] Shares { get; set; }

        [Newtonsoft.Json.JsonProperty("tags")]
        public Tag[] Tags { get; set; }
    }

    public class Reference
    {
        [Newtonsoft.Json.JsonProperty("key")]
        public string Key { get; set; }

        [Newtonsoft.Json.JsonProperty("value")]
        public string Value { get; set; }
    }

    public class ReminderTimesLocal
    {
        [Newtonsoft.Json.JsonProperty("hh")]
        public string Hh { get; set; }

        [Newtonsoft.Json.JsonProperty("mm")]
        public string Mm { get; set; }
    }

    public class RepeatFrequencyNew
    {
        [Newtonsoft.Json.JsonProperty("frequencyNumber")]
        public long FrequencyNumber { get; set; }

        [Newtonsoft.Json.JsonProperty("frequencyUnit")]
        public string FrequencyUnit { get; set; }

        [Newtonsoft.Json.JsonProperty("repeatWeekDays")]
        public RepeatWeekDay[] RepeatWeekDays { get; set; }
    }

    /// <summary>
    /// Pairs a day name with a number. The code does not check that the two agree, nor which
    /// numbering is used.
    /// </summary>
    public class RepeatWeekDay
    {
        [Newtonsoft.Json.JsonProperty("name")]
        public string Name { get; set; }

        [Newtonsoft.Json.JsonProperty("number")]
        public long Number { get; set; }
    }

   
}
