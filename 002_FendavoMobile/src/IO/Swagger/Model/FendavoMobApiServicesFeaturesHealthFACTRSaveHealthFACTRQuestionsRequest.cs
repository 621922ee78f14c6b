/*
 * Defines the request body that carries one set of health answers: tri-state flags for smoking,
 * alcohol and medical history, activity duration and intensity, glass counts, dates, gender,
 * ethnicity, country, and a list of named measured values. Each property is nullable and marked
 * EmitDefaultValue = false, so Json.NET leaves unanswered items out of the JSON instead of writing
 * null, and the two enums travel as their EnumMember strings through StringEnumConverter. The
 * constructor only stores its arguments. ToString and ToJson render whatever the properties hold
 * at call time, and Equals and GetHashCode walk the fields in the same declaration order. Nothing
 * checks ranges or required fields, so any mix of nulls and values forms a valid instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest : IEquatable<FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest>, IValidatableObject
    {
        /// <summary>
        /// Defines IntensityOfTheActivity
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum IntensityOfTheActivityEnum
        {
            /// <summary>
            /// Enum Inactive for value: Inactive
            /// </summary>
            [EnumMember(Value = "Inactive")]
            Inactive = 1,

            /// <summary>
            /// Enum SlightlyActive for value: SlightlyActive
            /// </summary>
            [EnumMember(Value = "SlightlyActive")]
            SlightlyActive = 2,

            /// <summary>
            /// Enum ModeratelyActive for value: ModeratelyActive
            /// </summary>
            [EnumMember(Value = "ModeratelyActive")]
            ModeratelyActive = 3,

            /// <summary>
            /// Enum VeryActive for value: VeryActive
            /// </summary>
            [EnumMember(Value = "VeryActive")]
            VeryActive = 4,

            /// <summary>
            /// Enum ExtremelyActive for value: ExtremelyActive
            /// </summary>
            [EnumMember(Value = "ExtremelyActive")]
            ExtremelyActive = 5
        }

        /// <summary>
        /// Gets or Sets IntensityOfTheActivity
        /// </summary>
        [DataMember(Name = "intensityOfTheActivity", EmitDefaultValue = false)]
        public IntensityOfTheActivityEnum? IntensityOfTheActivity { get; set; }

        /// <summary>
        /// Defines Gender
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum GenderEnum
        {
            /// <summary>
            /// Enum Male for value: Male
            /// </summary>
            [EnumMember(Value = "Male")]
            Male = 1,

            /// <summary>
            /// Enum Female for value: Female
            /// </summary>
            [EnumMember(Value = "Female")]
            Female = 2
        }

        /// <summary>
        /// Gets or Sets Gender
        /// </summary>
        [DataMember(Name = "gender", EmitDefaultValue = false)]
        public GenderEnum? Gender { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest" /> class.
        /// </summary>
        /// <param name="apId">apId.</param>
        /// <param name="smoke">smoke.</param>
        /// <param name="dailyVegetableConsumption">dailyVegetableConsumption.</param>
        /// <param name="durationOfThePhysicalActivity">durationOfThePhysicalActivity.</param>
        /// <param name="intensityOfTheActivity">intensityOfTheActivity.</param>
        /// <param name="drinkAlcohol">drinkAlcohol.</param>
        /// <param name="numGlassPerWeek">numGlassPerWeek.</param>
        /// <param name="historyBloodPlassure">historyBloodPlassure.</param>
        /// <param name="doYouEverUsedMedicationForBloodPressure">doYouEverUsedMedicationForBloodPressure.</param>
        /// <param name="historyOfCardiovascularDisease">historyOfCardiovascularDisease.</param>
        /// <param name="leftVentricularHypertrophy">leftVentricularHypertrophy.</param>
        /// <param name="historyOfHighBloodGlucose">historyOfHighBloodGlucose.</param>
        /// <param name="diagnosedWithArtialFibliration">diagnosedWithArtialFibliration.</param>
        /// <param name="dateOfBloodTest">dateOfBloodTest.</param>
        /// <param name="gender">gender.</param>
        /// <param name="dateOfBirth">dateOfBirth.</param>
        /// <param name="ethnicity">ethnicity.</param>
        /// <param name="countryOfResidence">countryOfResidence.</param>
        /// <param name="healthParameters">healthParameters.</param>
        public FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest(string apId = default(string), bool? smoke = default(bool?), bool? dailyVegetableConsumption = default(bool?), int? durationOfThePhysicalActivity = default(int?), IntensityOfTheActivityEnum? intensityOfTheActivity = default(IntensityOfTheActivityEnum?), bool? drinkAlcohol = default(bool?), int? numGlassPerWeek = default(int?), bool? historyBloodPlassure = default(bool?), bool? doYouEverUsedMedicationForBloodPressure = default(bool?), bool? historyOfCardiovascularDisease = default(bool?), bool? leftVentricularHypertrophy = default(bool?), bool? historyOfHighBloodGlucose = default(bool?), bool? diagnosedWithArtialFibliration = default(bool?), DateTime? dateOfBloodTest = default(DateTime?), GenderEnum? gender = default(GenderEnum?), DateTime? dateOfBirth = default(DateTime?), string ethnicity = default(string), string countryOfResidence = default(string), List<FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter> healthParameters = default(List<FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter>))
        {
            // Each argument is stored as given with no checks, and every parameter defaults to
            // null, so a parameterless new call is legal and yields an object whose ToJson output
            // is just an empty JSON object.
            this.ApId = apId;
            // Booleans are tri-state: true, false, or null for unanswered. Only null counts as the
            // default of bool? and is dropped from the JSON, while false is still written as
            // false.
            this.Smoke = smoke;
            this.DailyVegetableConsumption = dailyVegetableConsumption;
            // Duration and glass counts are plain nullable ints, so negative or very large numbers
            // are accepted here and passed on unchanged.
            this.DurationOfThePhysicalActivity = durationOfThePhysicalActivity;
            // Both enums start at 1, so 0 is not a named member and default(enum) never matches a
            // real answer; an unset answer is represented by null instead.
            this.IntensityOfTheActivity = intensityOfTheActivity;
            this.DrinkAlcohol = drinkAlcohol;
            this.NumGlassPerWeek = numGlassPerWeek;
            this.HistoryBloodPlassure = historyBloodPlassure;
            this.DoYouEverUsedMedicationForBloodPressure = doYouEverUsedMedicationForBloodPressure;
            this.HistoryOfCardiovascularDisease = historyOfCardiovascularDisease;
            this.LeftVentricularHypertrophy = leftVentricularHypertrophy;
            this.HistoryOfHighBloodGlucose = historyOfHighBloodGlucose;
            this.DiagnosedWithArtialFibliration = diagnosedWithArtialFibliration;
            this.DateOfBloodTest = dateOfBloodTest;
            this.Gender = gender;
            this.DateOfBirth = dateOfBirth;
            this.Ethnicity = ethnicity;
            this.CountryOfResidence = countryOfResidence;
            // The caller's list is stored by reference, so later adds or removals on that same
            // list change this request, its JSON output and its equality result.
            this.HealthParameters = healthParameters;
        }
        
        /// <summary>
        /// Gets or Sets ApId
        /// </summary>
        [DataMember(Name = "apId", EmitDefaultValue = false)]
        public string ApId { get; set; }

        /// <summary>
        /// Gets or Sets Smoke
        /// </summary>
        [DataMember(Name = "smoke", EmitDefaultValue = false)]
        public bool? Smoke { get; set; }

        /// <summary>
        /// Gets or Sets DailyVegetableConsumption
        /// </summary>
        [DataMember(Name = "dailyVegetableConsumption", EmitDefaultValue = false)]
        public bool? DailyVegetableConsumption { get; set; }

        /// <summary>
        /// Gets or Sets DurationOfThePhysicalActivity
        /// </summary>
        [DataMember(Name = "durationOfThePhysicalActivity", EmitDefaultValue = false)]
        public int? DurationOfThePhysicalActivity { get; set; }

        /// <summary>
        /// Gets or Sets DrinkAlcohol
        /// </summary>
        [DataMember(Name = "drinkAlcohol", EmitDefaultValue = false)]
        public bool? DrinkAlcohol { get; set; }

        /// <summary>
        /// Gets or Sets NumGlassPerWeek
        /// </summary>
        [DataMember(Name = "numGlassPerWeek", EmitDefaultValue = false)]
        public int? NumGlassPerWeek { get; set; }

        /// <summary>
        /// Gets or Sets HistoryBloodPlassure
        /// </summary>
        [DataMember(Name = "historyBloodPlassure", EmitDefaultValue = false)]
        public bool? HistoryBloodPlassure { get; set; }

        /// <summary>
        /// Gets or Sets DoYouEverUsedMedicationForBloodPressure
        /// </summary>
        [DataMember(Name = "doYouEverUsedMedicationForBloodPressure", EmitDefaultValue = false)]
        public bool? DoYouEverUsedMedicationForBloodPressure { get; set; }

        /// <summary>
        /// Gets or Sets HistoryOfCardiovascularDisease
        /// </summary>
        [DataMember(Name = "historyOfCardiovascularDisease", EmitDefaultValue = false)]
        public bool? HistoryOfCardiovascularDisease { get; set; }

        /// <summary>
        /// Gets or Sets LeftVentricularHypertrophy
        /// </summary>
        [DataMember(Name = "leftVentricularHypertrophy", EmitDefaultValue = false)]
        public bool? LeftVentricularHypertrophy { get; set; }

        /// <summary>
        /// Gets or Sets HistoryOfHighBloodGlucose
        /// </summary>
        [DataMember(Name = "historyOfHighBloodGlucose", EmitDefaultValue = false)]
        public bool? HistoryOfHighBloodGlucose { get; set; }

        /// <summary>
        /// Gets or Sets DiagnosedWithArtialFibliration
        /// </summary>
        [DataMember(Name = "diagnosedWithArtialFibliration", EmitDefaultValue = false)]
        public bool? DiagnosedWithArtialFibliration { get; set; }

        /// <summary>
        /// Gets or Sets DateOfBloodTest
        /// </summary>
        [DataMember(Name = "dateOfBloodTest", EmitDefaultValue = false)]
        public DateTime? DateOfBloodTest { get; set; }

        /// <summary>
        /// Gets or Sets DateOfBirth
        /// </summary>
        [DataMember(Name = "dateOfBirth", EmitDefaultValue = false)]
        public DateTime? DateOfBirth { get; set; }

        /// <summary>
        /// Gets or Sets Ethnicity
        /// </summary>
        [DataMember(Name = "ethnicity", EmitDefaultValue = false)]
        public string Ethnicity { get; set; }

        /// <summary>
        /// Gets or Sets CountryOfResidence
        /// </summary>
        [DataMember(Name = "countryOfResidence", EmitDefaultValue = false)]
        public string CountryOfResidence { get; set; }

        /// <summary>
        /// Gets or Sets HealthParameters
        /// </summary>
        [DataMember(Name = "healthParameters", EmitDefaultValue = false)]
        public List<FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequestHealthParameter> HealthParameters { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Builds a multi-line debug dump, one labelled property per line in a fixed order.
            // StringBuilder.Append(object) writes nothing for null, so an unset answer appears as
            // a label with nothing after it, for example "  Smoke: ".
            StringBuilder sb = new StringBuilder();
            sb.Append("class FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest {\n");
            sb.Append("  ApId: ").Append(ApId).Append("\n");
            // Nullable bools print through bool.ToString as True or False, not in the lowercase
            // form used in the JSON.
            sb.Append("  Smoke: ").Append(Smoke).Append("\n");
            sb.Append("  DailyVegetableConsumption: ").Append(DailyVegetableConsumption).Append("\n");
            sb.Append("  DurationOfThePhysicalActivity: ").Append(DurationOfThePhysicalActivity).Append("\n");
            // Enums print their member name, such as VeryActive; for these two enums that name
            // matches the EnumMember string sent in JSON.
            sb.Append("  IntensityOfTheActivity: ").Append(IntensityOfTheActivity).Append("\n");
            sb.Append("  DrinkAlcohol: ").Append(DrinkAlcohol).Append("\n");
            sb.Append("  NumGlassPerWeek: ").Append(NumGlassPerWeek).Append("\n");
            sb.Append("  HistoryBloodPlassure: ").Append(HistoryBloodPlassure).Append("\n");
            sb.Append("  DoYouEverUsedMedicationForBloodPressure: ").Append(DoYouEverUsedMedicationForBloodPressure).Append("\n");
            sb.Append("  HistoryOfCardiovascularDisease: ").Append(HistoryOfCardiovascularDisease).Append("\n");
            sb.Append("  LeftVentricularHypertrophy: ").Append(LeftVentricularHypertrophy).Append("\n");
            sb.Append("  HistoryOfHighBloodGlucose: ").Append(HistoryOfHighBloodGlucose).Append("\n");
            sb.Append("  DiagnosedWithArtialFibliration: ").Append(DiagnosedWithArtialFibliration).Append("\n");
            // Dates print in the current culture's default DateTime format, so this text can
            // differ between devices; ToJson gives the culture-independent form.
            sb.Append("  DateOfBloodTest: ").Append(DateOfBloodTest).Append("\n");
            sb.Append("  Gender: ").Append(Gender).Append("\n");
            sb.Append("  DateOfBirth: ").Append(DateOfBirth).Append("\n");
            sb.Append("  Ethnicity: ").Append(Ethnicity).Append("\n");
            sb.Append("  CountryOfResidence: ").Append(CountryOfResidence).Append("\n");
            // List<T> does not override ToString, so this line shows the list's type name rather
            // than its entries; call ToString on each entry to see name, value and unit.
            sb.Append("  HealthParameters: ").Append(HealthParameters).Append("\n");
            sb.Append("}\n");
            // Each line, including the closing brace, ends in a newline, so several dumps joined
            // together stay on separate lines.
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public virtual string ToJson()
        {
            // Serializes with Json.NET using the DataMember names, so keys appear as declared, for
            // example apId and smoke. Null properties are omitted because of EmitDefaultValue =
            // false, enums are written as strings, and dates use Json.NET's default ISO 8601 form.
            // Indented formatting makes the output multi-line. The method is virtual, so a derived
            // type can replace it.
            return JsonConvert.SerializeObject(this, Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="input">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object input)
        {
            // The as cast yields null both for a null argument and for any object that is not this
            // type or derived from it. The typed overload then returns false for that null.
            return this.Equals(input as FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest);
        }

        /// <summary>
        /// Returns true if FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest instances are equal
        /// </summary>
        /// <param name="input">Instance of FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(FendavoMobApiServicesFeaturesHealthFACTRSaveHealthFACTRQuestionsRequest input)
        {
            // The class does not overload ==, so this is a plain reference check against null and
            // cannot recurse back into Equals.
            if (input == null)
            {
                // No instance equals null, which is also what makes Equals(object) return false
                // for objects of unrelated types.
                return false;
            }
            // Fields are compared in declaration order, and the && chain stops at the first
            // mismatch. For each scalar, == already covers two nulls and two equal values (strings
            // compare by content, nullables by lifted value), so a value on one side and null on
            // the other fails both branches; Smoke = false never equals Smoke = null.
            // HealthParameters match when they are the same reference, including both null, or
            // when both are non-null and SequenceEqual finds equal entries in the same order using
            // the entry type's Equals. So [a, b] does not equal [b, a], and a null list never
            // equals an empty one.
            return 
                (
                    this.ApId == input.ApId ||
                    (this.ApId != null &&
                    this.ApId.Equals(input.ApId))
                ) && 
                (
                    this.Smoke == input.Smoke ||
                    (this.Smoke != null &&
                    this.Smoke.Equals(input.Smoke))
                ) && 
                (
                    this.DailyVegetableConsumption == input.DailyVegetableConsumption ||
                    (this.DailyVegetableConsumption != null &&
                    this.DailyVegetableConsumption.Equals(input.DailyVegetableConsumption))
                ) && 
                (
                    this.DurationOfThePhysicalActivity == input.DurationOfThePhysicalActivity ||
                    (this.DurationOfThePhysicalActivity != null &&
                    this.DurationOfThePhysicalActivity.Equals(input.DurationOfThePhysicalActivity))
                ) && 
                (
                    this.IntensityOfTheActivity == input.IntensityOfTheActivity ||
                    (this.IntensityOfTheActivity != null &&
                    this.IntensityOfTheActivity.Equals(input.IntensityOfTheActivity))
                ) && 
                (
                    this.DrinkAlcohol == input.DrinkAlcohol ||
                    (this.DrinkAlcohol != null &&
                    this.DrinkAlcohol.Equals(input.DrinkAlcohol))
                ) && 
                (
                    this.NumGlassPerWeek == input.NumGlassPerWeek ||
                    (this.NumGlassPerWeek != null &&
                    this.NumGlassPerWeek.Equals(input.NumGlassPerWeek))
                ) && 
                (
                    this.HistoryBloodPlassure == input.HistoryBloodPlassure ||
                    (this.HistoryBloodPlassure != null &&
                    this.HistoryBloodPlassure.Equals(input.HistoryBloodPlassure))
                ) && 
                (
                    this.DoYouEverUsedMedicationForBloodPressure == input.DoYouEverUsedMedicationForBloodPressure ||
                    (this.DoYouEverUsedMedicationForBloodPressure != null &&
                    this.DoYouEverUsedMedicationForBloodPressure.Equals(input.DoYouEverUsedMedicationForBloodPressure))
                ) && 
                (
                    this.HistoryOfCardiovascularDisease == input.HistoryOfCardiovascularDisease ||
                    (this.HistoryOfCardiovascularDisease != null &&
                    this.HistoryOfCardiovascularDisease.Equals(input.HistoryOfCardiovascularDisease))
                ) && 
                (
                    this.LeftVentricularHypertrophy == input.LeftVentricularHypertrophy ||
                    (this.LeftVentricularHypertrophy != null &&
                    this.LeftVentricularHypertrophy.Equals(input.LeftVentricularHypertrophy))
                ) && 
                (
                    this.HistoryOfHighBloodGlucose == input.HistoryOfHighBloodGlucose ||
                    (this.HistoryOfHighBloodGlucose != null &&
                    this.HistoryOfHighBloodGlucose.Equals(input.HistoryOfHighBloodGlucose))
                ) && 
                (
                    this.DiagnosedWithArtialFibliration == input.DiagnosedWithArtialFibliration ||
                    (this.DiagnosedWithArtialFibliration != null &&
                    this.DiagnosedWithArtialFibliration.Equals(input.DiagnosedWithArtialFibliration))
                ) && 
                (
                    this.DateOfBloodTest == input.DateOfBloodTest ||
                    (this.DateOfBloodTest != null &&
                    this.DateOfBloodTest.Equals(input.DateOfBloodTest))
                ) && 
                (
                    this.Gender == input.Gender ||
                    (this.Gender != null &&
                    this.Gender.Equals(input.Gender))
                ) && 
                (
                    this.DateOfBirth == input.DateOfBirth ||
                    (this.DateOfBirth != null &&
                    this.DateOfBirth.Equals(input.DateOfBirth))
                ) && 
                (
                    this.Ethnicity == input.Ethnicity ||
                    (this.Ethnicity != null &&
                    this.Ethnicity.Equals(input.Ethnicity))
                ) && 
                (
                    this.CountryOfResidence == input.CountryOfResidence ||
                    (this.CountryOfResidence != null &&
                    this.CountryOfResidence.Equals(input.CountryOfResidence))
                ) && 
                (
                    this.HealthParameters == input.HealthParameters ||
                    this.HealthParameters != null &&
                    input.HealthParameters != null &&
                    this.HealthParameters.SequenceEqual(input.HealthParameters)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked makes the multiply-and-add wrap on int overflow instead of throwing, even
            // in a build with overflow checking on. With five non-null fields the running value
            // already exceeds int.MaxValue, since 41 times 59 to the fifth power is about 2.9
            // billion.
            unchecked // Overflow is fine, just wrap
            {
                // Seed 41, then each non-null field is folded in as hash = hash * 59 + fieldHash,
                // in the same order Equals uses. Example: with only Smoke = true set, the result
                // is 41 * 59 + 1 = 2420, because true hashes to 1. With only NumGlassPerWeek = 7,
                // it is 2419 + 7 = 2426. With every field null, it stays 41.
                int hashCode = 41;
                // Null fields are skipped rather than hashed as zero, so a null leaves the running
                // value untouched instead of multiplying it by 59.
                if (this.ApId != null)
                {
                    // Strings contribute string.GetHashCode, which the runtime does not promise to
                    // keep the same across processes, so this hash is only meaningful inside one
                    // run and should not be persisted or sent.
                    hashCode = (hashCode * 59) + this.ApId.GetHashCode();
                }
                if (this.Smoke != null)
                {
                    hashCode = (hashCode * 59) + this.Smoke.GetHashCode();
                }
                if (this.DailyVegetableConsumption != null)
                {
                    // Example of skipping nulls: Smoke = true alone and DailyVegetableConsumption
                    // = true alone both end at 2420, because each is the first non-null field.
                    // Equals still tells them apart, since equal hashes are allowed for unequal
                    // objects.
                    hashCode = (hashCode * 59) + this.DailyVegetableConsumption.GetHashCode();
                }
                if (this.DurationOfThePhysicalActivity != null)
                {
                    hashCode = (hashCode * 59) + this.DurationOfThePhysicalActivity.GetHashCode();
                }
                if (this.IntensityOfTheActivity != null)
                {
                    // A nullable enum hashes as its underlying int, so VeryActive adds 4 here and
                    // Gender Female adds 2 further down.
                    hashCode = (hashCode * 59) + this.IntensityOfTheActivity.GetHashCode();
                }
                if (this.DrinkAlcohol != null)
                {
                    hashCode = (hashCode * 59) + this.DrinkAlcohol.GetHashCode();
                }
                if (this.NumGlassPerWeek != null)
                {
                    hashCode = (hashCode * 59) + this.NumGlassPerWeek.GetHashCode();
                }
                if (this.HistoryBloodPlassure != null)
                {
                    hashCode = (hashCode * 59) + this.HistoryBloodPlassure.GetHashCode();
                }
                if (this.DoYouEverUsedMedicationForBloodPressure != null)
                {
                    hashCode = (hashCode * 59) + this.DoYouEverUsedMedicationForBloodPressure.GetHashCode();
                }
                if (this.HistoryOfCardiovascularDisease != null)
                {
                    hashCode = (hashCode * 59) + this.HistoryOfCardiovascularDisease.GetHashCode();
                }
                if (this.LeftVentricularHypertrophy != null)
                {
                    hashCode = (hashCode * 59) + this.LeftVentricularHypertrophy.GetHashCode();
                }
                if (this.HistoryOfHighBloodGlucose != null)
                {
                    hashCode = (hashCode * 59) + this.HistoryOfHighBloodGlucose.GetHashCode();
                }
                if (this.DiagnosedWithArtialFibliration != null)
                {
                    hashCode = (hashCode * 59) + this.DiagnosedWithArtialFibliration.GetHashCode();
                }
                if (this.DateOfBloodTest != null)
                {
                    // DateTime equality and hashing both use the tick count and ignore Kind, so
                    // the same clock time marked Utc and marked Local is treated as equal and
                    // hashes the same.
                    hashCode = (hashCode * 59) + this.DateOfBloodTest.GetHashCode();
                }
                if (this.Gender != null)
                {
                    hashCode = (hashCode * 59) + this.Gender.GetHashCode();
                }
                if (this.DateOfBirth != null)
                {
                    hashCode = (hashCode * 59) + this.DateOfBirth.GetHashCode();
                }
                if (this.Ethnicity != null)
                {
                    hashCode = (hashCode * 59) + this.Ethnicity.GetHashCode();
                }
                if (this.CountryOfResidence != null)
                {
                    hashCode = (hashCode * 59) + this.CountryOfResidence.GetHashCode();
                }
                if (this.HealthParameters != null)
                {
                    hashCode = (hashCode * 59) + this.HealthParameters.GetHashCode();
                }
                // The hash reads mutable properties, so changing any of them after the object is
                // placed in a HashSet or used as a Dictionary key makes later lookups miss it.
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
            // This explicit interface method can be reached only through IValidatableObject, for
            // example from Validator.TryValidateObject. It yields no results, and no property
            // carries validation attributes, so every instance passes validation, including one
            // with all fields null or with negative counts.
            yield break;
        }
    }

}
