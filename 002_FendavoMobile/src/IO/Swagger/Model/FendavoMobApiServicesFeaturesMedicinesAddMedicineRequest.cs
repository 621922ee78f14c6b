using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MedicinesAddMedicineRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMedicinesAddMedicineRequest
    {
        /// <summary>
        /// Defines MedicineFrequency
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum MedicineFrequencyEnum
        {
            /// <summary>
            /// Only the EnumMember strings appear in the JSON, so changing a Value string changes
            /// the contract. The enum's default, 0, is not a defined frequency.
            /// </summary>
            [EnumMember(Value = "OnceADay")]
            OnceADay = 1,
            [EnumMember(Value = "TwicePerDay")]
            TwicePerDay = 2,
            [EnumMember(Value = "ThreeTimesPerDay")]
            ThreeTimesPerDay = 3,
            [EnumMember(Value = "FourTimesPerDay")]
            FourTimesPerDay = 4,
            [EnumMember(Value = "Hourly")]
            Hourly = 5,
            [EnumMember(Value = "AsNeeded")]
            AsNeeded = 6
        }
    }
}
