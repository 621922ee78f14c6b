using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthConditionsSearchResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthConditionsSearchResponse
    {
    }
}
