using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsGetProxyResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsGetProxyResponse
    {
        /// <summary>
        /// Gets or Sets ProxyId
        /// </summary>
        [DataMember(Name="proxyId", EmitDefaultValue=false)]
        public Guid? ProxyId { get; set; }

        /// <summary>
        /// Gets or Sets ProxyName
        /// </summary>
        [DataMember(Name="proxyName", EmitDefaultValue=false)]
        public string ProxyName { get; set; }

        /// <summary>
        /// Gets or Sets ProxyAvatarUri
        /// </summary>
        [DataMember(Name="proxyAvatarUri", EmitDefaultValue=false)]
        public string ProxyAvatarUri { get; set; }

        /// <summary>
        /// Gets or Sets VerifyPartyId
        /// </summary>
        [DataMember(Name="verifyPartyId", EmitDefaultValue=false)]
        public Guid? VerifyPartyId { get; set; }

        /// <summary>
        /// Gets or Sets VerifyPartyName
        /// </summary>
        [DataMember(Name="verifyPartyName", EmitDefaultValue=false)]
        public string VerifyPartyName { get; set; }

        /// <summary>
        /// Gets or Sets VerifyPartyAvatarUri
        /// </summary>
        [DataMember(Name="verifyPartyAvatarUri", EmitDefaultValue=false)]
        public string VerifyPartyAvatarUri { get; set; }
    }
}
