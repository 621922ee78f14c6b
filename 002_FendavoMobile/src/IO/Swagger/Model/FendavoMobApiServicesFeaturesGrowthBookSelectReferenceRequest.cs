using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookSelectReferenceRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookSelectReferenceRequest
    {
        /// <summary>
        /// Gets or Sets ApId
        /// </summary>
        [DataMember(Name="apId", EmitDefaultValue=false)]
        public string ApId { get; set; }

        /// <summary>
        /// Gets or Sets IsGrowthWHO
        /// </summary>
        [DataMember(Name="isGrowthWHO", EmitDefaultValue=false)]
        public bool? IsGrowthWHO { get; set; }
    }
}
