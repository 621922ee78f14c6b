using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsFriendshipExistResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsFriendshipExistResponse
    {
    }
}
