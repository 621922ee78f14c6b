/*
 * Schedules device notifications for the signed-in account from triggers fetched through
 * ServiceManager's ReminderService, and keeps a JSON copy of the scheduled triggers in local
 * storage. Each run first cancels what the previous run scheduled: on Android,
 * RemovePendingRemindersNotifications reads the stored list back and clears by trigger id. That
 * read must happen before the new list is written, as StoreRemindersTillNextThreeMonthInLocalDB
 * does. iOS schedules at most 64 triggers and Android the first 30, but only the Android ones are
 * added to the stored list, so an iOS run stores an empty list. The static readers turn missing or
 * unreadable storage into empty lists instead of exceptions.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Models.LS_Models;
using Fendavo.Mobile.Services.RemindersServices;
using LocalStorage.Module.Services;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.ReminersAlarmService
{
    public class RemindersAlarmService
    {
        public RemindersAlarmService(INotificationManager notificationManager)
        {
            this.notificationManager = notificationManager;
        }

        /// <summary>
        /// Refreshed from the signed-in account at the start of every store run, so each run uses
        /// whoever is signed in at that moment.
        /// </summary>
        string CurrentAccountId { get; set; }
        List<ReminderNotificationTriggers> reminderNotificationTriggersList = new List<ReminderNotificationTriggers>();
        /// <summary>
        /// Platform notification scheduler used both to send and to clear; supplied once through
        /// the constructor.
        /// </summary>
        private readonly INotificationManager notificationManager;

        /// <summary>
        /// Declared async void, so callers cannot await completion or observe errors; any exception
        /// inside, including one from parsing stored ids while clearing, ends the run in the catch
        /// at the bottom.
        /// </summary>
        public async void StoreRemindersTillNextThreeMonthInLocalDB()
        {
            try
            {
                List<ReminderNotificationTriggers> notifications = new List<ReminderNotificationTriggers>();
                List<ReminderNotificationTriggers> FinalTriggers = new List<ReminderNotificationTriggers>();
                CurrentAccountId = CacheStorageHelper.SignedInInAccountId();

                // getting data from API
                if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.iOS)
                {
                    // iOS asks without repeating triggers, leaving RepeatingTriggers at its
                    // default of false.
                    notifications = await ServiceManager.Instance.ReminderService.GetReminderNotifications(CurrentAccountId);
                    if (notifications != null)
                    {
                        // Cancelling comes before scheduling so the fresh notifications are not
                        // removed; when the API returns null nothing is cancelled or scheduled,
                        // but an empty list is still stored below.
                        await RemovePendingRemindersNotifications();
                        int No = 1;
                        foreach (var trigger in notifications)
                        {
                            // Caps iOS at 64 scheduled notifications; the loop still walks the
                            // rest of the list but sends nothing once No passes 64.
                            if (No <= 64)
                            {
                                // A zero year, month or day is taken from the current date; the
                                // hour and minute are kept, midnight included. For example, a
                                // trigger with Year 2025, Month 3, Day 0, Hour 0, Minute 30 fired
                                // on the 14th becomes 2025-03-14 00:30:00. An invalid
                                // combination such as day 31 in a 30-day month throws and ends the
                                // whole run.
                                notificationManager.SendNotification(trigger.Title, trigger.Message, trigger.Id, trigger
                                        , new DateTime((trigger.Year == 0 ? DateTime.Now.Year : trigger.Year)
                                        , (trigger.Month == 0 ? DateTime.Now.Month : trigger.Month)
                                        , (trigger.Day == 0 ? Math.Min(DateTime.Now.Day, DateTime.DaysInMonth((trigger.Year == 0 ? DateTime.Now.Year : trigger.Year), (trigger.Month == 0 ? DateTime.Now.Month : trigger.Month))) : trigger.Day)
                                        , trigger.Hour
                                        , trigger.Minute
                                        , 0));
                                // Counts only sent notifications; with 80 triggers the first 64
                                // are sent and the other 16 are skipped.
                                No++;
                            }
                        }
                    }
                }
                else
                {
                    // Fresh lists for this run, so nothing from an earlier call on the same
                    // instance carries over.
                    reminderNotificationTriggersList = new List<ReminderNotificationTriggers>();
                    notifications = new List<ReminderNotificationTriggers>();
                    FinalTriggers = new List<ReminderNotificationTriggers>();

                    // Android asks with RepeatingTriggers set to true.
                    notifications = await ServiceManager.Instance.ReminderService.GetReminderNotifications(CurrentAccountId, true);
                    if (notifications != null)
                    {
                        await RemovePendingRemindersNotifications();
                        // Only the first 30 triggers in API order are scheduled and recorded; with
                        // 45 returned, triggers 31 to 45 are neither sent nor stored.
                        foreach (var trigger in notifications.Take(30).ToList())
                        {
                            FinalTriggers.Add(trigger);
                            // The fire time is built by the same zero-field rules as in the iOS
                            // branch.
                            notificationManager.SendNotification(trigger.Title, trigger.Message, trigger.Id, trigger
                                    , new DateTime((trigger.Year == 0 ? DateTime.Now.Year : trigger.Year)
                                    , (trigger.Month == 0 ? DateTime.Now.Month : trigger.Month)
                                    , (trigger.Day == 0 ? Math.Min(DateTime.Now.Day, DateTime.DaysInMonth((trigger.Year == 0 ? DateTime.Now.Year : trigger.Year), (trigger.Month == 0 ? DateTime.Now.Month : trigger.Month))) : trigger.Day)
                                    , trigger.Hour
                                    , trigger.Minute
                                    , 0));
                        }
                    }
                }


                // Serializing and storing data in local DB
                var SerializedContent = JsonConvert.SerializeObject(FinalTriggers);
                // The whole trigger list goes into the UserNotifications column as one JSON
                // string, which GettingNotificationsFromLocalStorage reads back on the next run.
                var CustomModel = new LS_Notifications
                {
                    UserNotifications = SerializedContent
                };
                await LocalStorageServiceManager.Instance.InsertTableContentAsync<LS_Notifications>(CustomModel);
            }
            catch (Exception ex)
            {
                // Only the message is read; the failure is neither logged nor rethrown.
                _ = ex.Message;
            }
        }
        /// <summary>
        /// Returns the trigger list saved by the last store run; a missing record, null text,
        /// malformed JSON or any other exception gives an empty list, never null.
        /// </summary>
        public static async Task<List<ReminderNotificationTriggers>> GettingNotificationsFromLocalStorage()
        {
            try
            {
                // Retrieving data from local DB
                LS_Notifications Notifications = await LocalStorageServiceManager.Instance.GetTableContentAsync<LS_Notifications>();
                // A stored text of "null" deserializes to null and is turned into an empty list
                // below.
                List<ReminderNotificationTriggers> cachedUserModel = JsonConvert.DeserializeObject<List<ReminderNotificationTriggers>>(Notifications.UserNotifications);
                if (!(cachedUserModel is null))
                {
                    return cachedUserModel;
                }
                else
                {
                    return new List<ReminderNotificationTriggers>();
                }
            }
            catch (Exception)
            {
                return new List<ReminderNotificationTriggers>();
            }
        }
        /// <summary>
        /// Reads the UserReminders JSON of the LS_RemindersAlarmModel record as RemindersModel
        /// items, with the same empty-list fallback as GettingNotificationsFromLocalStorage.
        /// </summary>
        public static async Task<List<RemindersModel>> ReadRemindersTillNextThreeMonthFromLocalDB()
        {
            try
            {
                // Retrieving data from local DB
                LS_RemindersAlarmModel Notifications = await LocalStorageServiceManager.Instance.GetTableContentAsync<LS_RemindersAlarmModel>();
                List<RemindersModel> cachedUserModel = JsonConvert.DeserializeObject<List<RemindersModel>>(Notifications.UserReminders);
                if (!(cachedUserModel is null))
                {
                    return cachedUserModel;
                }
                else
                {
                    return new List<RemindersModel>();
                }
            }
            catch (Exception)
            {
                return new List<RemindersModel>();
            }
        }
        /// <summary>
        /// Runs the identical read as ReadRemindersTillNextThreeMonthFromLocalDB and applies no
        /// filtering, so it returns every stored reminder.
        /// </summary>
        public static async Task<List<RemindersModel>> ReadMedicinesFromLocalDB()
        {
            try
            {
                // Retrieving data from local DB
                LS_RemindersAlarmModel Notifications = await LocalStorageServiceManager.Instance.GetTableContentAsync<LS_RemindersAlarmModel>();
                List<RemindersModel> cachedUserModel = JsonConvert.DeserializeObject<List<RemindersModel>>(Notifications.UserReminders);
                if (!(cachedUserModel is null))
                {
                    return cachedUserModel;
                }
                else
                {
                    return new List<RemindersModel>();
                }
            }
            catch (Exception)
            {
                return new List<RemindersModel>();
            }
        }
        /// <summary>
        /// On Android it clears by the ids in the previous run's stored list; on any other platform
        /// it makes a single call with 0 and reads nothing from storage.
        /// </summary>
        public async Task RemovePendingRemindersNotifications()
        {
            // Cancelling all Notifications when new Notifications are stored
            if (Microsoft.Maui.Devices.DeviceInfo.Platform == Microsoft.Maui.Devices.DevicePlatform.Android)
            {
                List<ReminderNotificationTriggers> reminderNotificationTriggerParameterModels = await GettingNotificationsFromLocalStorage();
                // GettingNotificationsFromLocalStorage never returns null, so the count check
                // decides: with nothing stored, nothing is cleared.
                if (reminderNotificationTriggerParameterModels.Count == 0 || reminderNotificationTriggerParameterModels is null)
                {
                    return;
                }
                foreach (var item in reminderNotificationTriggerParameterModels)
                {
                    if (item.NextNotificationDateList is null)
                    {
                        // Id must be an integer string; anything else makes Int32.Parse throw out
                        // of this method, and in a store run that ends the run before anything new
                        // is scheduled.
                        notificationManager.ClearPendingReminders(Int32.Parse(item.Id));
                    }
                    else
                    {
                        // For a trigger with a date list, the same id is cleared once per listed
                        // date, and an empty list clears nothing for that trigger.
                        foreach (DateTime TargetDates in item.NextNotificationDateList)
                        {
                            notificationManager.ClearPendingReminders(Int32.Parse(item.Id));
                        }
                    }
                }
            }
            else
            {
                notificationManager.ClearPendingReminders(0);
            }
        }
    }
}
