using System;

namespace Fendavo.Mobile.Helper
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// Reports the exception to crash tracking.
        /// </summary>
        public static void TrackCrashes(this Exception exception, string className, string functionName)
        {
            AppCenterHelper.TrackCrashes(exception, className, functionName);
        }
    }
}
