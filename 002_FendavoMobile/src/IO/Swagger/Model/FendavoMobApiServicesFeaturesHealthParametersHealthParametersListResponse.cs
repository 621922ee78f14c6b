using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersHealthParametersListResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersHealthParametersListResponse
    {
    }
}
