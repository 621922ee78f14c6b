using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalAddDentalRecordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest
    {
    }
}
