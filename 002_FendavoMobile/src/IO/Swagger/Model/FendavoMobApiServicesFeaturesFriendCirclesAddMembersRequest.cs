using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesAddMembersRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesAddMembersRequest
    {
    }
}
