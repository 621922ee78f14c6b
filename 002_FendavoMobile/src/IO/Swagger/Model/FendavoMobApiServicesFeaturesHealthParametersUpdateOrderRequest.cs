using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersUpdateOrderRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersUpdateOrderRequest
    {
    }
}
