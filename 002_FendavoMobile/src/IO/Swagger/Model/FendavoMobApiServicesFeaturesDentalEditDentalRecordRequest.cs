using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalEditDentalRecordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest
    {
    }
}
