using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookGetFriendGrowthBookResponseGroup
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponseGroup
    {
        /// <summary>
        /// Gets or Sets GroupNumber
        /// </summary>
        [DataMember(Name="groupNumber", EmitDefaultValue=false)]
        public int? GroupNumber { get; set; }
    }
}
