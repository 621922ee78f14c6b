using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthConditionsGetHealthConditionsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthConditionsGetHealthConditionsResponse
    {
    }
}
