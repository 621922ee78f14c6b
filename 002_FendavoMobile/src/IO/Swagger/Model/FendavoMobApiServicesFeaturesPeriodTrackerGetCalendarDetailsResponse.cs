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
    /// GetCalendarDetailsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse :  IEquatable<FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse>, IValidatableObject
    {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse" /> class.
        /// </summary>
        /// <param name="previousStartDate">Gets or sets the start date of the previous period.</param>
        /// <param name="previousEndDate">Gets or sets the end date of the previous period.</param>
        /// <param name="previousOvulationDate">Gets or sets the date of estimated ovulation from the previous period.</param>
        /// <param name="previousFertileStartDate">Gets or sets the start date of the fertile window in the previous period.</param>
        /// <param name="previousFertileEndDate">Gets or sets the end date of the fertile window in the previous period.</param>
        /// <param name="periodStartDate">Gets or sets the start date of the current period.</param>
        /// <param name="periodEndDate">Gets or sets the end date of the current period.</param>
        /// <param name="ovulationDate">Gets or sets the date of estimated ovulation.</param>
        /// <param name="fertileStartDate">Gets or sets the start date of the fertile window.</param>
        /// <param name="fertileEndDate">Gets or sets the end date of the fertile window.</param>
        /// <param name="nextPeriodStartDate">Gets or sets the start date of the next period.</param>
        /// <param name="nextPeriodEndDate">Gets or sets the end date of the next period.</param>
        /// <param name="nextOvulationDate">Gets or sets the date of estimated ovulation for the next period.</param>
        /// <param name="nextFertileStartDate">Gets or sets the start date of the fertile window in the next period.</param>
        /// <param name="nextFertileEndDate">Gets or sets the end date of the fertile window in the next period.</param>
        public FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse(DateTime? previousStartDate = default(DateTime?), DateTime? previousEndDate = default(DateTime?), DateTime? previousOvulationDate = default(DateTime?), DateTime? previousFertileStartDate = default(DateTime?), DateTime? previousFertileEndDate = default(DateTime?), DateTime? periodStartDate = default(DateTime?), DateTime? periodEndDate = default(DateTime?), DateTime? ovulationDate = default(DateTime?), DateTime? fertileStartDate = default(DateTime?), DateTime? fertileEndDate = default(DateTime?), DateTime? nextPeriodStartDate = default(DateTime?), DateTime? nextPeriodEndDate = default(DateTime?), DateTime? nextOvulationDate = default(DateTime?), DateTime? nextFertileStartDate = default(DateTime?), DateTime? nextFertileEndDate = default(DateTime?))
        {
            // All fifteen arguments are optional and share one type, so positional calls can swap
            // dates without any compile error. Named arguments avoid that. Any date not passed
            // stays null.
            this.PreviousStartDate = previousStartDate;
            this.PreviousEndDate = previousEndDate;
            this.PreviousOvulationDate = previousOvulationDate;
            this.PreviousFertileStartDate = previousFertileStartDate;
            this.PreviousFertileEndDate = previousFertileEndDate;
            // The next five fields describe the current cycle in the same order as the
            // previous-cycle group: period start, period end, ovulation, fertile window start and
            // fertile window end.
            this.PeriodStartDate = periodStartDate;
            this.PeriodEndDate = periodEndDate;
            this.OvulationDate = ovulationDate;
            this.FertileStartDate = fertileStartDate;
            this.FertileEndDate = fertileEndDate;
            // The last five fields describe the next cycle in that same order.
            this.NextPeriodStartDate = nextPeriodStartDate;
            this.NextPeriodEndDate = nextPeriodEndDate;
            this.NextOvulationDate = nextOvulationDate;
            this.NextFertileStartDate = nextFertileStartDate;
            this.NextFertileEndDate = nextFertileEndDate;
        }
        
        /// <summary>
        /// Gets or sets the start date of the previous period
        /// </summary>
        [DataMember(Name="previousStartDate", EmitDefaultValue=false)]
        public DateTime? PreviousStartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of the previous period
        /// </summary>
        [DataMember(Name="previousEndDate", EmitDefaultValue=false)]
        public DateTime? PreviousEndDate { get; set; }

        /// <summary>
        /// Gets or sets the date of estimated ovulation from the previous period
        /// </summary>
        [DataMember(Name="previousOvulationDate", EmitDefaultValue=false)]
        public DateTime? PreviousOvulationDate { get; set; }

        /// <summary>
        /// Gets or sets the start date of the fertile window in the previous period
        /// </summary>
        [DataMember(Name="previousFertileStartDate", EmitDefaultValue=false)]
        public DateTime? PreviousFertileStartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of the fertile window in the previous period
        /// </summary>
        [DataMember(Name="previousFertileEndDate", EmitDefaultValue=false)]
        public DateTime? PreviousFertileEndDate { get; set; }

        /// <summary>
        /// Gets or sets the start date of the current period
        /// </summary>
        [DataMember(Name="periodStartDate", EmitDefaultValue=false)]
        public DateTime? PeriodStartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of the current period
        /// </summary>
        [DataMember(Name="periodEndDate", EmitDefaultValue=false)]
        public DateTime? PeriodEndDate { get; set; }

        /// <summary>
        /// Gets or sets the date of estimated ovulation
        /// </summary>
        [DataMember(Name="ovulationDate", EmitDefaultValue=false)]
        public DateTime? OvulationDate { get; set; }

        /// <summary>
        /// Gets or sets the start date of the fertile window
        /// </summary>
        [DataMember(Name="fertileStartDate", EmitDefaultValue=false)]
        public DateTime? FertileStartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of the fertile window
        /// </summary>
        [DataMember(Name="fertileEndDate", EmitDefaultValue=false)]
        public DateTime? FertileEndDate { get; set; }

        /// <summary>
        /// Gets or sets the start date of the next period
        /// </summary>
        [DataMember(Name="nextPeriodStartDate", EmitDefaultValue=false)]
        public DateTime? NextPeriodStartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of the next period
        /// </summary>
        [DataMember(Name="nextPeriodEndDate", EmitDefaultValue=false)]
        public DateTime? NextPeriodEndDate { get; set; }

        /// <summary>
        /// Gets or sets the date of estimated ovulation for the next period
        /// </summary>
        [DataMember(Name="nextOvulationDate", EmitDefaultValue=false)]
        public DateTime? NextOvulationDate { get; set; }

        /// <summary>
        /// Gets or sets the start date of the fertile window in the next period
        /// </summary>
        [DataMember(Name="nextFertileStartDate", EmitDefaultValue=false)]
        public DateTime? NextFertileStartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date of the fertile window in the next period
        /// </summary>
        [DataMember(Name="nextFertileEndDate", EmitDefaultValue=false)]
        public DateTime? NextFertileEndDate { get; set; }




        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // The labels follow the property order, so the three cycle groups read top to bottom.
            var sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse {\n");
            // Each date prints with the current culture and includes the time of day. A null date
            // leaves its value blank.
            sb.Append("  PreviousStartDate: ").Append(PreviousStartDate).Append("\n");
            sb.Append("  PreviousEndDate: ").Append(PreviousEndDate).Append("\n");
            sb.Append("  PreviousOvulationDate: ").Append(PreviousOvulationDate).Append("\n");
            sb.Append("  PreviousFertileStartDate: ").Append(PreviousFertileStartDate).Append("\n");
            sb.Append("  PreviousFertileEndDate: ").Append(PreviousFertileEndDate).Append("\n");
            sb.Append("  PeriodStartDate: ").Append(PeriodStartDate).Append("\n");
            sb.Append("  PeriodEndDate: ").Append(PeriodEndDate).Append("\n");
            sb.Append("  OvulationDate: ").Append(OvulationDate).Append("\n");
            sb.Append("  FertileStartDate: ").Append(FertileStartDate).Append("\n");
            sb.Append("  FertileEndDate: ").Append(FertileEndDate).Append("\n");
            sb.Append("  NextPeriodStartDate: ").Append(NextPeriodStartDate).Append("\n");
            sb.Append("  NextPeriodEndDate: ").Append(NextPeriodEndDate).Append("\n");
            sb.Append("  NextOvulationDate: ").Append(NextOvulationDate).Append("\n");
            sb.Append("  NextFertileStartDate: ").Append(NextFertileStartDate).Append("\n");
            sb.Append("  NextFertileEndDate: ").Append(NextFertileEndDate).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Only DataMember properties are written, under their camel-case names. Null dates are
            // left out, so a response with only the current cycle set carries just those five
            // keys.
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
            return this.Equals(input as FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesPeriodTrackerGetCalendarDetailsResponse input)
        {
            // A null argument is never equal, even when every date here is null.
            if (input == null)
                return false;

            // Each clause is true when both dates are null or hold the same ticks. The time of day
            // counts, so midnight and noon on one calendar day differ. DateTimeKind is ignored, so
            // a UTC value and a local value with equal ticks match. All fifteen dates must match.
            return 
                (
                    this.PreviousStartDate == input.PreviousStartDate ||
                    (this.PreviousStartDate != null &&
                    this.PreviousStartDate.Equals(input.PreviousStartDate))
                ) && 
                (
                    this.PreviousEndDate == input.PreviousEndDate ||
                    (this.PreviousEndDate != null &&
                    this.PreviousEndDate.Equals(input.PreviousEndDate))
                ) && 
                (
                    this.PreviousOvulationDate == input.PreviousOvulationDate ||
                    (this.PreviousOvulationDate != null &&
                    this.PreviousOvulationDate.Equals(input.PreviousOvulationDate))
                ) && 
                (
                    this.PreviousFertileStartDate == input.PreviousFertileStartDate ||
                    (this.PreviousFertileStartDate != null &&
                    this.PreviousFertileStartDate.Equals(input.PreviousFertileStartDate))
                ) && 
                (
                    this.PreviousFertileEndDate == input.PreviousFertileEndDate ||
                    (this.PreviousFertileEndDate != null &&
                    this.PreviousFertileEndDate.Equals(input.PreviousFertileEndDate))
                ) && 
                (
                    this.PeriodStartDate == input.PeriodStartDate ||
                    (this.PeriodStartDate != null &&
                    this.PeriodStartDate.Equals(input.PeriodStartDate))
                ) && 
                (
                    this.PeriodEndDate == input.PeriodEndDate ||
                    (this.PeriodEndDate != null &&
                    this.PeriodEndDate.Equals(input.PeriodEndDate))
                ) && 
                (
                    this.OvulationDate == input.OvulationDate ||
                    (this.OvulationDate != null &&
                    this.OvulationDate.Equals(input.OvulationDate))
                ) && 
                (
                    this.FertileStartDate == input.FertileStartDate ||
                    (this.FertileStartDate != null &&
                    this.FertileStartDate.Equals(input.FertileStartDate))
                ) && 
                (
                    this.FertileEndDate == input.FertileEndDate ||
                    (this.FertileEndDate != null &&
                    this.FertileEndDate.Equals(input.FertileEndDate))
                ) && 
                (
                    this.NextPeriodStartDate == input.NextPeriodStartDate ||
                    (this.NextPeriodStartDate != null &&
                    this.NextPeriodStartDate.Equals(input.NextPeriodStartDate))
                ) && 
                (
                    this.NextPeriodEndDate == input.NextPeriodEndDate ||
                    (this.NextPeriodEndDate != null &&
                    this.NextPeriodEndDate.Equals(input.NextPeriodEndDate))
                ) && 
                (
                    this.NextOvulationDate == input.NextOvulationDate ||
                    (this.NextOvulationDate != null &&
                    this.NextOvulationDate.Equals(input.NextOvulationDate))
                ) && 
                (
                    this.NextFertileStartDate == input.NextFertileStartDate ||
                    (this.NextFertileStartDate != null &&
                    this.NextFertileStartDate.Equals(input.NextFertileStartDate))
                ) && 
                (
                    this.NextFertileEndDate == input.NextFertileEndDate ||
                    (this.NextFertileEndDate != null &&
                    this.NextFertileEndDate.Equals(input.NextFertileEndDate))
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
                // Null dates are skipped. An object with only PeriodStartDate set hashes to 41 *
                // 59 + hash(date) = 2419 + hash(date), the same as one where only another single
                // field holds that date. Equals still tells the two apart.
                int hashCode = 41;
                if (this.PreviousStartDate != null)
                    hashCode = hashCode * 59 + this.PreviousStartDate.GetHashCode();
                if (this.PreviousEndDate != null)
                    hashCode = hashCode * 59 + this.PreviousEndDate.GetHashCode();
                if (this.PreviousOvulationDate != null)
                    hashCode = hashCode * 59 + this.PreviousOvulationDate.GetHashCode();
                if (this.PreviousFertileStartDate != null)
                    hashCode = hashCode * 59 + this.PreviousFertileStartDate.GetHashCode();
                if (this.PreviousFertileEndDate != null)
                    hashCode = hashCode * 59 + this.PreviousFertileEndDate.GetHashCode();
                if (this.PeriodStartDate != null)
                    hashCode = hashCode * 59 + this.PeriodStartDate.GetHashCode();
                if (this.PeriodEndDate != null)
                    hashCode = hashCode * 59 + this.PeriodEndDate.GetHashCode();
                if (this.OvulationDate != null)
                    hashCode = hashCode * 59 + this.OvulationDate.GetHashCode();
                if (this.FertileStartDate != null)
                    hashCode = hashCode * 59 + this.FertileStartDate.GetHashCode();
                if (this.FertileEndDate != null)
                    hashCode = hashCode * 59 + this.FertileEndDate.GetHashCode();
                if (this.NextPeriodStartDate != null)
                    hashCode = hashCode * 59 + this.NextPeriodStartDate.GetHashCode();
                if (this.NextPeriodEndDate != null)
                    hashCode = hashCode * 59 + this.NextPeriodEndDate.GetHashCode();
                if (this.NextOvulationDate != null)
                    hashCode = hashCode * 59 + this.NextOvulationDate.GetHashCode();
                if (this.NextFertileStartDate != null)
                    hashCode = hashCode * 59 + this.NextFertileStartDate.GetHashCode();
                if (this.NextFertileEndDate != null)
                    hashCode = hashCode * 59 + this.NextFertileEndDate.GetHashCode();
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
            // Nothing checks how the dates relate. A start after its end, or an ovulation date
            // outside the fertile window, passes unchanged.
            yield break;
        }
    }
}
