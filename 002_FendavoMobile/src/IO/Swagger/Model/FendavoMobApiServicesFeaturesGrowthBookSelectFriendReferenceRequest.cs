using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookSelectFriendReferenceRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceRequest
    {
    }
}
