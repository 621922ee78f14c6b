/*
 * Calls the IVF endpoints of the backend through an injected IServiceHelper, with every URL built
 * from URL.IVF, and defines the JSON models those calls send and receive. Each public method wraps
 * its request in try/catch. On any exception it reports the error through
 * AppCenterHelper.TrackCrashes with the class and method name, then returns null or false instead
 * of rethrowing. A caller therefore cannot tell a failed request from an empty or negative answer.
 * The methods share no state besides the helper and need no call order.
 */
using System;
using Fendavo.Mobile.Models;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.IVFServices
{
    public class IVFService
    {
        readonly IServiceHelper _serviceHelper;
        public IVFService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }

        #region Get Service
        /// <summary>
        /// Returns the plans array only when it holds at least one item. An empty array comes back
        /// as null, so callers test for null rather than for Length.
        /// </summary>
        public async Task<TreatmentPlan[]> GetTreatmentsPlans()
        {
            try
            {
                var response = await _serviceHelper.Get<TreatmentsPlansModel>(URL.IVF.GetTreatmentPlans, true);

                if (response.TreatmentPlans.Length > 0)
                {
                    return response.TreatmentPlans;
                }

                return null;
            }
            catch (Exception ex)
            {
                // nameof keeps the reported class and method names in step with renames. After
                // logging, null is returned instead of rethrowing.
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(GetTreatmentsPlans));
                return null;
            }
        }
        public async Task<TreatmentPlan> GetTreatmentsPlanByTreatmentsPlanId(String TreatmentsPlanId)
        {
            try
            {
                // The plan id is handed to the URL builder as given; no check for a null or empty
                // id happens in this method.
                var response = await _serviceHelper.Get<TreatmentPlan>(URL.IVF.GetTreatmentsPlanByTreatmentId(TreatmentsPlanId), true);

                if (response != null)
                {
                    return response;
                }

                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(GetTreatmentsPlanByTreatmentsPlanId));
                return null;
            }
        }

        /// <summary>
        /// Both filters default to empty strings and are forwarded to URL.IVF.GetTreatments, which
        /// decides how empty values shape the URL. As with plans, an empty result array is turned
        /// into null.
        /// </summary>
        public async Task<Treatment[]> GetTreatments(string AccountId = "", string State = "")
        {
            try
            {
                var response = await _serviceHelper.Get<TreatmentsModel>(URL.IVF.GetTreatments(AccountId, State), true);

                if (response.Treatments.Length > 0)
                {
                    return response.Treatments;
                }

                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(GetTreatments));
                return null;
            }
        }
        /// <summary>
        /// Unlike GetTreatments, this returns the whole TreatmentsModel wrapper, so callers read
        /// the match from its Treatments array.
        /// </summary>
        public async Task<TreatmentsModel> GetTreatmentsByTreatmentId(String TreatmentId)
        {
            try
            {
                var response = await _serviceHelper.Get<TreatmentsModel>(URL.IVF.GetTreatmentByTreatmentId(TreatmentId), true);

                if (response != null)
                {
                    return response;
                }

                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(GetTreatmentsByTreatmentId));
                return null;
            }
        }
        #endregion
        #region Post Service
        public async Task<Treatment> CreateTreatment(CreateTreatmentModel TreatmentsObject)
        {
            try
            {
                // Post takes the request and reply types separately: the CreateTreatmentModel is
                // serialized as the body and the reply is deserialized into a Treatment.
                var response = await _serviceHelper.Post<CreateTreatmentModel, Treatment>(TreatmentsObject, URL.IVF.CreateTreatment);
                if (response != null)
                    return response;
                else
                    return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(CreateTreatment));
                return null;
            }
        }
        public async Task<bool> AnswerStageQuestion(AnswersModel answersModel, string TreatmentId)
        {
            try
            {
                // Success is judged only by the raw reply text being non-empty. The reply is not
                // parsed, so any non-empty body counts as answered.
                if(!string.IsNullOrEmpty(await _serviceHelper.Post(answersModel, URL.IVF.AnswerStageQuestionByTreatmentId(TreatmentId))))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(AnswerStageQuestion));
                return false;
            }

        }
        #endregion
        #region Patch Service
        public async Task<bool> UpdateTreatmentByTreatmentId(object TreatmentsObject, string TreatmentId)
        {
            try
            {
                // The body is typed as object, so any serializable shape can be sent. The helper's
                // boolean result is passed through unchanged, and exceptions map to false.
                var response = await _serviceHelper.Patch(TreatmentsObject, URL.IVF.UpdateTreatmentByTreatmentId(TreatmentId));

                if (response)
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(UpdateTreatmentByTreatmentId));
                return false;
            }

        }
        #endregion
        #region Export Service
        public async Task<bool> ExprotTreatment(string TreatmentId)
        {
            try
            {
                // An empty object is posted as the body, and the treatment id travels only in the
                // URL. Unlike AnswerStageQuestion, a reply made only of whitespace counts as
                // failure here.
                var response = await _serviceHelper.Post(new object(), URL.IVF.ExportTreatment(TreatmentId));

                if (!string.IsNullOrWhiteSpace(response))
                    return true;
                else
                    return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(IVFService), nameof(ExprotTreatment));
                return false;
            }

        }
        #endregion
    }

    public class IVFServiceModel
    {
    }

    public class TreatmentUpdateModel
    {
        /// <summary>
        /// These properties carry no JsonProperty attributes, so they serialize under the property
        /// names as written unless the helper's serializer settings rename them.
        /// </summary>
        public Guid treatmentPlanId { get; set; }
        public Guid? currentStageId { get; set; }
    }

    public class CreateTreatmentModel
    {
        [JsonProperty("creatorAccountId")]
        public Guid CreatorAccountId { get; set; }
        [JsonProperty("creatorGender")]
        public string CreatorGender { get; set; }
        [JsonProperty("partnerGender")]
        public string PartnerGender { get; set; }
    }

    /// <summary>
    /// This wrapper matches a reply holding a "treatments" array. Both GetTreatments and
    /// GetTreatmentsByTreatmentId deserialize into it.
    /// </summary>
    public class TreatmentsModel
    {
        [JsonProperty("treatments")]
        public Treatment[] Treatments { get; set; }
    }

    public class Treatment
    {
        [JsonProperty("id")]
        public Guid? Id { get; set; }
        [JsonProperty("accountId")]
        public Guid? AccountId { get; set; }
        [JsonProperty("state")]
        public string State { get; set; }
        [JsonProperty("treatmentPlanId")]
        public Guid? TreatmentPlanId { get; set; }
        [JsonProperty("creatorGender")]
        public string CreatorGender { get; set; }
        [JsonProperty("partnerGender")]
        public string PartnerGender { get; set; }
        [JsonProperty("currentStageId")]
        public Guid? CurrentStageId { get; set; }
        /// <summary>
        /// The C# names differ from the wire names: ShareLink holds the partner's questionnaire
        /// link, and CreatorLink holds the creator's.
        /// </summary>
        [JsonProperty("partnerQuestionnaireSharingLink")]
        public string ShareLink { get; set; }
        [JsonProperty("creatorQuestionnaireSharingLink")]
        public string CreatorLink { get; set; }

        [JsonProperty("currentStage")]
        public CurrentStage CurrentStage { get; set; }
    }

    public class CurrentStage
    {
        [JsonProperty("id")]
        public Guid? Id { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        /// <summary>
        /// This is a whole-number progress value, taken as the server sends it; no range is
        /// enforced here.
        /// </summary>
        [JsonProperty("percentage")]
        public long Percentage { get; set; }
        [JsonProperty("image")]
        public string Image { get; set; }
    }
}
