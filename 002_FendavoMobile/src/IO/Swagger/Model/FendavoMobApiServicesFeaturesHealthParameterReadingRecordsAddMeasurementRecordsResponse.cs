using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// HealthParameterReadingRecordsAddMeasurementRecordsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesHealthParameterReadingRecordsAddMeasurementRecordsResponse
    {
    }
}
