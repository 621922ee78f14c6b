using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalDentalParametersListResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalDentalParametersListResponse
    {
    }
}
