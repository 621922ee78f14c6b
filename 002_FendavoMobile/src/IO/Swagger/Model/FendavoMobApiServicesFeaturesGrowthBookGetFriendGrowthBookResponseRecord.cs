using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookGetFriendGrowthBookResponseRecord
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookGetFriendGrowthBookResponseRecord
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets HealthParameterReadingId
        /// </summary>
        [DataMember(Name="healthParameterReadingId", EmitDefaultValue=false)]
        public Guid? HealthParameterReadingId { get; set; }

        /// <summary>
        /// Gets or Sets RecordNumber
        /// </summary>
        [DataMember(Name="recordNumber", EmitDefaultValue=false)]
        public Guid? RecordNumber { get; set; }

        /// <summary>
        /// Gets or Sets GroupNumber
        /// </summary>
        [DataMember(Name="groupNumber", EmitDefaultValue=false)]
        public int? GroupNumber { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public double? Value { get; set; }

        /// <summary>
        /// Gets or Sets Age
        /// </summary>
        [DataMember(Name="age", EmitDefaultValue=false)]
        public string Age { get; set; }

        /// <summary>
        /// Gets or Sets DateOfRecord
        /// </summary>
        [DataMember(Name="dateOfRecord", EmitDefaultValue=false)]
        public DateTime? DateOfRecord { get; set; }

        /// <summary>
        /// Gets or Sets UnitOfMeasurement
        /// </summary>
        [DataMember(Name="unitOfMeasurement", EmitDefaultValue=false)]
        public string UnitOfMeasurement { get; set; }
    }
}
