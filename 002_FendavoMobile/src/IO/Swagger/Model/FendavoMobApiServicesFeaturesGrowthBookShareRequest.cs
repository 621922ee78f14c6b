using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookShareRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookShareRequest
    {
    }
}
