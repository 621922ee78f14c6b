using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// LanguagesGetAllLanguagesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponse
    {
        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesLanguagesGetAllLanguagesResponseItem> Items { get; set; }
    }
}
