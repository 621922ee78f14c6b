using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalDeleteDentalRecordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest
    {
    }
}
