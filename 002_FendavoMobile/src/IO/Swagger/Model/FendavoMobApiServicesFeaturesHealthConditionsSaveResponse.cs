using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthConditionsSaveResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthConditionsSaveResponse
    {
    }
}
