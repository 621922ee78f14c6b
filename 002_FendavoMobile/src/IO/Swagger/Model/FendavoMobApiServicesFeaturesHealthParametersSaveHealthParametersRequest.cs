using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersSaveHealthParametersRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersSaveHealthParametersRequest
    {
    }
}
