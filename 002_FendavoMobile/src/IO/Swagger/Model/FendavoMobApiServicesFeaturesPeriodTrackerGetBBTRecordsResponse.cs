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
    /// GetBBTRecordsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse :  IEquatable<FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse>, IValidatableObject
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse" /> class.
        /// </summary>
        /// <param name="items">items.</param>
        public FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse(List<FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem> items = default(List<FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem>))
        {
            // The list is held by reference as given, so later changes the caller makes to it show
            // through Items.
            this.Items = items;
        }
        
        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem> Items { get; set; }




        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse {\n");
            // Appending a list writes the list's own ToString, which is its type name rather than
            // its elements. A null list leaves the value blank.
            sb.Append("  Items: ").Append(Items).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // A null Items is omitted from the JSON, while an empty list is written as []. Each
            // element is serialized under its own DataMember names.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponse input)
        {
            if (input == null)
                return false;

            // Two responses match when they share the same list or both lists are null. Otherwise
            // elements are compared in order with their own Equals, so the same records in another
            // order compare unequal.
            return 
                (
                    this.Items == input.Items ||
                    this.Items != null &&
                    input.Items != null &&
                    System.Linq.Enumerable.SequenceEqual(this.Items, input.Items)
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
                // A null list leaves the hash at 41.
                int hashCode = 41;
                if (this.Items != null)
                    hashCode = hashCode * 59 + this.Items.GetHashCode();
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
            // The elements of Items are not validated here, and any list, empty or null, passes.
            yield break;
        }
    }
}
