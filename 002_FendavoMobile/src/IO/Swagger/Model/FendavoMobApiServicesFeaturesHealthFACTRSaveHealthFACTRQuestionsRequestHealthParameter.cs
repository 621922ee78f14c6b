using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter
    /// </summary>
    [DataContract]
    public partial class FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter : IEquatable<FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter>, IValidatableObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter" /> class.
        /// </summary>
        /// <param name="name">name.</param>
        /// <param name="value">value.</param>
        /// <param name="unitOfMeasurement">unitOfMeasurement.</param>
        public FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter(string name = default(string), float? value = default(float?), string unitOfMeasurement = default(string))
        {
            // Value is a float, so a decimal reading keeps about seven significant digits. For
            // example, 5.123456789 is stored as about 5.123457.
            this.Name = name;
            this.Value = value;
            // The unit is free text that goes with Value. No check ties a name to a unit or a
            // range.
            this.UnitOfMeasurement = unitOfMeasurement;
        }
        
        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name = "name", EmitDefaultValue = false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name = "value", EmitDefaultValue = false)]
        public float? Value { get; set; }

        /// <summary>
        /// Gets or Sets UnitOfMeasurement
        /// </summary>
        [DataMember(Name = "unitOfMeasurement", EmitDefaultValue = false)]
        public string UnitOfMeasurement { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter {\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            // A float prints with the current culture here, for example "5,5" on a device that
            // uses a decimal comma. The JSON from ToJson does not depend on the device culture.
            sb.Append("  Value: ").Append(Value).Append("\n");
            sb.Append("  UnitOfMeasurement: ").Append(UnitOfMeasurement).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Null Name, Value or UnitOfMeasurement is left out of the JSON because of
            // EmitDefaultValue = false.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // A null or a different type becomes null through "as" before the typed comparison
            // runs.
            return this.Equals(input as FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter input)
        {
            if (input == null)
                return false;

            return 
                (
                    this.Name == input.Name ||
                    (this.Name != null &&
                    this.Name.Equals(input.Name))
                ) && 
                (
                    this.Value == input.Value ||
                    (this.Value != null &&
                    this.Value.Equals(input.Value))
                ) && 
                (
                    this.UnitOfMeasurement == input.UnitOfMeasurement ||
                    (this.UnitOfMeasurement != null &&
                    this.UnitOfMeasurement.Equals(input.UnitOfMeasurement))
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
                // With every field null, the hash stays at 41. So all empty parameters share one
                // hash value.
                int hashCode = 41;
                if (this.Name != null)
                {
                    hashCode = (hashCode * 59) + this.Name.GetHashCode();
                }
                if (this.Value != null)
                {
                    // Only non-null floats reach this line, so 0 and null give different hashes.
                    hashCode = (hashCode * 59) + this.Value.GetHashCode();
                }
                if (this.UnitOfMeasurement != null)
                {
                    hashCode = (hashCode * 59) + this.UnitOfMeasurement.GetHashCode();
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
            // Yields no results, so any name, value or unit passes.
            yield break;
        }
    }

}
