using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// CountriesGetAllCountriesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponse
    {
        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesCountriesGetAllCountriesResponseItem> Items { get; set; }
    }
}
