/*
 * Schedules and cancels alarms by integer id, with the time passed as a string.
 */
namespace Fendavo.Mobile.IServices
{
    public interface IAlarmService
    {
        void SetAlarm(string dateTime, int id, string title, string message);
        void CancelAlarm(int id);
        void CancelAllAlarms(params int[] reminderIds);
    }
}
