using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesCirclesListResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesCirclesListResponse
    {
    }
}
