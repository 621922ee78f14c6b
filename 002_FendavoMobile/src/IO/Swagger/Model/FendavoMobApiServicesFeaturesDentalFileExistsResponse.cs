using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalFileExistsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalFileExistsResponse
    {
        /// <summary>
        /// Gets or Sets Exists
        /// </summary>
        [DataMember(Name="exists", EmitDefaultValue=false)]
        public bool? Exists { get; set; }
    }
}
