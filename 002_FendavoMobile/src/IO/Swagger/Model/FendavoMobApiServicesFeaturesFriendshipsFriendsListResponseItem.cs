using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsFriendsListResponseItem
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public Guid? Id { get; set; }

        /// <summary>
        /// Gets or Sets FirstName
        /// </summary>
        [DataMember(Name="firstName", EmitDefaultValue=false)]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or Sets LastName
        /// </summary>
        [DataMember(Name="lastName", EmitDefaultValue=false)]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or Sets AvatarUri
        /// </summary>
        [DataMember(Name="avatarUri", EmitDefaultValue=false)]
        public string AvatarUri { get; set; }

        /// <summary>
        /// Gets or Sets CircleName
        /// </summary>
        [DataMember(Name="circleName", EmitDefaultValue=false)]
        public string CircleName { get; set; }
    }
}
