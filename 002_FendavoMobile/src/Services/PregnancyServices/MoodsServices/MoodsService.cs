/*
 * Wraps the mood endpoints of PregnancyUrlLocator.Moods behind async calls on the injected
 * IServiceHelper, turning each reply into a model array, a single model, a bool or null. No method
 * lets an exception escape: each catch passes it to AppCenterHelper.TrackCrashes with the class
 * and method name and returns a fallback. Callers must therefore treat null or false as meaning
 * either that nothing was found or that the call failed, without knowing which. Only the helper is
 * held, so the methods can be called in any order.
 */
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using static Fendavo.Mobile.Models.URL;
using Fendavo.Mobile.Services.PregnancyServices.JournalsServices;

namespace Fendavo.Mobile.Services.PregnancyServices.MoodsServices;

public class MoodsService
{
    private readonly IServiceHelper _serviceHelper;

    public MoodsService(IServiceHelper serviceHelper)
    {
        _serviceHelper = serviceHelper;
    }

    /// <summary>
    /// The dates go into the URL as given, with no conversion to UTC (SymptomsService converts its
    /// range). An empty Moods array becomes null. A null reply or a null Moods array throws inside
    /// the try, so it also ends as null.
    /// </summary>
    public async Task<Mood[]> GetMoodsByMoodDurationDate(string CurrentUserId, System.DateTime FromDate, System.DateTime ToDate)
    {
        try
        {
            MoodsModel MoodModelList = await _serviceHelper.Get<MoodsModel>(PregnancyUrlLocator.Moods.GetMoodsByDurationDate(CurrentUserId, FromDate, ToDate));
            if (MoodModelList.Moods.Length != 0)
            {
                return MoodModelList.Moods;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "MoodsService", "GetMoodsByMoodDurationDate");
            return null;
        }
    }

    /// <summary>
    /// Success only means the POST returned a non-empty string. The reply's content is never read,
    /// and a null or empty reply counts as failure.
    /// </summary>
    public async Task<bool> CreateMood(MoodCreationModel MoodObject)
    {
        try
        {
            if (!string.IsNullOrEmpty(await _serviceHelper.Post(MoodObject, PregnancyUrlLocator.Moods.CreateMoods)))
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "MoodsService", "CreateMood");
            return false;
        }
    }

    public async Task<Mood> GetMoodByMoodId(string MoodId)
    {
        try
        {
            Mood MoodModel = await _serviceHelper.Get<Mood>(PregnancyUrlLocator.Moods.GetMoodsByMoodsId(MoodId));
            if (MoodModel != null)
            {
                return MoodModel;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "MoodsService", "GetMoodByMoodId");
            return null;
        }
    }

    public async Task<bool> DeleteMoodByMoodId(string MoodId)
    {
        try
        {
            // Only the exact, case-sensitive reply "Deleted" counts as success. Any other text,
            // such as "deleted", returns false.
            if (await _serviceHelper.Delete(PregnancyUrlLocator.Moods.DeleteMoodsByMoodsId(MoodId)) == "Deleted")
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "MoodsService", "DeleteMoodByMoodId");
            return false;
        }
    }

    /// <summary>
    /// Bulk delete is sent as a POST of the OperationsModel, not through Delete. Like CreateMood,
    /// it treats any non-empty reply as success.
    /// </summary>
    public async Task<bool> DeleteMoods(OperationsModel OperationsModel)
    {
        try
        {
            if (!string.IsNullOrEmpty(await _serviceHelper.Post(OperationsModel, PregnancyUrlLocator.Moods.DeleteMoods)))
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "MoodsService", "DeleteMoods");
            return false;
        }
    }

    public async Task<MoodsCatalog[]> GetMoodsCatalog()
    {
        try
        {
            // Unlike the other readers, a failure here yields an empty array rather than null, so
            // callers can loop over it without a null check. A successful reply whose MoodsCatalog
            // is null is still passed back as null.
            return (await _serviceHelper.Get<MoodCatalogModel>(PregnancyUrlLocator.Moods.GetMoodsCatalog)).MoodsCatalog;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "MoodsService", "GetMoodsCatalog");
            return new MoodsCatalog[0];
        }
    }
}
