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
    /// EndPeriodResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse :  IEquatable<FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse" /> class.
        /// </summary>
        [Newtonsoft.Json.JsonConstructorAttribute]
        public FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse()
        {
        }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            // The class has no members, so the text is always just the opening and closing lines.
            sb.Append("class FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse {\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // With no DataMember properties, Newtonsoft.Json writes an empty object, "{}".
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // Arguments of any other type become null through the cast and compare unequal.
            return this.Equals(input as FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesPeriodTrackerEndPeriodResponse input)
        {
            if (input == null)
                return false;

            return 
                false;
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // No member is mixed in, so every instance hashes to 41.
                int hashCode = 41;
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
            // There is nothing to check, so validation always yields no results.
            yield break;
        }
    }
}
