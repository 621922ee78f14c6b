/*
 * Fetches the unread emoji-blast count for an account and returns it as a string. Returns null
 * when no data comes back or the request fails.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.EmojiBlastServices
{
    public class EmojiBlastService
    {
        private readonly IServiceHelper _serviceHelper;
        public EmojiBlastService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }
        /// <summary>
        /// isEBNotification, false by default, is passed through unchanged as the helper's second
        /// argument.
        /// </summary>
        public async Task<string> GetEmojiBlastNotificationByAccountId(string CurrentUserId, bool isEBNotification = false)
        {
            try
            {
                  EmojiBlastModel data = await _serviceHelper.Get<EmojiBlastModel>(URL.EmojiBlast.GetEmojiBlastNotifications(CurrentUserId), isEBNotification);
                if (data != null)
                {
                   // Example: SumOfUnreads 3 becomes "3". A count of zero still returns "0", not
                   // null, so null means only missing data or an error.
                   return data.SumOfUnreads+"";
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(EmojiBlastService), nameof(GetEmojiBlastNotificationByAccountId));
                return null;
            }
        }

        public class EmojiBlastModel
        {
            /// <summary>
            /// Maps the response's camel-case "sumOfUnreads" key onto this property.
            /// </summary>
            [JsonProperty("sumOfUnreads")]
            public int SumOfUnreads { get; set; }
        }
    }
}
