using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// GrowthBookGetGrowthBookResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesGrowthBookGetGrowthBookResponse
    {
    }
}
