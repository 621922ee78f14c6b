using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookGetReferencesResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookGetReferencesResponse
    {
        /// <summary>
        /// Gets or Sets IsGrowthWHO
        /// </summary>
        [DataMember(Name="isGrowthWHO", EmitDefaultValue=false)]
        public bool? IsGrowthWHO { get; set; }

        /// <summary>
        /// Gets or Sets LastCheckedDateWho
        /// </summary>
        [DataMember(Name="lastCheckedDateWho", EmitDefaultValue=false)]
        public DateTime? LastCheckedDateWho { get; set; }

        /// <summary>
        /// Gets or Sets LastCheckedDateCdc
        /// </summary>
        [DataMember(Name="lastCheckedDateCdc", EmitDefaultValue=false)]
        public DateTime? LastCheckedDateCdc { get; set; }
    }
}
