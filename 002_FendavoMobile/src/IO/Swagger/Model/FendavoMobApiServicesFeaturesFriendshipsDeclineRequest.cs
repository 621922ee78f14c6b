using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsDeclineRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsDeclineRequest
    {
    }
}
