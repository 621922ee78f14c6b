using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersGetHealthParameterDetailsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersGetHealthParameterDetailsResponse
    {
    }
}
