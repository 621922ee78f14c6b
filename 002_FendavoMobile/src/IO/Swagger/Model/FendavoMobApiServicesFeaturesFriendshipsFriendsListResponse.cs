using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsFriendsListResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsFriendsListResponse
    {
        /// <summary>
        /// Gets or Sets Items
        /// </summary>
        [DataMember(Name="items", EmitDefaultValue=false)]
        public List<FendavoMobApiServicesFeaturesFriendshipsFriendsListResponseItem> Items { get; set; }
    }
}
