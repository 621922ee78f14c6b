using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MembersUpdateSecondaryPrimaryMembersRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMembersUpdateSecondaryPrimaryMembersRequest
    {
    }
}
