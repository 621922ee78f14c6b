using System.Linq;
using System.Text;
using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
            using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// EndPeriodRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest :  IEquatable<FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest>, IValidatableObject
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest" /> class.
        /// </summary>
        /// <param name="apId">Access Profile unique indentifier.</param>
        /// <param name="endDateOfPeriod">End date of period.</param>
        public FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest(string apId = default(string), DateTime? endDateOfPeriod = default(DateTime?))
        {
            // Both arguments are optional, so a bare constructor call gives an object whose two
            // members are null, and those members are then left out of the JSON body.
            this.ApId = apId;
            this.EndDateOfPeriod = endDateOfPeriod;
        }
        
        /// <summary>
        /// Access Profile unique indentifier
        /// </summary>
        /// <value>Access Profile unique indentifier</value>
        [DataMember(Name="apId", EmitDefaultValue=false)]
        
        public string ApId { get; set; }

        /// <summary>
        /// End date of period
        /// </summary>
        /// <value>End date of period</value>
        [DataMember(Name="endDateOfPeriod", EmitDefaultValue=false)]
        
        public DateTime? EndDateOfPeriod { get; set; }



        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest {\n");
            sb.Append("  ApId: ").Append(ApId).Append("\n");
            // A null date appends nothing and leaves the label with an empty value. A set date is
            // formatted with the current culture and includes the time of day.
            sb.Append("  EndDateOfPeriod: ").Append(EndDateOfPeriod).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // The class is marked DataContract, so Newtonsoft.Json writes only DataMember
            // properties, under their given names. It skips null ones because EmitDefaultValue is
            // false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Any argument that is not this type becomes null through the cast, so the typed
            // overload returns false.
            return this.Equals(input as FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodRequest input)
        {
            if (input == null)
                return false;

            // The string comparison is ordinal and case sensitive. DateTime equality compares
            // ticks only, so a UTC value and a local value with the same ticks count as equal.
            return 
                (
                    this.ApId == input.ApId ||
                    (this.ApId != null &&
                    this.ApId.Equals(input.ApId))
                ) && 
                (
                    this.EndDateOfPeriod == input.EndDateOfPeriod ||
                    (this.EndDateOfPeriod != null &&
                    this.EndDateOfPeriod.Equals(input.EndDateOfPeriod))
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // Null members are skipped rather than hashed. With both set, the result is (41 *
                // 59 + hash(ApId)) * 59 + hash(EndDateOfPeriod), and the first step gives 2419 +
                // hash(ApId).
                int hashCode = 41;
                if (this.ApId != null)
                    hashCode = hashCode * 59 + this.ApId.GetHashCode();
                if (this.EndDateOfPeriod != null)
                    hashCode = hashCode * 59 + this.EndDateOfPeriod.GetHashCode();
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
            // Nothing is checked here, so a null or empty ApId and a missing date both pass.
            yield break;
        }
    }
}
