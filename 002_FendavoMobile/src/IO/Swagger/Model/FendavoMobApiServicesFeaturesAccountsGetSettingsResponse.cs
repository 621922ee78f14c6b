using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsGetSettingsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsGetSettingsResponse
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
        /// Gets or Sets NicknameUrl
        /// </summary>
        [DataMember(Name="nicknameUrl", EmitDefaultValue=false)]
        public string NicknameUrl { get; set; }

        /// <summary>
        /// Gets or Sets UserAvatar
        /// </summary>
        [DataMember(Name="userAvatar", EmitDefaultValue=false)]
        public string UserAvatar { get; set; }
    }
}
