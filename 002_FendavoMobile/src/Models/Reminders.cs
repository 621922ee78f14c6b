/*
 * Adds the "/newreminders" endpoints on top of the "/reminders" and "/alarms" URLs inherited from
 * RemindersParent, so one instance serves both families. Each URL is the inherited BaseUrl, the
 * reminders segment from Helper.CacheStorageHelper and a path. Date strings are inserted exactly
 * as the caller formatted them.
 */
namespace Fendavo.Mobile.Models
{

    public class Reminders : RemindersParent
    {
        /// <summary>
        /// CreateReminderNew and UpdateReminderNew return the same string.
        /// </summary>
        public string CreateReminderNew
        {
            get => BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders";
            private set { }

        }

        public string GetRemindersByCategoryNew(string AccountId, string Category)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders?accountId=" + AccountId + "&category=" + Category;
        }

        /// <summary>
        /// The three date-based queries differ only in which bounds they include: this one has
        /// both, GetGreaterAYearRemindersByDateNew has only NotificationDateAfter, and
        /// GetArchiuvedRemindersByDateNew has only NotificationDateBefore. IsArchivedCheck is
        /// written as decimal text, so 1 gives "&amp;IsArchivedCheck=1".
        /// </summary>
        public string GetRemindersByDateNew(string AccountId, string DateAfter, string DateBefore, int IsArchivedCheck)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders?accountId=" + AccountId + "&NotificationDateAfter=" + DateAfter + "&NotificationDateBefore=" + DateBefore + "&IsArchivedCheck=" + IsArchivedCheck;
        }

        public string GetGreaterAYearRemindersByDateNew(string AccountId, string DateAfter, int IsArchivedCheck)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders?accountId=" + AccountId + "&NotificationDateAfter=" + DateAfter + "&IsArchivedCheck=" + IsArchivedCheck;
        }

        public string GetArchiuvedRemindersByDateNew(string AccountId, string DateBefore, int IsArchivedCheck)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders?accountId=" + AccountId + "&NotificationDateBefore=" + DateBefore + "&IsArchivedCheck=" + IsArchivedCheck;
        }

        public string UpdateReminderNew
        {
            get => BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders";
            private set { }

        }

        public string GetRemindersByReminderIdNew(string ReminderId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders/" + ReminderId;
        }

        /// <summary>
        /// The account id comes before the reminder id in the path, so "a1" and "r9" give
        /// ".../newreminders/a1/r9".
        /// </summary>
        public string DeleteReminderByReminderIdAndAccountId(string AccountId, string ReminderId)
        {
            return BaseUrl + Helper.CacheStorageHelper.RemindersBaseUrl + "/newreminders/" + AccountId + "/" + ReminderId;
        }
    }

}
