using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsFriendInvitationsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsResponse
    {
    }
}
