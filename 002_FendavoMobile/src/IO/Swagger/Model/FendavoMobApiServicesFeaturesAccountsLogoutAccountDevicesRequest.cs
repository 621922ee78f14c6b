using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsLogoutAccountDevicesRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsLogoutAccountDevicesRequest(string deviceId = default(string))
        {
            this.DeviceId = deviceId;
        }

        /// <summary>
        /// Gets or Sets DeviceId
        /// </summary>
        [DataMember(Name="deviceId", EmitDefaultValue=false)]
        public string DeviceId { get; set; }
    }
}
