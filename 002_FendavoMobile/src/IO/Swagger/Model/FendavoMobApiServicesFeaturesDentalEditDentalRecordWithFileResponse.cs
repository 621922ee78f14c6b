using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalEditDentalRecordWithFileResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse
    {
    }
}
