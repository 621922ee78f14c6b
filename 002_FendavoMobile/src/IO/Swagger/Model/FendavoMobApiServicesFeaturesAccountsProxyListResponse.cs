using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Newtonsoft.Json;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsProxyListResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsProxyListResponse
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FendavoMobApiServicesFeaturesAccountsProxyListResponse" /> class.
        /// </summary>
        public FendavoMobApiServicesFeaturesAccountsProxyListResponse(List<FendavoMobApiServicesFeaturesAccountsGetProxyResponse> items = default(List<FendavoMobApiServicesFeaturesAccountsGetProxyResponse>))
        {
            this.Items = items;
        }

        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesAccountsGetProxyResponse> Items { get; set; }
    }
}
