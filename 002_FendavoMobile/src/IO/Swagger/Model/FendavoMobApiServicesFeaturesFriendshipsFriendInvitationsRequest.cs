using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendshipsFriendInvitationsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendshipsFriendInvitationsRequest
    {
    }
}
