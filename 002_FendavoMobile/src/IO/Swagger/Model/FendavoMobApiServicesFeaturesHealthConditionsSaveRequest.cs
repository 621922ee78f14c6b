using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthConditionsSaveRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthConditionsSaveRequest
    {
    }
}
