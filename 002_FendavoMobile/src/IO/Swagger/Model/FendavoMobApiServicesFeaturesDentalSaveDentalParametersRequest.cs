using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// DentalSaveDentalParametersRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest
    {
    }
}
