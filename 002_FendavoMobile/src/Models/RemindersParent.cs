/*
 * Base class of Reminders that builds the URLs for alarms, attendance, reminders and reminder
 * notifications. Each URL joins the inherited BaseUrl, the reminders segment in
 * Helper.CacheStorageHelper and a fixed path. The overloads of GetAlarms and GetRemindersByTags
 * add query filters step by step. Reading, updating and deleting one reminder all share a single
 * URL.
 */
using System;

namespace Fendavo.Mobile.Models
{
    public class RemindersParent : URL
    {
        /// <summary>
        /// The alarm query uses capitalised AccountId and Category keys, unlike the lower-case
        /// accountId in the reminder queries below. The time bounds are passed through as text.
        /// </summary>
        public string GetAlarms(string CurrentUserId,string Category, string AlarmAfter, string AlarmBefore)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/alarms" + "?AccountId=" + CurrentUserId + "&Category="+Category+ "&AlarmAfter=" + AlarmAfter + "&AlarmBefore=" + AlarmBefore;
        }

        public string GetAlarms(string CurrentUserId, string Category)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/alarms" + "?AccountId=" + CurrentUserId + "&Category=" + Category;
        }

        public string CreateAttendanceByReminderId(string ReminderId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders/" + ReminderId + "/attendance";
        }

        public string GetAttendanceByReminderId(string ReminderId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders/" + ReminderId + "/attendance";
        }

        public string CreateReminder
        {
            get => BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders";
            private set { }
        }

        public string GetRemindersByReminderId(string ReminderId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders/" + ReminderId;
        }
        
        /// <summary>
        /// This four-argument form adds category, tags.TreatmentId and tags.StageId after the
        /// account id. The one- and two-argument overloads below stop after accountId and after
        /// category.
        /// </summary>
        public string GetRemindersByTags(string AccountId,string Category, string TreatmentId, string StageId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders?accountId=" + AccountId + "&category="+Category+"&tags.TreatmentId=" + TreatmentId + "&tags.StageId=" + StageId;
        }
        public string GetRemindersByTags(string AccountId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders?accountId=" + AccountId;
        }

        public string GetRemindersByTags(string AccountId, string Category)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders?accountId=" + AccountId + "&category=" + Category;
        }

        public string DeleteReminderByReminderId(string ReminderId)
        {
                return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders/" + ReminderId;
        }

        public string UpdateReminderByReminderId(string ReminderId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminders/" + ReminderId;
        }

        /// <summary>
        /// The TimeSpan and bool are appended with their default ToString. A difference of five and
        /// a half hours gives "05:30:00", and a negative one of five hours gives "-05:00:00".
        /// RepeatingTriggers defaults to false, giving "&amp;RepeatingTriggers=False".
        /// dateTimeLocal is inserted as given.
        /// </summary>
        public string GetReminderNotifications(string accountId, string dateTimeLocal, TimeSpan differenceTime,bool RepeatingTriggers=false)
        {
             return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/reminderNotifications/v2?accountId=" + accountId + "&deviceCurrentLocalDate="+dateTimeLocal + "&differenceTime=" + differenceTime + "&RepeatingTriggers=" + RepeatingTriggers;
        }
    }
}
