/*
 * Opens the platform phone dialer for a number and reports any failure to AppCenterHelper instead
 * of throwing, so callers never see an error from it.
 */
using Microsoft.Maui.ApplicationModel.Communication;
using System;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Helper
{
    public class PhoneDialerHelper
    {
        public static async Task OpenPhoneDialer(string ContactNumber)
        {
            try
            {
                // Open is called synchronously and the method has no await, so the returned task
                // has already completed when the method returns.
                PhoneDialer.Open(ContactNumber);
            }
            catch (ArgumentNullException anEx)
            {
                // Number was null or white space
                AppCenterHelper.TrackCrashes(anEx, "PhoneDialerHelper", "OpenPhoneDialer");

            }
            catch (Microsoft.Maui.ApplicationModel.FeatureNotSupportedException ex)
            {
                // Phone Dialer is not supported on this device.
                AppCenterHelper.TrackCrashes(ex, "PhoneDialerHelper", "OpenPhoneDialer");

            }
            catch (Exception ex)
            {
                // Other error has occurred.
                AppCenterHelper.TrackCrashes(ex, "PhoneDialerHelper", "OpenPhoneDialer");


            }
        }
    }
}
