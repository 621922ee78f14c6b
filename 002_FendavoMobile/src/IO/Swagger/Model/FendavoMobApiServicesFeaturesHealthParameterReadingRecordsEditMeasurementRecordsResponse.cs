using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParameterReadingRecordsEditMeasurementRecordsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParameterReadingRecordsEditMeasurementRecordsResponse
    {
    }
}
