using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsUpdateProfileDetailsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsUpdateProfileDetailsRequest
    {
        /// <summary>
        /// Defines BloodGroup
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum BloodGroupEnum
        {
            /// <summary>
            /// StringEnumConverter writes the EnumMember value, so this goes over the wire as "A+".
            /// The C# name may change without affecting JSON.
            /// </summary>
            [EnumMember(Value = "A+")]
            APositive = 1,
            /// <summary>
            /// Values start at 1, so default(BloodGroupEnum), which is 0, names no member.
            /// </summary>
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
        /// Defines Ethnicity
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum EthnicityEnum
        {
            /// <summary>
            /// These strings match the member names, yet the EnumMember value still governs if a
            /// member is renamed.
            /// </summary>
            [EnumMember(Value = "Caucasian")]
            Caucasian = 1,
            [EnumMember(Value = "EasternIndian")]
            EasternIndian = 2,
            [EnumMember(Value = "Asian")]
            Asian = 3,
            [EnumMember(Value = "AmericanIndian")]
            AmericanIndian = 4,
            [EnumMember(Value = "African")]
            African = 5,
            [EnumMember(Value = "Melanesian")]
            Melanesian = 6,
            [EnumMember(Value = "Micronesian")]
            Micronesian = 7,
            [EnumMember(Value = "Polynesian")]
            Polynesian = 8,
            [EnumMember(Value = "AustralianAborigine")]
            AustralianAborigine = 9,
            [EnumMember(Value = "Hispanic")]
            Hispanic = 10
        }

        /// <summary>
        /// Defines Gender
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum GenderEnum
        {
            /// <summary>
            /// Numbered from 1 like the others, so an unset 0 has no member.
            /// </summary>
            [EnumMember(Value = "Male")]
            Male = 1,
            [EnumMember(Value = "Female")]
            Female = 2,
            [EnumMember(Value = "Other")]
            Other = 3
        }

        /// <summary>
        /// Defines GenderIdentity
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum GenderIdentityEnum
        {
            /// <summary>
            /// Hyphens cannot appear in identifiers, hence Non_Binary. The JSON string keeps the
            /// hyphen and never shows the underscore.
            /// </summary>
            [EnumMember(Value = "Non-Binary")]
            Non_Binary = 1,
            [EnumMember(Value = "Trans-Female")]
            Trans_Female = 2,
            [EnumMember(Value = "Trans-Male")]
            Trans_Male = 3,
            [EnumMember(Value = "Agender")]
            Agender = 4
        }
    }
}
