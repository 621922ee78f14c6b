using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParameterReadingRecordsDeleteMeasurementRecordsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsResponse
    {
    }
}
