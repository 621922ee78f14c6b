using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesCreateCircleResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesCreateCircleResponse
    {
    }
}
