/*
 * Sends, receives and clears notifications, with NotificationReceived as the declared event.
 * SendNotification takes its id as a string, but ClearPendingReminders takes an int, so callers
 * must keep the same number across both. Here notifyTime defaults to null.
 */
using System;
using Fendavo.Mobile.Services;

namespace Fendavo.Mobile.IServices
{
    public interface INotificationManager
    {
        event EventHandler NotificationReceived;

        void Initialize();

        void SendNotification(string title, string message, string NotificationId, Services.RemindersServices.ReminderNotificationTriggers reminderNotificationTriggers, DateTime? notifyTime = null);
        void ReceiveNotification(string title, string message, string id = null, string NavigationUri = null);

        void ClearPendingReminders(int NotificationId);
    }
}
