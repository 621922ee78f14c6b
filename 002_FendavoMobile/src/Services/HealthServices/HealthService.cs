/*
 * Wraps four health-condition calls to the backend, all made through the injected IServiceHelper.
 * Two are GETs that deserialize into HealthConditions, and two are POSTs that return the server's
 * reply as a string. Each URL comes from the URL.HealthConditions builders. Only the GETs pass
 * isWithBasicURL: true. Every method catches any exception, reports it through
 * AppCenterHelper.TrackCrashes and returns null, so callers get null both on failure and on an
 * empty response and have to check for it.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.HealthServices
{
    public class HealthService
    {
        /// <summary>
        /// Shared helper that performs the HTTP work for every method below; it is set once in the
        /// constructor and never replaced.
        /// </summary>
        private readonly IServiceHelper _serviceHelper;
        public HealthService(IServiceHelper serviceHelper)
        {
            this._serviceHelper = serviceHelper;
        }
        /// <summary>
        /// Fetches the conditions for one account in the requested culture; both values go into the
        /// URL built by URL.HealthConditions.GetHealthConditions.
        /// </summary>
        public async Task<HealthConditions> GetHealthConditions(string AccountId, string CultureInfo)
        {
            try
            {
                var result = await _serviceHelper.Get<HealthConditions>(URL.HealthConditions.GetHealthConditions(AccountId, CultureInfo), isWithBasicURL: true);
                if (result != null)
                {
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "HealthService", "GetHealthConditions");
                return null;
            }
        }
        /// <summary>
        /// Same response type as GetHealthConditions, but the URL is keyed only by the current
        /// user's id, with no culture argument.
        /// </summary>
        public async Task<HealthConditions> GetHealthConditionsList(string currentUserId)
        {
            try
            {
                var result = await _serviceHelper.Get<HealthConditions>(URL.HealthConditions.GetHealthConditionsList(currentUserId), isWithBasicURL: true);
                if (result != null)
                {
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "HealthService", "GetHealthConditions");
                return null;
            }
        }

        /// <summary>
        /// Posts the bare item collection as the request body and carries the user id in the URL;
        /// the SaveNewHealthConditionsRequest wrapper class below is not used here.
        /// </summary>
        public async Task<string> SaveNewHealthCondition(IEnumerable<SaveNewHealthConditionsItem> saveNewHealthConditionsRequest, string CurrentUserId)
        {
            try
            {
                // Post is typed by the body it sends, and its result is handed back as this
                // method's string return value.
                var result = await _serviceHelper.Post<IEnumerable<SaveNewHealthConditionsItem>>(saveNewHealthConditionsRequest, URL.HealthConditions.SaveNewHealthConditions(CurrentUserId));
                if (result != null)
                {
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "HealthService", "GetHealthConditions");
                return null;
            }
        }

        /// <summary>
        /// Removal is sent as a POST: both identifiers travel in the body, and the URL builder
        /// takes no arguments.
        /// </summary>
        public async Task<string> DeleteHealthCondtion(DeleteHealthConditionsItem deleteHealthConditionsItem)
        {
            try
            {
                var result = await _serviceHelper.Post<DeleteHealthConditionsItem>(deleteHealthConditionsItem, URL.HealthConditions.DeleteHealthConditions());
                if (result != null)
                {
                    return result;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, "HealthService", "GetHealthConditions");
                return null;
            }
        }
    }



    /// <summary>
    /// Both lists hold the same element type, and neither has an initializer, so each stays null
    /// unless the response fills it.
    /// </summary>
    public class HealthConditions
    {
        public List<HealthCondition> lists { get; set; }
        public List<HealthCondition> Items { get; set; }
    }

    public class HealthCondition
    {
        public Guid HealthConditionId { get; set; }
        public string HealthConditionName { get; set; }
        public string HealthConditionNameTranslated { get; set; }
        /// <summary>
        /// Nullable, unlike HealthConditionId, so a response may leave this and IsVisible unset.
        /// </summary>
        public Guid? AccountHealthConditionId { get; set; }
        public bool? IsVisible { get; set; }
        public DateTime ModifiedOn { get; set; }
    }

    /// <summary>
    /// Pairs an account id with a list of items; the save call above posts the items alone, without
    /// this wrapper.
    /// </summary>
    public class SaveNewHealthConditionsRequest
    {

        public string AccountId { get; set; }
        public List<SaveNewHealthConditionsItem> Items { get; set; }
    }

    /// <summary>
    /// Lower-case property names, unlike the other models in this file.
    /// </summary>
    public class SaveNewHealthConditionsItem
    {
        public string id { get; set; }
        public string name { get; set; }
    }


    /// <summary>
    /// Both ids are plain strings here, while HealthCondition uses Guid for its ids.
    /// </summary>
    public class DeleteHealthConditionsItem
    {
        public string apId { get; set; }
        public string healthConditionId { get; set; }
    }
}
