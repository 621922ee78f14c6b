using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesDeleteCircleRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleRequest
    {
    }
}
