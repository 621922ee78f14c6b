using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalCheckDentalCaseResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse
    {
    }
}
