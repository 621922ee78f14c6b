using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// RemindersAddHealthReminderV2Request
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesRemindersAddHealthReminderV2Request
    {
        /// <summary>
        /// Defines FrequencyUnit
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum FrequencyUnitEnum
        {
            /// <summary>
            /// Values start at 1, so the default 0 matches no member; StringEnumConverter writes
            /// and reads the EnumMember strings below.
            /// </summary>
            [EnumMember(Value = "Week")]
            Week = 1,
            [EnumMember(Value = "Month")]
            Month = 2,
            [EnumMember(Value = "Year")]
            Year = 3
        }
    }
}
