using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersShareResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersShareResponse
    {
    }
}
