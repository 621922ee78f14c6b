using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesGetAllMembersResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesGetAllMembersResponse
    {
    }
}
