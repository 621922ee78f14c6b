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
    /// GetPeriodListResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse :  IEquatable<FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse>, IValidatableObject
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse" /> class.
        /// </summary>
        /// <param name="items">items.</param>
        public FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse(List<FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponsePeriod> items = default(List<FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponsePeriod>))
        {
            // The list is held by reference as given, so later changes the caller makes to it show
            // through Items.
            this.Items = items;
        }
        
        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponsePeriod> Items { get; set; }




        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse {\n");
            // Appending a list writes the list's own ToString, which is its type name and not the
            // periods in it. A null list leaves the value blank.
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
            // period is serialized under its own DataMember names.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponse input)
        {
            if (input == null)
                return false;

            // Two responses match when they share one list or both lists are null. Otherwise
            // periods are compared pairwise in order with their own Equals, so the same periods in
            // a different order compare unequal.
            return 
                (
                    this.Items == input.Items ||
                    this.Items != null && input.Items != null &&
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
            // The periods in Items are not validated here, and any list, empty or null, passes.
            yield break;
        }
    }
}
