using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthConditionsHealthConditionsListResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthConditionsHealthConditionsListResponse
    {
    }
}
