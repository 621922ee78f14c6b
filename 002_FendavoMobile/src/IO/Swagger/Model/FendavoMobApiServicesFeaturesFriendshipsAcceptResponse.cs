using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsAcceptResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsAcceptResponse
    {
    }
}
