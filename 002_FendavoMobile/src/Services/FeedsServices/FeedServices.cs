/*
 * Asks the feeds endpoint whether an account has feed notifications and returns that answer as a
 * bool. A failed request is reported to crash tracking and read as false. Callers therefore cannot
 * tell "no notifications" apart from an error.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using System;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.FeedsServices
{
    public class FeedServices
    {
        private readonly IServiceHelper _serviceHelper;
        public FeedServices(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }
        public async Task<bool> GetFeedsNotificationByAccountId(string CurrentUserId)
        {
            try
            {
             var response= await _serviceHelper.Get<bool>(URL.Feeds.GetFeedsNotifications(CurrentUserId),true);
                if (response)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(FeedServices), nameof(GetFeedsNotificationByAccountId));
                return false;
            }
        }
    }
}
