/*
 * Wraps the reminder, alarm, attendance and notification-trigger endpoints of the backend API
 * behind one class. Each method builds a URL through URL.Reminders and sends it with the injected
 * IServiceHelper's Get, Post, Put or Delete. Reads deserialize into a wrapper model and unwrap its
 * array or list. They return null both when that collection is empty and when an exception is
 * thrown, so callers cannot tell no data from a failed call. Writes return a bool: creation
 * succeeds on any non-empty response text, while update and delete succeed only on the exact texts
 * "Updated" and "Deleted". Every catch passes the exception to AppCenterHelper.TrackCrashes with
 * the class name and a method label before returning the fallback, and the class keeps no state
 * besides the helper.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.RemindersServices
{
    public class ReminderService
    {
        /// <summary>
        /// Every request goes through this helper; it is assigned once in the constructor and never
        /// replaced, so one instance can serve concurrent calls without ordering.
        /// </summary>
        private readonly IServiceHelper _serviceHelper;

        public ReminderService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;

        }
        /// <summary>
        /// Fetches alarms for a user and category within the AlarmAfter to AlarmBefore window. The
        /// bounds are passed through as strings without parsing, so their format is whatever
        /// URL.Reminders.GetAlarms and the API accept.
        /// </summary>
        public async Task<Alarm[]> GetAlarmsByDefentionsParameters(string CurrentUserId, string Category, string AlarmAfter, string AlarmBefore)
        {
            try
            {
                AlaramsModel GetReminderObject = await _serviceHelper.Get<AlaramsModel>(URL.Reminders.GetAlarms(CurrentUserId, Category, AlarmAfter, AlarmBefore), isApiCall: true);
                // A null response or a null Alarms array makes this Length read throw, which lands
                // in the catch below and also yields null. An empty array returns null as well, so
                // a caller never receives a zero-length array.
                if (GetReminderObject.Alarms.Length > 0)
                {
                    return GetReminderObject.Alarms;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetAlarmsByDefentionsParameters");
                return null;
            }
        }
        /// <summary>
        /// Same request through the two-argument GetAlarms overload, without date bounds; it logs
        /// under the same label as the four-argument version, so crash reports from the two share
        /// one name.
        /// </summary>
        public async Task<Alarm[]> GetAlarmsByDefentionsParameters(string CurrentUserId, string Category)
        {
            try
            {
                AlaramsModel GetReminderObject = await _serviceHelper.Get<AlaramsModel>(URL.Reminders.GetAlarms(CurrentUserId, Category), isApiCall: true);
                if (GetReminderObject.Alarms.Length > 0)
                {
                    return GetReminderObject.Alarms;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetAlarmsByDefentionsParameters");
                return null;
            }
        }
        /// <summary>
        /// Returns the recorded attendance dates for one reminder as DateTime values taken from
        /// attendanceList; null when there are none, when the list is missing, or on any failure.
        /// </summary>
        public async Task<DateTime[]> GetAttendanceDatesByReminderId(string ReminderId)
        {
            try
            {
                AttendanceReadingModel GetReminderObject = await _serviceHelper.Get<AttendanceReadingModel>(URL.Reminders.GetAttendanceByReminderId(ReminderId), isApiCall: true);
                if (GetReminderObject.AttendanceList.Length > 0)
                {
                    return GetReminderObject.AttendanceList;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetAttendanceDatesByReminderId");
                return null;
            }
        }
        /// <summary>
        /// Unlike the list methods, this tests the deserialized object itself rather than an array
        /// length, so a reminder whose fields are all empty is still returned; both branches hand
        /// back the deserialized value, null included.
        /// </summary>
        public async Task<RemindersModel> GetReminderByReminderId(string ReminderId)
        {
            try
            {
                RemindersModel GetReminderObject = await _serviceHelper.Get<RemindersModel>(URL.Reminders.GetRemindersByReminderId(ReminderId), isApiCall: true);
                if (!(GetReminderObject is null))
                {
                    return GetReminderObject;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetAttendanceDatesByReminderId");
                return null;
            }
        }
        /// <summary>
        /// Filters the user's reminders by category, treatment and stage; the four values are
        /// handed to GetRemindersByTags in this order, so swapping arguments silently changes the
        /// filter.
        /// </summary>
        public async Task<RemindersModel[]> GetReminderByTags(string CurrentUserId, string Category, string TreatmentId, string StageId)
        {
            try
            {
                ReminderServiceModel GetReminderObject = await _serviceHelper.Get<ReminderServiceModel>(URL.Reminders.GetRemindersByTags(CurrentUserId, Category, TreatmentId, StageId), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByTags");
                return null;
            }
        }
        /// <summary>
        /// Uses the one-argument GetRemindersByTags overload, so only the account narrows the
        /// result; failures are logged with the GetReminderByTags label.
        /// </summary>
        public async Task<RemindersModel[]> GetReminderByAccountId(string CurrentUserId)
        {
            try
            {
                ReminderServiceModel GetReminderObject = await _serviceHelper.Get<ReminderServiceModel>(URL.Reminders.GetRemindersByTags(CurrentUserId), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByTags");
                return null;
            }
        }
        /// <summary>
        /// Two-argument GetRemindersByTags overload, account plus category, returning
        /// RemindersModel items; GetReminderByAccountIdByCategoryNew reads the same kind of filter
        /// as ReminderModelNew from a different URL.
        /// </summary>
        public async Task<RemindersModel[]> GetReminderByAccountIdByCategory(string CurrentUserId, string Category)
        {
            try
            {
                ReminderServiceModel GetReminderObject = await _serviceHelper.Get<ReminderServiceModel>(URL.Reminders.GetRemindersByTags(CurrentUserId, Category), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByTags");
                return null;
            }
        }
        /// <summary>
        /// Posts the attendance body to the reminder's attendance URL; any non-empty response text
        /// counts as created, and the text itself is discarded.
        /// </summary>
        public async Task<bool> CreateAttendanceByReminderId(AttendanceCreationModel AttendanceObject, string ReminderId)
        {
            try
            {
                string ReturnValue = await _serviceHelper.Post(AttendanceObject, URL.Reminders.CreateAttendanceByReminderId(ReminderId));
                if (!string.IsNullOrEmpty(ReturnValue))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "CreateAttendanceByReminderId");
                return false;
            }
        }
        /// <summary>
        /// True only if the PUT reply is exactly "Updated", compared case-sensitively; any other
        /// text, an empty reply or an exception gives false.
        /// </summary>
        public async Task<bool> UpdateReminderByReminderId(ReminderCreationModel ReminderObject, string ReminderId)
        {
            try
            {
                string ReturnValue = await _serviceHelper.Put(ReminderObject, URL.Reminders.UpdateReminderByReminderId(ReminderId));
                if (ReturnValue == "Updated")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "UpdateReminderByReminderId");
                return false;
            }
        }
        /// <summary>
        /// CreateReminder is used without arguments, so the URL carries nothing about the reminder;
        /// the account and all other details travel in the ReminderCreationModel body.
        /// </summary>
        public async Task<bool> CreateReminder(ReminderCreationModel ReminderObject)
        {
            try
            {
                string ReturnValue = await _serviceHelper.Post(ReminderObject, URL.Reminders.CreateReminder);
                if (!string.IsNullOrEmpty(ReturnValue))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "CreateReminder");
                return false;
            }
        }
        /// <summary>
        /// Sends the DELETE for one reminder id and treats only the exact reply "Deleted" as
        /// success.
        /// </summary>
        public async Task<bool> DeleteReminderByReminderId(string ReminderId)
        {
            try
            {
                string ReturnValue = await _serviceHelper.Delete(URL.Reminders.DeleteReminderByReminderId(ReminderId));
                if (ReturnValue == "Deleted")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "DeleteReminderByReminderId");
                return false;
            }
        }
        /// <summary>
        /// Asks the API for the account's notification triggers as of the current local time;
        /// RemindersAlarmService passes RepeatingTriggers true on Android and leaves it false on
        /// iOS.
        /// </summary>
        public async Task<List<ReminderNotificationTriggers>> GetReminderNotifications(string AccountId, bool RepeatingTriggers = false )
        {
            try
            {
                // Calculating Time Now
                var DateTimeParameter = DateTime.Now;
                // The time is formatted by hand as month/day/year hour:minute without zero padding
                // or seconds; at 09:05 on day 4 of month 3 the text is 3/4/ then the year, then
                // 9:5.
                string UrlParameter = $"{DateTimeParameter.Month}/{DateTimeParameter.Day}/{DateTimeParameter.Year} {DateTimeParameter.Hour}:{DateTimeParameter.Minute}";
                // The local zone's current UTC offset, for example +05:30 in a zone five and a
                // half hours ahead, is sent alongside the time text, which carries no offset of
                // its own.
                TimeSpan TimeOffsetValue = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
                
                // API Call
                ReminderNotification GetNotificationsObject = await _serviceHelper.Get<ReminderNotification>(URL.Reminders.GetReminderNotifications(AccountId, UrlParameter, TimeOffsetValue, RepeatingTriggers), isApiCall: true);
                // The triggers come as a List, so Count is tested rather than Length; an empty
                // list gives null, as the array methods do.
                if (GetNotificationsObject.ReminderNotificationTriggers.Count > 0)
                {
                    return GetNotificationsObject.ReminderNotificationTriggers;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByTags");
                return null;
            }
        }

        /// <summary>
        /// Posts a ReminderModelNew to the fixed CreateReminderNew URL; success is any non-empty
        /// reply, as in CreateReminder.
        /// </summary>
        public async Task<bool> CreateReminderNew(ReminderModelNew ReminderObject)
        {
            try
            {
                string ReturnValue = await _serviceHelper.Post(ReminderObject, URL.Reminders.CreateReminderNew);
                if (!string.IsNullOrEmpty(ReturnValue))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "CreateReminderNew");
                return false;
            }
        }
        /// <summary>
        /// Reads from GetRemindersByCategoryNew into RemindersRoot, whose Reminders holds
        /// ReminderModelNew items rather than RemindersModel.
        /// </summary>
        public async Task<ReminderModelNew[]> GetReminderByAccountIdByCategoryNew(string CurrentUserId, string Category)
        {
            try
            {
                RemindersRoot GetReminderObject = await _serviceHelper.Get<RemindersRoot>(URL.Reminders.GetRemindersByCategoryNew(CurrentUserId, Category), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByAccountIdByCategoryNew");
                return null;
            }
        }

        // Get Reminders by Notification Date
        public async Task<ReminderModelNew[]> GetReminderByAccountIdByNotificationDateNew(string CurrentUserId, int IsArchivedCheck, string DateAfter = null, string DateBefore = null)
        {
            try
            {
                // DateAfter and DateBefore default to null and are passed to GetRemindersByDateNew
                // as they are, along with IsArchivedCheck as an int; how a null bound shapes the
                // request is left to that builder.
                RemindersRoot GetReminderObject = await _serviceHelper.Get<RemindersRoot>(URL.Reminders.GetRemindersByDateNew(CurrentUserId, DateAfter, DateBefore, IsArchivedCheck), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByAccountIdByCategoryNew");
                return null;
            }
        }


        // Get Reminders by Notification Date
        public async Task<ReminderModelNew[]> GetGreaterAYearReminderByAccountIdByNotificationDateNew(string CurrentUserId, string DateAfter, int IsArchivedCheck)
        {
            try
            {
                // Only a lower bound, DateAfter, is sent here, paired with IsArchivedCheck through
                // GetGreaterAYearRemindersByDateNew.
                RemindersRoot GetReminderObject = await _serviceHelper.Get<RemindersRoot>(URL.Reminders.GetGreaterAYearRemindersByDateNew(CurrentUserId, DateAfter, IsArchivedCheck), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByAccountIdByCategoryNew");
                return null;
            }
        }

        // Get Reminders by Notification Date
        public async Task<ReminderModelNew[]> GetArchivedReminderByAccountIdByNotificationDateNew(string CurrentUserId, string DateBefore, int IsArchivedCheck)
        {
            try
            {
                // Only an upper bound, DateBefore, is sent here, paired with IsArchivedCheck
                // through GetArchiuvedRemindersByDateNew.
                RemindersRoot GetReminderObject = await _serviceHelper.Get<RemindersRoot>(URL.Reminders.GetArchiuvedRemindersByDateNew(CurrentUserId, DateBefore, IsArchivedCheck), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByAccountIdByCategoryNew");
                return null;
            }
        }
        /// <summary>
        /// No id is passed; the PUT goes to the fixed UpdateReminderNew URL, so the reminder to
        /// change is identified only by what ReminderObject carries. Success still requires the
        /// exact reply "Updated".
        /// </summary>
        public async Task<bool> UpdateReminderByReminderIdNew(ReminderModelNew ReminderObject)
        {
            try
            {
                string ReturnValue = await _serviceHelper.Put(ReminderObject, URL.Reminders.UpdateReminderNew);
                if (ReturnValue == "Updated")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "UpdateReminderByReminderIdNew");
                return false;
            }
        }
        /// <summary>
        /// Deserializes a single ReminderModelNew directly, without a wrapper, and returns it
        /// unchanged, null included.
        /// </summary>
        public async Task<ReminderModelNew> GetReminderByReminderIdNew(string ReminderId)
        {
            try
            {
                ReminderModelNew GetReminderObject = await _serviceHelper.Get<ReminderModelNew>(URL.Reminders.GetRemindersByReminderIdNew(ReminderId), isApiCall: true);
                if (!(GetReminderObject is null))
                {
                    return GetReminderObject;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByReminderIdNew");
                return null;
            }
        }
        /// <summary>
        /// This delete puts both the account id and the reminder id into the URL; success is the
        /// exact reply "Deleted".
        /// </summary>
        public async Task<bool> DeleteReminderByReminderIdNew(string AccountId, string ReminderId)
        {
            try
            {
                string ReturnValue = await _serviceHelper.Delete(URL.Reminders.DeleteReminderByReminderIdAndAccountId(AccountId, ReminderId));
                if (ReturnValue == "Deleted")
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "DeleteReminderByReminderIdNew");
                return false;
            }
        }
        public async Task<ReminderModelNew[]> GetReminderByAccountIdNew(string CurrentUserId)
        {
            try
            {
                // Calls the same one-argument GetRemindersByTags URL as GetReminderByAccountId but
                // deserializes the reply as RemindersRoot, so the JSON is read into
                // ReminderModelNew items instead.
                RemindersRoot GetReminderObject = await _serviceHelper.Get<RemindersRoot>(URL.Reminders.GetRemindersByTags(CurrentUserId), isApiCall: true);
                if (GetReminderObject.Reminders.Length > 0)
                {
                    return GetReminderObject.Reminders;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "ReminderService", "GetReminderByTags");
                return null;
            }
        }
    }
}
