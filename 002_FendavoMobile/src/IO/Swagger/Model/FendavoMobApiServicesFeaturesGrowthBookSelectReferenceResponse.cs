using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookSelectReferenceResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookSelectReferenceResponse
    {
    }
}
