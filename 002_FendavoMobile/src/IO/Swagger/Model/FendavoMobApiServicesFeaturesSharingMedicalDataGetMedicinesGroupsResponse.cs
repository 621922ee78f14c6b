using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SharingMedicalDataGetMedicinesGroupsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse
    {
        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponseItem> Items { get; set; }
    }
}
