using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthConditionsDeleteHealthConditionRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthConditionsDeleteHealthConditionRequest
    {
    }
}
