using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesCreateCircleRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesCreateCircleRequest
    {
    }
}
