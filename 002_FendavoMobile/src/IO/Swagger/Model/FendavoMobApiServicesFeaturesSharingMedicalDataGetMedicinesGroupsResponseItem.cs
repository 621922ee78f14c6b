using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// SharingMedicalDataGetMedicinesGroupsResponseItem
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponseItem
    {
        /// <summary>
        /// Gets or Sets FriendCircleId
        /// </summary>
        [DataMember(Name="friendCircleId", EmitDefaultValue=false)]
        public Guid? FriendCircleId { get; set; }

        /// <summary>
        /// Gets or Sets FriendCircleName
        /// </summary>
        [DataMember(Name="friendCircleName", EmitDefaultValue=false)]
        public string FriendCircleName { get; set; }

        /// <summary>
        /// Gets or Sets IsSelected
        /// </summary>
        [DataMember(Name="isSelected", EmitDefaultValue=false)]
        public bool? IsSelected { get; set; }
    }
}
