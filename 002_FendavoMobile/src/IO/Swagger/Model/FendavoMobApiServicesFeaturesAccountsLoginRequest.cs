using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsLoginRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsLoginRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesAccountsLoginRequest" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsLoginRequest(string deviceId = default(string), string deviceType = default(string), string cultureInfo = default(string))
        {
            this.DeviceId = deviceId;
            this.DeviceType = deviceType;
            this.CultureInfo = cultureInfo;
        }

        /// <summary>
        /// Gets or Sets DeviceId
        /// </summary>
        [DataMember(Name="deviceId", EmitDefaultValue=false)]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or Sets DeviceType
        /// </summary>
        [DataMember(Name="deviceType", EmitDefaultValue=false)]
        public string DeviceType { get; set; }

        /// <summary>
        /// Gets or Sets CultureInfo
        /// </summary>
        [DataMember(Name="cultureInfo", EmitDefaultValue=false)]
        public string CultureInfo { get; set; }
    }
}
