using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalGetDentalNotesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse
    {
        /// <summary>
        /// Gets or Sets DentalNotes
        /// </summary>
        [DataMember(Name="dentalNotes", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponseDentalNote> DentalNotes { get; set; }
    }
}
