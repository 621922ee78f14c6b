using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalGetDentalParametersResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse
    {
    }
}
