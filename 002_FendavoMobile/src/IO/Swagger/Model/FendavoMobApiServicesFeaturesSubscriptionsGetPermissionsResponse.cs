using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SubscriptionsGetPermissionsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSubscriptionsGetPermissionsResponse
    {
        /// <summary>
        /// Defines Items
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum ItemsEnum
        {
            /// <summary>
            /// This serializes as the string "Profile_Medicine", not as the member name or as the
            /// number 31.
            /// </summary>
            [EnumMember(Value = "Profile_Medicine")]
            ProfileMedicine = 31
        }
    }
}
