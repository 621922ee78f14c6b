/*
 * Sends analytics events and handled-error reports to App Center. Each public tracking method
 * first checks whether the Analytics or Crashes service is on, switches it on if not, and then
 * hands off to a private builder that fills a property dictionary and calls TrackEvent or
 * TrackError. Event properties get the account, profile and advertising ids that
 * CacheStorageHelper holds at the moment of the call. The async methods return void, so callers
 * cannot await them and the report may go out after the caller has moved on.
 */
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using System;
using System.Collections.Generic;


namespace Fendavo.Mobile.Helper
{
    /// <summary>
    /// AppCenter Tacker
    /// </summary>
    public class AppCenterHelper
    {
        public const string HTTPClientEvent = "HTTPClientEvent";

        /// <summary>
        /// A plain message resolves to the one-argument builder below, which adds the advertising
        /// id as the event's custom property.
        /// </summary>
        public static async void AddTrackEvent(string message)
        {
            if (await Analytics.IsEnabledAsync())
                AddEventsMetrics(message);
            else
            {
                //Disabled by default if enable appcenter will return error exception
                await Analytics.SetEnabledAsync(true);
                // Runs only after SetEnabledAsync has completed, so the tracking call sees the
                // service switched on.
                AddEventsMetrics(message);
            }
        }
        /// <summary>
        /// The property name becomes a dictionary key next to the fixed ones, so it must not be
        /// null, "SignedInUserId" or "SelectedProfileId", or building the dictionary throws.
        /// </summary>
        public static async void AddTrackEvent(string eventName, string eventPropertyName, string eventPropertyValue)
        {
            if (await Analytics.IsEnabledAsync())
                AddEventsMetrics(eventName, eventPropertyName, eventPropertyValue);
            else
            {
                //Disabled by default if enable appcenter will return error exception
                await Analytics.SetEnabledAsync(true);
                AddEventsMetrics(eventName, eventPropertyName, eventPropertyValue);
            }
        }

        /// <summary>
        /// The class and method names travel with the exception as the "Class-Name" and
        /// "Function-Name" properties.
        /// </summary>
        public static async void TrackCrashes(Exception exception, string className, string methodName)
        {
            if (await Crashes.IsEnabledAsync())
                CrashesTracker(exception, className, methodName);
            else
            {
                //Disabled by default if enable appcenter will return error exception
                await Crashes.SetEnabledAsync(true);
                CrashesTracker(exception, className, methodName);
            }
        }

        /// <summary>
        /// Sends the caller's properties as given, with no enable check and none of the account,
        /// profile or advertising ids added.
        /// </summary>
        public static void AddEventsMetricsForResponsesTimes(string eventName, IDictionary<string, string> eventProperties)
        {
            Analytics.TrackEvent(eventName, eventProperties);
        }
        private static void AddEventsMetrics(string eventName)
        {
            // Passing "AdvertisingID" as the property name sends the call to the else branch,
            // which leaves out the separate AdvertisingID entry. The first branch would add that
            // key twice, and the collection initializer would throw.
            AddEventsMetrics(eventName, "AdvertisingID", CacheStorageHelper.AdvertisingID);
        }

        /// <summary>
        /// A null property name is not "AdvertisingID", so it takes the first branch, where using
        /// null as a dictionary key throws ArgumentNullException.
        /// </summary>
        private static void AddEventsMetrics(string eventName, string? eventPropertyName = null, string? eventPropertyValue = null)
        {
            // only for Action Events properties
            if (eventPropertyName is not "AdvertisingID")
            {
                // The account and profile ids are read from Preferences at this moment. They are
                // empty strings if nothing has been stored yet.
                Analytics.TrackEvent(eventName, new Dictionary<string, string>
            {
                {
                    eventPropertyName,
                    eventPropertyValue
                },
                {
                    "AdvertisingID",
                    CacheStorageHelper.AdvertisingID
                },
                {
                    "SignedInUserId",
                    CacheStorageHelper.SignedInInAccountId()
                },
                {
                    "SelectedProfileId",
                    CacheStorageHelper.SelectedProfileId()
                }
            });
            }
            else
            {
                Analytics.TrackEvent(eventName, new Dictionary<string, string>
            {
                {
                    eventPropertyName,
                    eventPropertyValue
                },
                {
                    "SignedInUserId",
                    CacheStorageHelper.SignedInInAccountId()
                },
                {
                    "SelectedProfileId",
                    CacheStorageHelper.SelectedProfileId()
                }
            });
            }
        }


        private static void CrashesTracker(Exception ex, string className, string functionName)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            properties.Add("Class-Name", className);
            properties.Add("Function-Name", functionName);
            // The error is recorded as handled, together with the two location properties added
            // above.
            Crashes.TrackError(ex, properties);
        }
    }
}
