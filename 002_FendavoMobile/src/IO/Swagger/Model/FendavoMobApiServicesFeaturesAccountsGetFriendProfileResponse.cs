using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// AccountsGetFriendProfileResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponse
    {
        /// <summary>
        /// Gets or Sets Nickname
        /// </summary>
        [DataMember(Name="nickname", EmitDefaultValue=false)]
        public string Nickname { get; set; }

        /// <summary>
        /// Gets or Sets FullName
        /// </summary>
        [DataMember(Name="fullName", EmitDefaultValue=false)]
        public string FullName { get; set; }

        /// <summary>
        /// Gets or Sets AvatarUri
        /// </summary>
        [DataMember(Name="avatarUri", EmitDefaultValue=false)]
        public string AvatarUri { get; set; }

        /// <summary>
        /// Gets or Sets GrowthBook
        /// </summary>
        [DataMember(Name="growthBook", EmitDefaultValue=false)]
        public bool? GrowthBook { get; set; }

        /// <summary>
        /// Gets or Sets FriendCircles
        /// </summary>
        [DataMember(Name="friendCircles", EmitDefaultValue=false)]
        public string FriendCircles { get; set; }

        /// <summary>
        /// Gets or Sets Medicines
        /// </summary>
        [DataMember(Name="medicines", EmitDefaultValue=false)]
        public string Medicines { get; set; }

        /// <summary>
        /// Gets or Sets HealthParameters
        /// </summary>
        [DataMember(Name="healthParameters", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesAccountsGetFriendProfileResponseHealthParameter> HealthParameters { get; set; }
    }
}
