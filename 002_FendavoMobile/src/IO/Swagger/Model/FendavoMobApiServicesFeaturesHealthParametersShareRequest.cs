using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersShareRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersShareRequest
    {
    }
}
