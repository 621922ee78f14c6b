using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SharingMedicalDataShareMedicinesRequestItem
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequestItem
    {
        /// <summary>
        /// Gets or Sets FriendCircleId
        /// </summary>
        [DataMember(Name="friendCircleId", EmitDefaultValue=false)]
        public Guid? FriendCircleId { get; set; }

        /// <summary>
        /// Gets or Sets IsSelected
        /// </summary>
        [DataMember(Name="isSelected", EmitDefaultValue=false)]
        public bool? IsSelected { get; set; }
    }
}
