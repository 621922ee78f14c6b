using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// OrganDonorsGetOrganDonorDetailsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponse
    {
        /// <summary>
        /// Defines Gender
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum GenderEnum
        {
            [EnumMember(Value = "Male")]
            Male = 1,
            [EnumMember(Value = "Female")]
            Female = 2,
            [EnumMember(Value = "Other")]
            Other = 3
        }

        /// <summary>
        /// Defines BloodGroup
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum BloodGroupEnum
        {
            [EnumMember(Value = "A+")]
            APositive = 1,
            [EnumMember(Value = "A-")]
            ANegative = 2,
            [EnumMember(Value = "B+")]
            BPositive = 3,
            [EnumMember(Value = "B-")]
            BNegative = 4,
            [EnumMember(Value = "AB+")]
            ABPositive = 5,
            [EnumMember(Value = "AB-")]
            ABNegative = 6,
            [EnumMember(Value = "O+")]
            OPositive = 7,
            [EnumMember(Value = "O-")]
            ONegative = 8
        }

        /// <summary>
        /// Gets or Sets IsOrganDonor
        /// </summary>
        [DataMember(Name="isOrganDonor", EmitDefaultValue=false)]
        public bool? IsOrganDonor { get; set; }

        /// <summary>
        /// Gets or Sets IsOrganRecipient
        /// </summary>
        [DataMember(Name="isOrganRecipient", EmitDefaultValue=false)]
        public bool? IsOrganRecipient { get; set; }

        /// <summary>
        /// Gets or Sets Gender
        /// </summary>
        [DataMember(Name="gender", EmitDefaultValue=false)]
        public GenderEnum? Gender { get; set; }

        /// <summary>
        /// Gets or Sets BloodGroup
        /// </summary>
        [DataMember(Name="bloodGroup", EmitDefaultValue=false)]
        public BloodGroupEnum? BloodGroup { get; set; }

        /// <summary>
        /// Gets or Sets Weight
        /// </summary>
        [DataMember(Name="weight", EmitDefaultValue=false)]
        public double? Weight { get; set; }

        /// <summary>
        /// Gets or Sets CountryId
        /// </summary>
        [DataMember(Name="countryId", EmitDefaultValue=false)]
        public Guid? CountryId { get; set; }

        /// <summary>
        /// Gets or Sets Countries
        /// </summary>
        [DataMember(Name="countries", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseCountryModel> Countries { get; set; }

        /// <summary>
        /// Gets or Sets HasCancer
        /// </summary>
        [DataMember(Name="hasCancer", EmitDefaultValue=false)]
        public bool? HasCancer { get; set; }

        /// <summary>
        /// Gets or Sets HasHepatitis
        /// </summary>
        [DataMember(Name="hasHepatitis", EmitDefaultValue=false)]
        public bool? HasHepatitis { get; set; }

        /// <summary>
        /// Gets or Sets Organs
        /// </summary>
        [DataMember(Name="organs", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesOrganDonorsGetOrganDonorDetailsResponseOrganModel> Organs { get; set; }
    }
}
