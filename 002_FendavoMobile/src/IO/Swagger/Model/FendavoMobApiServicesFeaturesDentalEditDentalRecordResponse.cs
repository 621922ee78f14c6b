using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalEditDentalRecordResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse
    {
    }
}
