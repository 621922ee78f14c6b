/*
 * Wraps the symptom endpoints of PregnancyUrlLocator.Symptoms through the injected IServiceHelper:
 * it fetches by time range or id, creates entries, deletes them singly or in bulk, and loads the
 * catalog. Failures are caught, reported through AppCenterHelper.TrackCrashes, and turned into
 * null or false. Empty arrays also become null, so a caller cannot tell "none" from "error".
 */
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using static Fendavo.Mobile.Models.URL;
using Fendavo.Mobile.Services.PregnancyServices.JournalsServices;

namespace Fendavo.Mobile.Services.PregnancyServices.SymptomsServices;

public class SymptomsService
{
    private readonly IServiceHelper _serviceHelper;

    public SymptomsService(IServiceHelper serviceHelper)
    {
        _serviceHelper = serviceHelper;
    }

    public async Task<Symptom[]> GetSymptomsByFeelings(string CurrentUserId, System.DateTime FeltAfter, System.DateTime FeltBefore)
    {
        try
        {
            // Both bounds pass through ToUniversalTime before going into the URL. A Local or
            // Unspecified 10:00 on a device at UTC+2 becomes 08:00, while a value already of Kind
            // Utc stays as it is.
            SymptomsModel SymptomModelList = await _serviceHelper.Get<SymptomsModel>(PregnancyUrlLocator.Symptoms.GetSymptomsByFeelingParamter(CurrentUserId, FeltAfter.ToUniversalTime(), FeltBefore.ToUniversalTime()));
            // An empty Symptoms array gives null. A null reply or a null array throws inside the
            // try and gives null as well.
            if (SymptomModelList.Symptoms.Length != 0)
            {
                return SymptomModelList.Symptoms;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SymptomsService", "GetSymptomsByFeelings");
            return null;
        }
    }

    public async Task<bool> CreateSymptom(SymptomsCreationModel SymptomsObject)
    {
        try
        {
            // Any non-empty POST reply counts as success; the reply text itself is not read.
            if (!string.IsNullOrEmpty(await _serviceHelper.Post(SymptomsObject, PregnancyUrlLocator.Symptoms.CreateSymptoms)))
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SymptomsService", "CreateSymptom");
            return false;
        }
    }

    public async Task<Symptom> GetSymptomBySymptomId(string SymptomId)
    {
        try
        {
            Symptom SymptomModel = await _serviceHelper.Get<Symptom>(PregnancyUrlLocator.Symptoms.GetSymptomsBySymptomsId(SymptomId));
            if (SymptomModel != null)
            {
                return SymptomModel;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SymptomsService", "GetSymptomBySymptomId");
            return null;
        }
    }

    public async Task<bool> DeleteSymptomBySymptomId(string SymptomId)
    {
        try
        {
            // Only the exact, case-sensitive reply "Deleted" returns true.
            if (await _serviceHelper.Delete(PregnancyUrlLocator.Symptoms.DeleteSymptomsBySymptomsId(SymptomId)) == "Deleted")
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SymptomsService", "DeleteSymptomBySymptomId");
            return false;
        }
    }

    public async Task<bool> DeleteSymptoms(OperationsModel OperationsModel)
    {
        try
        {
            // The bulk delete posts the OperationsModel rather than issuing a delete call, and
            // succeeds on any non-empty reply.
            if (!string.IsNullOrEmpty(await _serviceHelper.Post(OperationsModel, PregnancyUrlLocator.Symptoms.DeleteSymptoms)))
            {
                return true;
            }
            return false;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SymptomsService", "DeleteSymptoms");
            return false;
        }
    }

    /// <summary>
    /// Unlike MoodsService.GetMoodsCatalog, an empty catalog or a failure here gives null rather
    /// than an empty array, so callers need a null check.
    /// </summary>
    public async Task<SymptomsCatalog[]> GetSymptomsCatalog()
    {
        try
        {
            SymptomCatalogModel SymptomModelList = await _serviceHelper.Get<SymptomCatalogModel>(PregnancyUrlLocator.Symptoms.GetSymptomsCatalog);
            if (SymptomModelList.SymptomsCatalog.Length != 0)
            {
                return SymptomModelList.SymptomsCatalog;
            }
            return null;
        }
        catch (System.Exception ex)
        {
            AppCenterHelper.TrackCrashes(ex, "SymptomsService", "GetSymptomsCatalog");
            return null;
        }
    }
}
