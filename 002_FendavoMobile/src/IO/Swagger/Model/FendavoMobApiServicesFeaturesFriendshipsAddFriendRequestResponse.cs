using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsAddFriendRequestResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsAddFriendRequestResponse
    {
    }
}
