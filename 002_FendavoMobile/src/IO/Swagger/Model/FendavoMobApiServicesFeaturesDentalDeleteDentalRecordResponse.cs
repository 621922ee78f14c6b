using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalDeleteDentalRecordResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse
    {
    }
}
