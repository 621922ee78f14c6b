using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookGetFriendGrowthBookResponseReading
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponseReading
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets GroupNumber
        /// </summary>
        [DataMember(Name="groupNumber", EmitDefaultValue=false)]
        public int? GroupNumber { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }
    }
}
