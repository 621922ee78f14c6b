using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsEditSettingsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsEditSettingsRequest
    {
        /// <summary>
        /// Defines SearchBy
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public enum SearchByEnum
        {
            [EnumMember(Value = "Nickname")]
            Nickname = 1,
            [EnumMember(Value = "FullName")]
            FullName = 2
        }

        /// <summary>
        /// Gets or Sets ApId
        /// </summary>
        [DataMember(Name="apId", EmitDefaultValue=false)]
        public string ApId { get; set; }

        /// <summary>
        /// Gets or Sets IsHidden
        /// </summary>
        [DataMember(Name="isHidden", EmitDefaultValue=false)]
        public bool? IsHidden { get; set; }

        /// <summary>
        /// Gets or Sets Use24HourFormat
        /// </summary>
        [DataMember(Name="use24HourFormat", EmitDefaultValue=false)]
        public bool? Use24HourFormat { get; set; }

        /// <summary>
        /// Gets or Sets SearchBy
        /// </summary>
        [DataMember(Name="searchBy", EmitDefaultValue=false)]
        public SearchByEnum? SearchBy { get; set; }

        /// <summary>
        /// Gets or Sets ShouldReceivePushNotifications
        /// </summary>
        [DataMember(Name="shouldReceivePushNotifications", EmitDefaultValue=false)]
        public bool? ShouldReceivePushNotifications { get; set; }

        /// <summary>
        /// Gets or Sets ReceiveNotificationsAlways
        /// </summary>
        [DataMember(Name="receiveNotificationsAlways", EmitDefaultValue=false)]
        public bool? ReceiveNotificationsAlways { get; set; }

        /// <summary>
        /// Gets or Sets ReceiveNotificationsFrom
        /// </summary>
        [DataMember(Name="receiveNotificationsFrom", EmitDefaultValue=false)]
        public DateTime? ReceiveNotificationsFrom { get; set; }

        /// <summary>
        /// Gets or Sets ReceiveNotificationsTo
        /// </summary>
        [DataMember(Name="receiveNotificationsTo", EmitDefaultValue=false)]
        public DateTime? ReceiveNotificationsTo { get; set; }
    }
}
