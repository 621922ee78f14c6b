/*
 * Schedules and cancels local notifications through the LocalNotification plugin. Each alarm is
 * keyed by an integer id, so cancelling with the same id removes the one scheduled earlier.
 * SetAlarm turns a text timestamp into a DateTime before scheduling, and CancelAllAlarms cancels
 * each given id in turn.
 */
using System;
using System.Linq;
using Plugin.LocalNotification;
using Fendavo.Mobile.IServices;

namespace Fendavo.Mobile.Services
{
    public class AlarmService : IAlarmService
    {
        public void CancelAlarm(int id)
        {
            LocalNotificationCenter.Current.Cancel(id);
        }

        public void CancelAllAlarms(params int[] reminderIds)
        {
            foreach (int reminder in reminderIds)
            {
                CancelAlarm(reminder);
            }

            
        }

        public void SetAlarm(string dateTime, int id, string title, string message)
        {
            // The input must look like "year-month-day hour:minute:second": text before the first
            // space splits on '-' and text after the last space splits on ':'. Fewer pieces or
            // non-numeric text make the index or int.Parse throw, and nothing here catches it.
            var arrayA = dateTime.Split(' ').FirstOrDefault().Split('-');
            var tempB = (dateTime.Split(' ').LastOrDefault()).Split(':');
            DateTime dtimeA = new DateTime(int.Parse(arrayA[0]), int.Parse(arrayA[1]), int.Parse(arrayA[2])
                , int.Parse(tempB[0]), int.Parse(tempB[1]), int.Parse(tempB[2]));

            var request = new NotificationRequest
            {
                NotificationId = id,
                Title = title,

                Subtitle = "",
                Description = message + ".",
                Schedule = new NotificationRequestSchedule
                {
                    //An alarm can be set based on minute, time, or at a exact date-time
                    NotifyTime = dtimeA
                }

            };

            // Times more than three minutes before the local clock are dropped without notice;
            // anything later is handed to the plugin.
            if (dtimeA > DateTime.Now.AddMinutes(-3))
            {
                LocalNotificationCenter.Current.Show(request);
            }
        }
    }
}
