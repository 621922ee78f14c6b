namespace Fendavo.Mobile.Models.LS_Models
{
    /// <summary>
    /// Local-storage row holding the user's reminders as JSON.
    /// </summary>
    public class LS_RemindersAlarmModel
    {
        public string UserReminders { get; set; }
    }
}
