/*
 * Newtonsoft.Json data shapes for the reminder API, where each JsonProperty maps a camelCase JSON
 * name onto a PascalCase property. Renaming a property leaves the JSON unchanged, but editing an
 * attribute string changes what is sent and read. ReminderServiceModel, AlaramsModel and
 * AttendanceReadingModel are wrappers whose single array ReminderService unwraps, and
 * RemindersModel and Alarm are the items reads return. AttendanceCreationModel and
 * ReminderCreationModel are request bodies, and RepeatFrequency and Tag are parts shared by the
 * reminder shapes.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace Fendavo.Mobile.Services.RemindersServices
{
    /// <summary>
    /// Wrapper for the "reminders" array; when that key is absent Reminders stays null, and
    /// ReminderService's Length check then throws into its catch and returns null.
    /// </summary>
    public class ReminderServiceModel
    {
        [JsonProperty("reminders")]
        public RemindersModel[] Reminders { get; set; }
    }

    /// <summary>
    /// Reminder as read back from the API; the dates are nullable, so a missing or null JSON date
    /// becomes null rather than DateTime.MinValue.
    /// </summary>
    public class RemindersModel
    {
        /// <summary>
        /// A JSON id that is not a GUID string makes deserialization of the whole response fail,
        /// not just this item.
        /// </summary>
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("nextNotificationDate")]
        public DateTime? NextNotificationDate { get; set; }

        [JsonProperty("archivedAt")]
        public DateTime? ArchivedAt { get; set; }

        [JsonProperty("isSharedReminder")]
        public bool IsSharedReminder { get; set; }

        [JsonProperty("lastNotificationDate")]
        public DateTime? LastNotificationDate { get; set; }

        [JsonProperty("accountId")]
        public Guid AccountId { get; set; }

        [JsonProperty("forwardToEmails")]
        public string[] ForwardToEmails { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("startDate")]
        public DateTime? StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("medicineName")]
        public string MedicineName { get; set; }

        [JsonProperty("lifeStyleType")]
        public string LifeStyleType { get; set; }

        [JsonProperty("isArchived")]
        public bool IsArchived { get; set; }

        /// <summary>
        /// Times are kept as plain strings and never parsed here; their format is whatever the API
        /// sends.
        /// </summary>
        [JsonProperty("reminderTimes")]
        public string[] ReminderTimes { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        [JsonProperty("repeatFrequency")]
        public RepeatFrequency RepeatFrequency { get; set; }

        [JsonProperty("repeatWeekDays")]
        public string[] RepeatWeekDays { get; set; }

        [JsonProperty("tags")]
        public Tag[] Tags { get; set; }
    }

    public class AlaramsModel
    {
        [JsonProperty("alarms")]
        public Alarm[] Alarms { get; set; }
    }

    /// <summary>
    /// Id is a plain string, while SourceReminderId must parse as a GUID or the whole alarms
    /// response fails to deserialize.
    /// </summary>
    public class Alarm
    {
        [JsonProperty("id")]
        public string Id { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("sourceReminderId")]
        public Guid SourceReminderId { get; set; }

        [JsonProperty("message")]
        public string Message { get; set; }

        /// <summary>
        /// DateTimeOffset keeps the offset given in the JSON, unlike the DateTime fields of the
        /// other models.
        /// </summary>
        [JsonProperty("date")]
        public DateTimeOffset Date { get; set; }
    }

    public class AttendanceCreationModel
    {
        [JsonProperty("attendanceDate")]
        public DateTime AttendanceDate { get; set; }
    }

    public class AttendanceReadingModel
    {
        /// <summary>
        /// Plain DateTime values without an offset, returned by GetAttendanceDatesByReminderId.
        /// </summary>
        [JsonProperty("attendanceList")]
        public DateTime[] AttendanceList { get; set; }
    }

    /// <summary>
    /// Request body for CreateReminder and UpdateReminderByReminderId. StartDate is non-nullable,
    /// so a value is always sent, DateTime.MinValue if never set, while EndDate may be sent as
    /// null. Lists instead of arrays serialize to the same JSON arrays.
    /// </summary>
    public class ReminderCreationModel
    {
        [JsonProperty("accountId")]
        public Guid AccountId { get; set; }

        [JsonProperty("medicineName")]
        public string MedicineName { get; set; }

        [JsonProperty("forwardToEmails")]
        public string[] ForwardToEmails { get; set; }

        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("startDate")]
        public DateTime StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTime? EndDate { get; set; }

        [JsonProperty("notificationType")]
        public string NotificationType { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("isArchived")]
        public bool IsArchived { get; set; }

        [JsonProperty("reminderTimes")]
        public List<string> ReminderTimes { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        [JsonProperty("repeatFrequency")]
        public RepeatFrequency RepeatFrequency { get; set; }

        [JsonProperty("repeatWeekDays")]
        public List<string> RepeatWeekDays { get; set; }

        [JsonProperty("tags")]
        public Tag[] Tags { get; set; }
    }
    /// <summary>
    /// Has no members; ReminderUpdateModel sends its times as text, as ReminderCreationModel does.
    /// </summary>
    public class ReminderTime { }
    /// <summary>
    /// A repeat interval given as a count plus a unit text; the count is a long, so it is not
    /// limited to the int range.
    /// </summary>
    public class RepeatFrequency
    {
        [JsonProperty("frequencyNumber")]
        public long FrequencyNumber { get; set; }

        [JsonProperty("frequencyUnit")]
        public string FrequencyUnit { get; set; }
    }
    /// <summary>
    /// A free name and value pair; both are strings, so numeric tag values travel as text.
    /// </summary>
    public class Tag
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("value")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Both dates are non-nullable DateTimeOffset values, so an update always carries an EndDate,
    /// the default value if never assigned, whereas ReminderCreationModel can send a null EndDate.
    /// </summary>
    public class ReminderUpdateModel
    {
        [JsonProperty("title")]
        public string Title { get; set; }

        [JsonProperty("startDate")]
        public DateTimeOffset StartDate { get; set; }

        [JsonProperty("endDate")]
        public DateTimeOffset EndDate { get; set; }

        [JsonProperty("notificationType")]
        public string NotificationType { get; set; }

        [JsonProperty("category")]
        public string Category { get; set; }

        [JsonProperty("isArchived")]
        public bool IsArchived { get; set; }

        [JsonProperty("reminderTimes")]
        public string[] ReminderTimes { get; set; }

        [JsonProperty("note")]
        public string Note { get; set; }

        [JsonProperty("repeatFrequency")]
        public RepeatFrequency RepeatFrequency { get; set; }

        [JsonProperty("repeatWeekDays")]
        public string[] RepeatWeekDays { get; set; }

        [JsonProperty("tags")]
        public Tag[] Tags { get; set; }
    }
}
