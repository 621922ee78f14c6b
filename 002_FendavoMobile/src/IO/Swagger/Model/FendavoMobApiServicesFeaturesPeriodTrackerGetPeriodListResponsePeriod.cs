using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// PeriodTrackerGetPeriodListResponsePeriod
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesPeriodTrackerGetPeriodListResponsePeriod
    {
    }
}
