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
    /// GetBBTRecordsResponseItem
    /// </summary>
    [DataContract]
    public partial class FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem :  IEquatable<FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem>, IValidatableObject
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem" /> class.
        /// </summary>
        /// <param name="id">id.</param>
        /// <param name="dateOfRecord">dateOfRecord.</param>
        /// <param name="dateOfRecordStr">dateOfRecordStr.</param>
        /// <param name="value">value.</param>
        /// <param name="valueStr">valueStr.</param>
        public FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem(Guid? id = default(Guid?), DateTime? dateOfRecord = default(DateTime?), string dateOfRecordStr = default(string), double? value = default(double?), string valueStr = default(string))
        {
            // Every argument is optional and stored as given. The text fields are set
            // independently of DateOfRecord and Value, and nothing here keeps them in step.
            this.Id = id;
            this.DateOfRecord = dateOfRecord;
            this.DateOfRecordStr = dateOfRecordStr;
            this.Value = value;
            this.ValueStr = valueStr;
        }
        
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets DateOfRecord
        /// </summary>
        [DataMember(Name="dateOfRecord", EmitDefaultValue=false)]
        public DateTime? DateOfRecord { get; set; }

        /// <summary>
        /// Gets or Sets DateOfRecordStr
        /// </summary>
        [DataMember(Name="dateOfRecordStr", EmitDefaultValue=false)]
        public string DateOfRecordStr { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public double? Value { get; set; }

        /// <summary>
        /// Gets or Sets ValueStr
        /// </summary>
        [DataMember(Name="valueStr", EmitDefaultValue=false)]
        public string ValueStr { get; set; }




        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            // Dates and the double Value are formatted with the current culture, so this text
            // differs between device locales. Null members leave their value blank.
            sb.Append("  DateOfRecord: ").Append(DateOfRecord).Append("\n");
            sb.Append("  DateOfRecordStr: ").Append(DateOfRecordStr).Append("\n");
            sb.Append("  Value: ").Append(Value).Append("\n");
            sb.Append("  ValueStr: ").Append(ValueStr).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Only DataMember properties are written, under their given names. Null ones are
            // omitted because EmitDefaultValue is false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            return this.Equals(input as FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesPeriodTrackerGetBBTRecordsResponseItem input)
        {
            if (input == null)
                return false;

            return 
                (
                    this.Id == input.Id ||
                    (this.Id != null &&
                    this.Id.Equals(input.Id))
                ) && 
                (
                    this.DateOfRecord == input.DateOfRecord ||
                    (this.DateOfRecord != null &&
                    this.DateOfRecord.Equals(input.DateOfRecord))
                ) && 
                (
                    this.DateOfRecordStr == input.DateOfRecordStr ||
                    (this.DateOfRecordStr != null &&
                    this.DateOfRecordStr.Equals(input.DateOfRecordStr))
                ) && 
                (
                    this.Value == input.Value ||
                    (this.Value != null &&
                    this.Value.Equals(input.Value))
                ) && 
                (
                    this.ValueStr == input.ValueStr ||
                    (this.ValueStr != null &&
                    this.ValueStr.Equals(input.ValueStr))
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
                // Each set member multiplies the running value by 59 before adding its own hash,
                // and null members are skipped. With only Id set, the result is 41 * 59 +
                // hash(Id), which is 2419 + hash(Id). Reordering these steps changes every hash.
                int hashCode = 41;
                if (this.Id != null)
                    hashCode = hashCode * 59 + this.Id.GetHashCode();
                if (this.DateOfRecord != null)
                    hashCode = hashCode * 59 + this.DateOfRecord.GetHashCode();
                if (this.DateOfRecordStr != null)
                    hashCode = hashCode * 59 + this.DateOfRecordStr.GetHashCode();
                if (this.Value != null)
                    hashCode = hashCode * 59 + this.Value.GetHashCode();
                if (this.ValueStr != null)
                    hashCode = hashCode * 59 + this.ValueStr.GetHashCode();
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
            // Nothing is checked, so any mix of null members and any Value passes.
            yield break;
        }
    }
}
