using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsUnfriendRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsUnfriendRequest
    {
    }
}
