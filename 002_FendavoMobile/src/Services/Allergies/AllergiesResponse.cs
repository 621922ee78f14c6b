/*
 * Data shapes for the allergy API. The list response groups full allergy records into food, drug
 * and other lists. The save request carries only a name string and a numeric type per entry.
 */
using System.Collections.Generic;

namespace Fendavo.Mobile.Services.Allergies
{
    public class AllergiesResponse
    {
        public List<AllergyResponse> foodAllergies { get; set; }
        public List<AllergyResponse> drugAllergies { get; set; }
        public List<AllergyResponse> otherAllergies { get; set; }
    }

    public class SaveAllergiesResponse
    {
        public List<SaveIteAllergyResponse> allergies { get; set; }
    }
    public class SaveIteAllergyResponse
    {
        public string allergiesNames { get; set; }
        public int allergiesType { get; set; }
    }
    public class AllergyResponse
    {
        public string id { get; set; }
        public string accountId { get; set; }
        public string createdBy { get; set; }
        /// <summary>
        /// Timestamps and ids stay as plain strings; these types do no parsing.
        /// </summary>
        public string createdOn { get; set; }
        public string modifiedBy { get; set; }
        public string modifiedOn { get; set; }
        public string allergiesNames { get; set; }
        public int allergiesType { get; set; }
    }
}
