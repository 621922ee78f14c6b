using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParameterReadingRecordsDeleteMeasurementRecordsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParameterReadingRecordsDeleteMeasurementRecordsRequest
    {
    }
}
