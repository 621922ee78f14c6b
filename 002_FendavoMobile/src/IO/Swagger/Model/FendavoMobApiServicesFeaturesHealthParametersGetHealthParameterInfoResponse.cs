using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersGetHealthParameterInfoResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterInfoResponse
    {
    }
}
