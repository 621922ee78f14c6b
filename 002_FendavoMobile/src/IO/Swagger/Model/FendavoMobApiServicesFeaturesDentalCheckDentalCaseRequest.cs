using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalCheckDentalCaseRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest
    {
    }
}
