/*
 * Builds the request URLs for the treatment and treatment-plan endpoints. Each URL joins the
 * inherited BaseUrl, the treatments segment read from Helper.CacheStorageHelper on every call, and
 * a fixed path, with ids appended as given. No state is kept and nothing is sent from here;
 * callers pass the returned string on.
 */
namespace Fendavo.Mobile.Models
{
    public class IVF : URL
    {
        public string GetTreatmentPlans
        {
            get => BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatmentplans";
            // The getter rebuilds the URL on each read, and the private setter has an empty body,
            // so assigning to it stores nothing.
            private set { }
        }

        public string GetTreatmentsPlanByTreatmentId(string TreatmentPlanId)
        {
            return BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatmentplans/" + TreatmentPlanId;
        }

        /// <summary>
        /// Sate becomes the state query value: CurrentUserId "u1" with Sate "active" gives
        /// ".../treatments?accountId=u1&amp;state=active".
        /// </summary>
        public string GetTreatments(string CurrentUserId, string Sate)
        {
            return BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatments?accountId=" + CurrentUserId + "&state=" + Sate;
        }

        public string GetTreatmentByTreatmentId(string TreatmentId)
        {
            return BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatments/" + TreatmentId;
        }

        public string CreateTreatment
        {
            get => BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatments";
            private set { }
        }

        public string UpdateTreatmentByTreatmentId(string TreatmentId)
        {
            return BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatments/" + TreatmentId;
        }

        public string AnswerStageQuestionByTreatmentId(string TreatmentId)
        {
            return BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatments/" + TreatmentId + "/checkpoints";
        }

        public string ExportTreatment(string TreatmentId)
        {
            return BaseUrl + Helper.CacheStorageHelper.TreatmentsBaseUrl + "/treatments/" + TreatmentId + "/export";
        }

    }
}
