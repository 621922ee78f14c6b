using System;

namespace Fendavo.Mobile.Views.Medicines
{
    /// <summary>
    /// Plain settable data holder; no validation links TimeOfDay with ReminderTime.
    /// </summary>
    public class Reminder
    {
        // Represents the time part of the reminder
        public TimeSpan TimeOfDay { get; set; }


        /// <summary>
        /// Nullable, so a reminder can exist without an identifier.
        /// </summary>
        public Guid? Id { get; set; }
        public string ReminderTime { get; set; }
    }
}
