using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookSelectFriendReferenceResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookSelectFriendReferenceResponse
    {
    }
}
