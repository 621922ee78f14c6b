namespace Fendavo.Mobile.Models.LS_Models
{
    /// <summary>
    /// Local-storage row holding the scheduled reminder notifications as JSON.
    /// </summary>
    public class LS_Notifications
    {
        public string UserNotifications { get; set; }
    }
}
