using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesUpdateOrderRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesUpdateOrderRequest
    {
    }
}
