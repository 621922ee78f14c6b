using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthConditionsGetHepatitisTypesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthConditionsGetHepatitisTypesResponse
    {
        /// <summary>
        /// Defines HepatitisTypes
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum HepatitisTypesEnum
        {
            /// <summary>
            /// Sent and read as the EnumMember string, such as "HepatitisB", not as its number.
            /// Numbering starts at 1, so the default value 0 matches no member.
            /// </summary>
            [EnumMember(Value = "HepatitisA")]
            HepatitisA = 1,
            [EnumMember(Value = "HepatitisB")]
            HepatitisB = 2,
            [EnumMember(Value = "HepatitisC")]
            HepatitisC = 3,
            [EnumMember(Value = "HepatitisD")]
            HepatitisD = 4,
            [EnumMember(Value = "HepatitisE")]
            HepatitisE = 5
        }
    }
}
