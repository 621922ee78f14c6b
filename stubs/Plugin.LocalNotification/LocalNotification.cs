// Stand-in for Plugin.LocalNotification: the device's notification list, kept in memory.
// A request with a future NotifyTime waits in the pending list; one without, or once its time
// has come, is delivered (listed as delivered and written to the trace log).
using System.Diagnostics;
using Plugin.LocalNotification.CoreNotification;

namespace Plugin.LocalNotification
{
    public class NotificationRequestSchedule
    {
        public DateTime? NotifyTime { get; set; }
    }

    public class NotificationRequest
    {
        public int NotificationId { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string Description { get; set; }
        public NotificationRequestSchedule Schedule { get; set; } = new();
    }

    public interface INotificationService
    {
        Task<bool> Show(NotificationRequest request);
        bool Cancel(params int[] notificationIdList);
        Task<IList<NotificationRequest>> GetPendingNotificationList();
        Task<IList<NotificationRequest>> GetDeliveredNotificationList();
    }

    public static class LocalNotificationCenter
    {
        public static INotificationService Current { get; } = new NotificationServiceImpl();
    }
}

namespace Plugin.LocalNotification.CoreNotification
{
    /// <summary>The notification list behind LocalNotificationCenter.Current.</summary>
    public sealed class NotificationServiceImpl : INotificationService
    {
        readonly List<NotificationRequest> pending = new();
        readonly List<NotificationRequest> delivered = new();

        public Task<bool> Show(NotificationRequest request)
        {
            lock (pending)
            {
                pending.RemoveAll(r => r.NotificationId == request.NotificationId);
                pending.Add(request);
                DeliverDue();
            }
            return Task.FromResult(true);
        }

        public bool Cancel(params int[] notificationIdList)
        {
            lock (pending)
            {
                pending.RemoveAll(r => notificationIdList.Contains(r.NotificationId));
                delivered.RemoveAll(r => notificationIdList.Contains(r.NotificationId));
            }
            return true;
        }

        public Task<IList<NotificationRequest>> GetPendingNotificationList()
        {
            lock (pending)
            {
                DeliverDue();
                return Task.FromResult<IList<NotificationRequest>>(pending.ToList());
            }
        }

        public Task<IList<NotificationRequest>> GetDeliveredNotificationList()
        {
            lock (pending)
            {
                DeliverDue();
                return Task.FromResult<IList<NotificationRequest>>(delivered.ToList());
            }
        }

        /// <summary>
        /// Due requests move to the delivered list only when Show or a list query runs, whereas on
        /// a device the system shows them at their time without any call.
        /// </summary>
        void DeliverDue()
        {
            foreach (var r in pending.Where(r => (r.Schedule?.NotifyTime ?? DateTime.MinValue) <= DateTime.Now).ToList())
            {
                pending.Remove(r);
                delivered.Add(r);
                Trace.WriteLine($"Notification {r.NotificationId}: {r.Title} - {r.Description}");
            }
        }
    }
}
