using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse : IEquatable<FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse" /> class.
        /// </summary>
        /// <param name="resultUrl">resultUrl.</param>
        /// <param name="testId">testId.</param>
        public FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse(string resultUrl = default(string), int? testId = default(int?))
        {
            // Both fields are filled by the server's reply. When a field is missing from the JSON,
            // its property stays null.
            this.ResultUrl = resultUrl;
            // TestId is nullable, so a missing number can be told apart from a real 0.
            this.TestId = testId;
        }
        
        /// <summary>
        /// Gets or Sets ResultUrl
        /// </summary>
        [DataMember(Name = "resultUrl", EmitDefaultValue = false)]
        public string ResultUrl { get; set; }

        /// <summary>
        /// Gets or Sets TestId
        /// </summary>
        [DataMember(Name = "testId", EmitDefaultValue = false)]
        public int? TestId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // This is a debug text form; a null ResultUrl or TestId prints as an empty value after
            // its label.
            sb.Append("class FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse {\n");
            sb.Append("  ResultUrl: ").Append(ResultUrl).Append("\n");
            sb.Append("  TestId: ").Append(TestId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // A null ResultUrl or TestId is left out of the JSON, so an empty response serializes
            // as "{}".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or a different type becomes null through "as" and then compares as unequal.
            return this.Equals(input as FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsResponse input)
        {
            // A null argument is unequal, even when both fields of this instance are null.
            if (input == null)
            {
                return false;
            }
            // ResultUrl compares as an exact, case-sensitive string, so two links that differ only
            // in letter case are unequal.
            return 
                (
                    this.ResultUrl == input.ResultUrl ||
                    (this.ResultUrl != null &&
                    this.ResultUrl.Equals(input.ResultUrl))
                ) && 
                (
                    this.TestId == input.TestId ||
                    (this.TestId != null &&
                    this.TestId.Equals(input.TestId))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // The multiply and add can pass int.MaxValue. Unchecked lets the value wrap instead of
            // throwing.
            unchecked // Overflow is fine, just wrap
            {
                // Worked number: with ResultUrl null and TestId 7, the hash is 41 * 59 + 7, which
                // is 2426, because an int's hash is its own value.
                int hashCode = 41;
                if (this.ResultUrl != null)
                {
                    hashCode = (hashCode * 59) + this.ResultUrl.GetHashCode();
                }
                if (this.TestId != null)
                {
                    hashCode = (hashCode * 59) + this.TestId.GetHashCode();
                }
                return hashCode;
            }
        }

        /// <summary>
        /// To validate all properties of the instance
        /// </summary>
        /// <param name="validationContext">Validation context</param>
        /// <returns>Validation Result</returns>
        IEnumerable<System.ComponentModel.DataAnnotations.ValidationResult> IValidatableObject.Validate(ValidationContext validationContext)
        {
            // Yields no results, so a response without a link or test number still passes
            // validation.
            yield break;
        }
    }

}
