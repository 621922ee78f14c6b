using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookGetFriendGrowthBookResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponse
    {
        /// <summary>
        /// Gets or Sets HealthParameterReadingGroups
        /// </summary>
        [DataMember(Name="healthParameterReadingGroups", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponseGroup> HealthParameterReadingGroups { get; set; }

        /// <summary>
        /// Gets or Sets HealthParameterReadings
        /// </summary>
        [DataMember(Name="healthParameterReadings", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponseReading> HealthParameterReadings { get; set; }

        /// <summary>
        /// Gets or Sets HealthParameterReadingRecords
        /// </summary>
        [DataMember(Name="healthParameterReadingRecords", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponseRecord> HealthParameterReadingRecords { get; set; }
    }
}
