using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalAddDentalRecordResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse
    {
    }
}
