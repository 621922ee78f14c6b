using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalSaveDentalParametersResponse
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse
    {
    }
}
