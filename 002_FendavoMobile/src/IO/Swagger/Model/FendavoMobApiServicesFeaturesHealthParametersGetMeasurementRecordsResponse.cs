using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParametersGetMeasurementRecordsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParametersGetMeasurementRecordsResponse
    {
    }
}
