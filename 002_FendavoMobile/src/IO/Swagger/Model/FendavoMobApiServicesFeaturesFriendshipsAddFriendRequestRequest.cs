using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsAddFriendRequestRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestRequest
    {
    }
}
