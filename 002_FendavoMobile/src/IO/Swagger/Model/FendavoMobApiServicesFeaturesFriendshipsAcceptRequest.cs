using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsAcceptRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsAcceptRequest
    {
    }
}
