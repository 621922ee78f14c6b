/*
 * Supplies the Prism navigation parameters a page should receive when it is opened from the feed,
 * keyed by page name. A single lazily created instance is shared through Instance. Each call
 * builds a fresh parameter set, and any page name not listed gets null.
 */
using System;
using Prism.Navigation;
using Fendavo.Mobile.Helper;

namespace Fendavo.Mobile.Services.FeedsNavigationService
{
    public class FeedsNavigationService
    {
        /// <summary>
        /// Lazy&lt;T&gt; defaults to thread-safe creation, so concurrent first reads of Instance
        /// still build only one object.
        /// </summary>
        static readonly Lazy<FeedsNavigationService> instance = new Lazy<FeedsNavigationService>(() =>
        {
            return new FeedsNavigationService();
        });

        public static FeedsNavigationService Instance { get { return instance.Value; } }

        public NavigationParameters GetNavigationParameters(string PageName) {
            try
            {
                // Matching is exact and case-sensitive: "medicineslist" falls to default and
                // returns null. A null PageName also reaches default without throwing.
                switch (PageName)
                {
                    // These four pages share one parameter set holding "LoadData" = true.
                    case "MyPhysicians":
                    case "HealthRemindersList":
                    case "MedicinesList":
                    case "VaccinesList":
                        NavigationParameters navigationParameters = new NavigationParameters();
                        navigationParameters.Add("LoadData", true);
                        return navigationParameters;
                    // CirclesList alone gets a "refresh" key instead of "LoadData".
                    case "CirclesList":
                        NavigationParameters navigationParametersForCirclesList = new NavigationParameters();
                        navigationParametersForCirclesList.Add("refresh", true);
                        return navigationParametersForCirclesList;
                    // BodyFat produces the same single "LoadData" entry as the grouped cases
                    // above.
                    case "BodyFat":
                        NavigationParameters navigationParametersForBodyFat = new NavigationParameters();
                        navigationParametersForBodyFat.Add("LoadData", true);
                        return navigationParametersForBodyFat;
                    // Returns null rather than an empty set, so callers must handle null for pages
                    // they pass in that are not listed.
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(FeedsNavigationService), nameof(GetNavigationParameters));
                return null;
            }
        }
    }
}
