using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalGetDentalRecordsResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse
    {
    }
}
