using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// FriendCirclesDeleteMemberResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesFriendCirclesDeleteMemberResponse
    {
    }
}
