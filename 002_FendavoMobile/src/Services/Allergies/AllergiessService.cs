/*
 * Wraps the allergy endpoints for saving, listing and deleting through the shared service helper,
 * with URLs built by URL.Allergiess. Each method catches any exception, reports it to crash
 * tracking and returns false or null. Callers therefore see a failure only as a falsy result,
 * never as an exception.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using System;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.Allergies
{
    public class AllergiessService
    {
        private readonly IServiceHelper _serviceHelper;
        public AllergiessService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }
        /// <summary>
        /// SaveAllergiesResponse serves both as the posted body and as the expected response type.
        /// Success means only that the helper returned a non-null object.
        /// </summary>
        public async Task<bool> SaveNewAllergiess(SaveAllergiesResponse allergiesResponse, string CurrentUserId)
        {
            try
            {
                var response = await _serviceHelper.Post<SaveAllergiesResponse>(allergiesResponse, URL.Allergiess.SaveAllergiess(CurrentUserId));
                if (response != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(AllergiessService), nameof(SaveNewAllergiess));
                return false;
            }
        }
        /// <summary>
        /// Returns null when the request throws, so callers must check for null before reading the
        /// three lists.
        /// </summary>
        public async Task<AllergiesResponse> GetAllAllergiess(string CurrentUserId)
        {
            try
            {
                return await _serviceHelper.Get<AllergiesResponse>(URL.Allergiess.GetAllAllergies(CurrentUserId),true);
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(AllergiessService), nameof(GetAllAllergiess));
                return null;
            }
        }
        public async Task<bool> DeleteAllergy(string AllergyId)
        {
            try
            {
                // Any non-null response counts as a successful delete; its content is not
                // inspected.
                var response = await _serviceHelper.Delete(URL.Allergiess.DeleteAlleriges(AllergyId));
                if (response != null)
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(AllergiessService), nameof(DeleteAllergy));
                return false;
            }
        }
    }
}
