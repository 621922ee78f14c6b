using System;
using Fendavo.Mobile.IServices;
using Fendavo.Mobile.Services.RemindersServices;
using Plugin.LocalNotification;

namespace Fendavo.Mobile.Services
{
    /// <summary>
    /// Schedules and clears the reminder notifications through the local-notification center.
    /// </summary>
    public class NotificationManagerClass : INotificationManager
    {
        public event EventHandler NotificationReceived;

        /// <summary>
        /// The notification center needs no set-up here.
        /// </summary>
        public void Initialize()
        {
        }

        public void SendNotification(string title, string message, string NotificationId, ReminderNotificationTriggers reminderNotificationTriggers, DateTime? notifyTime = null)
        {
            var request = new NotificationRequest
            {
                NotificationId = ToNotificationId(NotificationId),
                Title = title,
                Subtitle = "",
                Description = message,
                Schedule = new NotificationRequestSchedule { NotifyTime = notifyTime ?? DateTime.Now }
            };
            LocalNotificationCenter.Current.Show(request);
        }

        public void ReceiveNotification(string title, string message, string id = null, string NavigationUri = null)
        {
            NotificationReceived?.Invoke(this, new NotificationEventArgs { Title = title, Message = message, Id = id, NavigationUri = NavigationUri });
        }

        public void ClearPendingReminders(int NotificationId)
        {
            LocalNotificationCenter.Current.Cancel(NotificationId);
        }

        /// <summary>
        /// Numeric ids are used as they are; others get a stable hash so the same id always maps
        /// to the same notification.
        /// </summary>
        public static int ToNotificationId(string id)
        {
            if (int.TryParse(id, out var number))
                return number;
            unchecked
            {
                int hash = (int)2166136261;
                foreach (var c in id ?? string.Empty)
                    hash = (hash ^ c) * 16777619;
                return hash & 0x7fffffff;
            }
        }
    }

    public class NotificationEventArgs : EventArgs
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string Id { get; set; }
        public string NavigationUri { get; set; }
    }
}
