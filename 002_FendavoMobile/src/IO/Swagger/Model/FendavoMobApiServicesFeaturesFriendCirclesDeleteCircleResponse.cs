using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesDeleteCircleResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesDeleteCircleResponse
    {
    }
}
