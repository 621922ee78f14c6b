/*
 * Wraps the pregnancy profile and journey endpoints of PregnancyUrlLocator.Pregnancy. Reads go
 * through IServiceHelper.Get into the models in PregnanciesModels, creation through Post, updates
 * through Put and removal through Delete. Each method catches every exception, reports it through
 * AppCenterHelper.TrackCrashes with the class and method name, and returns null or false. A null
 * from a reader can therefore mean an empty result, a null reply or a failure. Only the injected
 * helper is held, so there is no call order to keep.
 */
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using static Fendavo.Mobile.Models.URL;

namespace Fendavo.Mobile.Services.PregnancyServices.PregnancyService;

public class PregnanciesService
{
    private readonly IServiceHelper _serviceHelper;

    public PregnanciesService(IServiceHelper serviceHelper)
    {
        _serviceHelper = serviceHelper;
    }

    /// <summary>
    /// Takes no account id, so the same journey list is requested for every caller. An empty
    /// Journey array is mapped to null, so callers should test for null rather than check Length.
    /// </summary>
    public async Task<Journey[]> GetAllPregnancyJourneys()
    {
        try
        {
            JourneysModel JourneysModel = await _serviceHelper.Get<JourneysModel>(PregnancyUrlLocator.Pregnancy.GetPregnancyJourney);
            if (JourneysModel.Journey.Length != 0)
            {
                return JourneysModel.Journey;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnanciesService", "GetAllPregnancyJourneys");
            return null;
        }
    }

    /// <summary>
    /// A null reply or a null Profiles array throws inside the try and ends as null, the same
    /// result an empty array gives.
    /// </summary>
    public async Task<Profile[]> GetPregnancyProfilesByAccountId(string CurrentUserId)
    {
        try
        {
            PregnancyProfilesModel PregnancyProfilesModel = await _serviceHelper.Get<PregnancyProfilesModel>(PregnancyUrlLocator.Pregnancy.GetPregnancyProfiles(CurrentUserId));
            if (PregnancyProfilesModel.Profiles.Length != 0)
            {
                return PregnancyProfilesModel.Profiles;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnanciesService", "GetPregnancyProfilesByAccountId");
            return null;
        }
    }

    public async Task<Profile> GetPregnancyProfilesByProfileId(string PregnancyProfileId)
    {
        try
        {
            // The helper's result comes back unchanged, null included; only an exception changes
            // the outcome.
            Profile PregnancyProfileModel = await _serviceHelper.Get<Profile>(PregnancyUrlLocator.Pregnancy.GetPregnancyProfileByPregnancyProfileId(PregnancyProfileId));
            if (PregnancyProfileModel != null)
            {
                return PregnancyProfileModel;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnanciesService", "GetPregnancyProfilesByProfileId");
            return null;
        }
    }

    /// <summary>
    /// Success is any non-empty POST reply. The reply is not parsed, so the new profile's id never
    /// reaches the caller.
    /// </summary>
    public async Task<bool> CreatePregnancyProfile(PregnancyCreationModel PregnancyObject)
    {
        try
        {
            if (!string.IsNullOrEmpty(await _serviceHelper.Post(PregnancyObject, PregnancyUrlLocator.Pregnancy.CreatePregnancyProfile)))
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnanciesService", "CreatePregnancyProfile");
            return false;
        }
    }

    public async Task<bool> DeletePregnancyProfileByPregnancyProfileId(string PregnancyProfileId)
    {
        try
        {
            // Needs the exact reply "Deleted", compared case-sensitively.
            if (await _serviceHelper.Delete(PregnancyUrlLocator.Pregnancy.DeletePregnancyProfileByPregnancyProfileId(PregnancyProfileId)) == "Deleted")
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnanciesService", "DeletePregnancyProfileByPregnancyProfileId");
            return false;
        }
    }

    /// <summary>
    /// The profile id travels in the URL and the body carries only the editable fields. Only the
    /// exact reply "Updated" gives true; any other text returns false.
    /// </summary>
    public async Task<bool> UpdatePregnancyProfile(PregnancyUpdateModel PregnancyObject, string PregnancyProfileId)
    {
        try
        {
            if (await _serviceHelper.Put(PregnancyObject, PregnancyUrlLocator.Pregnancy.UpdatePregnancyProfileByPregnancyProfileId(PregnancyProfileId)) == "Updated")
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "PregnanciesService", "UpdatePregnancyProfile");
            return false;
        }
    }
}
