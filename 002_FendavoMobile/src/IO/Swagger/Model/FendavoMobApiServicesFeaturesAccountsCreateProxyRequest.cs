using System;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsCreateProxyRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsCreateProxyRequest
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesAccountsCreateProxyRequest" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsCreateProxyRequest(string apId = default(string), Guid? proxyId = default(Guid?), Guid? verifyPartyId = default(Guid?))
        {
            this.ApId = apId;
            this.ProxyId = proxyId;
            this.VerifyPartyId = verifyPartyId;
        }

        /// <summary>
        /// Gets or Sets ApId
        /// </summary>
        [DataMember(Name="apId", EmitDefaultValue=false)]
        public string ApId { get; set; }

        /// <summary>
        /// Gets or Sets ProxyId
        /// </summary>
        [DataMember(Name="proxyId", EmitDefaultValue=false)]
        public Guid? ProxyId { get; set; }

        /// <summary>
        /// Gets or Sets VerifyPartyId
        /// </summary>
        [DataMember(Name="verifyPartyId", EmitDefaultValue=false)]
        public Guid? VerifyPartyId { get; set; }
    }
}
