using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParameterReadingRecordsEditMeasurementRecordsRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsRequest
    {
    }
}
