using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesEditCirclesRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesEditCirclesRequest
    {
    }
}
