using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalAddDentalRecordNewResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse
    {
    }
}
